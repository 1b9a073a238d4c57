// Stand-in for the vendor's report engine (see StiReport.cs): templates and documents loaded from packed
// files (the Base64 text of the GZip of the stand-in's XML) or encrypted files (a 16-byte salt, a 16-byte
// IV, then the XML encrypted with AES-256-CBC under the key SHA-256(salt + UTF-8 password)), and the styles.
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        public StiStylesCollection Styles { get; } = new StiStylesCollection();

        public StiReport LoadPackedReport(string path) => LoadPackedReportFromString(File.ReadAllText(path));
        public StiReport LoadPackedDocument(string path) => LoadPackedDocumentFromString(File.ReadAllText(path));

        public StiReport LoadEncryptedReport(string path, string password)
        {
            LoadFromXml(Decrypt(File.ReadAllBytes(path), password));
            return this;
        }

        public StiReport LoadEncryptedDocument(string path, string password) => LoadEncryptedReport(path, password);

        /// <summary>A wrong password fails on the padding or, rarely, on the XML that comes out.</summary>
        static XElement Decrypt(byte[] data, string password)
        {
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                try
                {
                    aes.Key = sha.ComputeHash(data.Take(16).Concat(Encoding.UTF8.GetBytes(password ?? "")).ToArray());
                    aes.IV = data.Skip(16).Take(16).ToArray();
                    using (var decryptor = aes.CreateDecryptor())
                        return XElement.Parse(Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 32, data.Length - 32)));
                }
                catch (XmlException)
                {
                    throw new CryptographicException("The password is wrong or the file is not an encrypted report.");
                }
                catch (CryptographicException)
                {
                    throw new CryptographicException("The password is wrong or the file is not an encrypted report.");
                }
            }
        }
    }
}
