// Stand-in for the vendor's value converter: reads a number written with either '.' or ',' as the
// decimal separator.
using System.Globalization;

namespace Stimulsoft.Base
{
    public static class StiObjectConverter
    {
        public static double ConvertToDouble(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return 0;
            return double.Parse(value.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
