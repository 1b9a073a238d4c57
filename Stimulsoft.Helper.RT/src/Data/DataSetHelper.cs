/*
 * Holds a shared Type value for byte arrays, which the static constructor assigns once.
 */
using System;

namespace Stimulsoft.Helper.RT.Data
{
    internal static class DataSetHelper
    {
        internal static readonly Type ByteArrayType;

        static DataSetHelper()
        {
            ByteArrayType = typeof(byte[]);
        }
    }
}
