// Stand-in for the vendor's report engine (see StiReport.cs), net48 only: compiling, which hands back CodeDom's CompilerResults.
using System.CodeDom.Compiler;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        public CompilerResults CompilerResults { get; private set; }

        /// <summary>The stand-in has no script to compile: the compiled report is a copy that shares the data.</summary>
        public void Compile()
        {
            CompilerResults = new CompilerResults(new TempFileCollection());
            CompiledReport = new StiReport();
            CompiledReport.LoadFromXml(ToXml(false));
            CompiledReport.DataStore.AddRange(DataStore);
            CompiledReport.BusinessObjectsStore.AddRange(BusinessObjectsStore);
        }
    }
}
