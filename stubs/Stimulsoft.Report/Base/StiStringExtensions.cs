// Stand-in for the vendor's string helpers.
using System;

namespace Stimulsoft.Base
{
    public static class StiStringExtensions
    {
        public static bool StartsWithInvariantIgnoreCase(this string text, string value) =>
            text.StartsWith(value, StringComparison.InvariantCultureIgnoreCase);
    }
}
