// Stand-in for the vendor's type finder (Windows Runtime): finds a type by its assembly-qualified name.
using System;
using System.IO;
using System.Reflection;

namespace Stimulsoft.Base
{
    public static partial class StiTypeFinder
    {
        /// <summary>
        /// Finds the type by its full name in the assembly of that simple name; the version, culture and key
        /// in the name are not matched. Null when the assembly or the type is not there.
        /// </summary>
        public static Type GetType(string typeName)
        {
            var parts = typeName.Split(',');
            if (parts.Length < 2) return Type.GetType(typeName.Trim());
            try
            {
                return Assembly.Load(new AssemblyName(parts[1].Trim())).GetType(parts[0].Trim());
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }
    }
}
