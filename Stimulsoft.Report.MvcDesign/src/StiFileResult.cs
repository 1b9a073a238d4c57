/*
 * Sends a byte array to the browser as an MVC action result with a given content type, either
 * shown inline or offered as a download. Every constructor with data passes its values on to the
 * four-argument one, which stores the bytes, the file name and the download flag. The framework
 * then calls WriteFile, which adds the headers and writes the bytes.
 */
namespace Stimulsoft.Report.MvcDesign
{
    using System.IO;
    using System.Web;
    using System.Web.Mvc;
    using Stimulsoft.Report;
    using System.Web.SessionState;

    internal class StiFileResult : FileResult
    {
        private string fileName;
        private byte[] binaryData;

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public byte[] BinaryData
        {
            get
            {
                return binaryData;
            }
            set
            {
                binaryData = value;
            }
        }

        public bool SaveFileDialog
        {
            get
            {
                return this.saveFileDialog;
            }
            set
            {
                this.saveFileDialog = value;
            }
        }

        /// <summary>
        /// The parameterless form uses text/html and leaves the data and name unset, so BinaryData
        /// must be assigned before the result runs.
        /// </summary>
        public StiFileResult()
            : base("text/html")
        {
        }

        /// <summary>
        /// The MemoryStream overloads copy the stream's whole contents with ToArray, whatever its
        /// current position is.
        /// </summary>
        public StiFileResult(MemoryStream stream, string fileName, string contentType)
            : this(stream.ToArray(), fileName, contentType, true)
        {
        }

        public StiFileResult(MemoryStream stream, string fileName, string contentType, bool saveFileDialog)
            : this(stream.ToArray(), fileName, contentType, saveFileDialog)
        {
        }

        public StiFileResult(byte[] binaryData, string fileName, string contentType)
            : this(binaryData, fileName, contentType, true)
        {
        }

        /// <summary>
        /// With no file name the data is served inline, because the download flag is forced to
        /// false.
        /// </summary>
        public StiFileResult(byte[] binaryData, string contentType)
            : this(binaryData, "", contentType, false)
        {
        }

        public StiFileResult(byte[] binaryData, string fileName, string contentType, bool saveFileDialog)
            : base(contentType)
        {
            this.binaryData = binaryData;
            this.fileName = fileName;
            this.saveFileDialog = saveFileDialog;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // The attachment header is added only in download mode, so the browser offers to save
            // the data under FileName instead of displaying it.
            if (saveFileDialog)
            {
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + this.FileName + "\"");
            }
            // The length is taken from the whole array, so 2048 bytes gives "2048".
            response.AddHeader("Content-Length", BinaryData.Length.ToString());
            response.BinaryWrite(this.BinaryData);
        }

        #region Fields
        /// <summary>
        /// Defaults to true, which is the value the parameterless constructor keeps.
        /// </summary>
        private bool saveFileDialog = true;
        #endregion
        
    }
}
