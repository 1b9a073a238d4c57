using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// Packs text the way the designer client sends it: the UTF-8 bytes, compressed with GZip,
    /// written as Base64 text.
    /// </summary>
    public static class StiGZipHelper
    {
        public static string Pack(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(bytes, 0, bytes.Length);
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Unpack(string packedText)
        {
            var bytes = Convert.FromBase64String(packedText);
            using (var gzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
