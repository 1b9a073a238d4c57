namespace Stimulsoft.Report.Design.SLViewer
{
    partial class StiWebViewerSLControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Control
        private System.Windows.Forms.WebBrowser webBrowser;
        #endregion

        #region Methods.Designer generated code
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(527, 367);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // StiWebViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.webBrowser);
            this.Name = "StiWebViewerControl";            
            this.Size = new System.Drawing.Size(527, 367);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
