// Stand-in for the vendor's hash tables: a Hashtable, and a Dictionary by its generic name.
using System.Collections;
using System.Collections.Generic;

namespace Stimulsoft.Report
{
    public class StiHashtable : Hashtable
    {
    }

    public class StiHashtable<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
