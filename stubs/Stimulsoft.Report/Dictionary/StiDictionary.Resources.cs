// Stand-in for the vendor's report dictionary (see StiDictionary.cs): the report's own resources (embedded
// data or files); the stand-in's templates carry none.
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    public partial class StiDictionary
    {
        public List<object> Resources { get; } = new List<object>();
    }
}
