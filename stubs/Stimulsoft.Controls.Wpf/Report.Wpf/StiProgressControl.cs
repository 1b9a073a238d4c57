// Stand-in for the vendor's render progress: a progress bar, shown by the progress information while a render runs.
using System.Windows;
using System.Windows.Controls;
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report.Wpf
{
    public class StiProgressControl : ProgressBar
    {
        public StiProgressControl()
        {
            IsIndeterminate = true;
            Width = 200;
            Height = 8;
        }
    }

    public class StiCloudProgressInformation : StiProgressInformation
    {
        readonly StiProgressControl progressControl;

        public StiCloudProgressInformation(StiProgressControl progressControl)
        {
            this.progressControl = progressControl;
        }

        public override void Show() => progressControl.Visibility = Visibility.Visible;

        public override void Hide() => progressControl.Visibility = Visibility.Collapsed;
    }
}
