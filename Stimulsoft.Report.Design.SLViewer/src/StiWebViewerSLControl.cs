/*
 * A WinForms control that shows a report in an embedded browser page. Assigning a report packs it
 * to Base64 and writes it into a script file in a cache folder under local application data. The
 * browser then loads an HTML page from that same folder. The first read of TempPath deletes and
 * re-extracts the page and the xap from embedded resources, so any call that touches TempPath also
 * prepares the cache first. Every write goes through the appending CreateFile overload.
 */
#region Using
using System;
using System.IO;
using System.Timers;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer;
#endregion

namespace Stimulsoft.Report.Design.SLViewer
{
    public partial class StiWebViewerSLControl : UserControl, IStiViewerControl
    {
        #region Event handler
        /// <summary>
        /// Each completed page load starts a 5-second timer whose only handler disposes it.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            timer.Interval = 5000;
            timer.Enabled = true;
        }

        /// <summary>
        /// The sender is cast to the timer and disposed, so Elapsed fires at most once per timer.
        /// </summary>
        public static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            System.Timers.Timer timer = source as System.Timers.Timer;
            timer.Dispose();            
        }
        #endregion

        #region Methods
        private StiReport report = null;
        public StiReport Report
        {
            get
            {
                return this.report;
            }
            set
            {
                // Reassigning the same report instance does not rebuild the page. Setting null
                // writes an empty document.
                if (this.report != value)
                {
                    this.report = value;
                    this.ViewDocument(SavePackedDocumentToStringFx(report));
                }
            }
        }

        private string SavePackedDocumentToStringFx(StiReport report)
        {            
            // No report gives an empty document, so the viewer is cleared.
            if (report == null) return string.Empty;
            return Convert.ToBase64String(report.SaveDocumentToByteArray());
        }

        public void DeleteTempFiles()
        {
            DeleteTempFile(TempPath, "ViewerSL.xap");
            DeleteTempFile(TempPath, "Viewer.SLTestPage.html");
        }

        private void DeleteTempFile(string path, string fileName)
        {
            string fullFileName = Path.Combine(path, fileName);
            if (File.Exists(fullFileName))
            {
                File.Delete(fullFileName);
            }
        }

        private void CreateTempFiles(string path)
        {
            Directory.CreateDirectory(path);
            CreateTempFile(path, "ViewerSL.xap");
            CreateTempFile(path, "Viewer.SLTestPage.html");
        }

        private void CreateTempFile(string path, string fileName)
        {
            Assembly resourceAssembly = typeof(StiWebViewerSLControl).Assembly;
            // The resource name is the namespace prefix plus the file name, so the names in
            // CreateTempFiles must match the embedded resource names. For a name with no matching
            // resource this call returns null, and the next line throws.
            Stream stream = resourceAssembly.GetManifestResourceStream("Stimulsoft.Report.Design.SLViewer.ViewerSL." + fileName);
            byte[] fileContent = new byte[stream.Length];
            stream.Read(fileContent, 0, fileContent.Length);
            stream.Close();
            CreateFile(path, fileName, fileContent);
        }

        private void CreateFile(string path, string fileName, string text)
        {
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);
            CreateFile(path, fileName, buffer);
        }

        private void CreateFile(string path, string fileName, byte[] buffer)
        {
            string fullFileName = Path.Combine(path, fileName);            
            // Append mode adds to an existing file rather than replacing it. Callers delete the
            // file first, as ViewDocument and the TempPath getter do.
            FileStream stream = new FileStream(fullFileName, FileMode.Append, FileAccess.Write);
            stream.Write(buffer, 0, buffer.Length);
            stream.Close();            
        }

        public void ViewDocument(string documentBase64)
        {
            string jsFileName = "document.js";

            bool isSilverlight40 = true;

            string fileName = Path.Combine(TempPath, jsFileName); 
            // Doubled braces are literal braces in the format string, and the bool formats as
            // "True". For example, "QUJD" yields getDocumentFile returning "QUJD" and
            // IsSilverlight40 returning "True". Base64 contains no quotes, so the value sits
            // safely inside the script string.
            string text = string.Format("function getDocumentFile() {{ return \"{0}\"; }} \n function IsSilverlight40() {{ return \"{1}\"; }}", documentBase64, isSilverlight40);
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            CreateFile(TempPath, jsFileName, text);
            // Setting Url navigates the browser to the cached page, which raises DocumentCompleted
            // once it loads.
            webBrowser.Url = new Uri(TempPath + @"\Viewer.SLTestPage.html");
        }

        private string tempPath = null;
        private string TempPath
        {
            get
            {
                // The cache folder is prepared only once per control. Later reads reuse the stored
                // path and leave the files as they are.
                if (tempPath == null)
                {
                    tempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    tempPath = Path.Combine(tempPath, @"Stimulsoft\WebViewerSLCache");
                    // Deleting before re-extracting matters because CreateFile appends. Without
                    // it, the xap and the page would grow with repeated copies.
                    this.DeleteTempFiles();
                    this.CreateTempFiles(tempPath);
                }                

                return tempPath;
            }
        }
        #endregion        

        #region Constructor
        public StiWebViewerSLControl()
        {
            InitializeComponent();            
        }
        #endregion

        #region Methods.IDispose
        /// <summary>
        /// Releases unmanaged and optionally managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
