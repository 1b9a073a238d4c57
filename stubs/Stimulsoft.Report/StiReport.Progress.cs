// Stand-in for the vendor's report engine (see StiReport.cs): where a render shows its progress, and the
// stopped flag (the stand-in's render can't be stopped).
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        public StiProgressInformation Progress { get; set; }
        public bool IsStopped { get; }
    }
}

namespace Stimulsoft.Report.Engine
{
    /// <summary>Shown while a render runs, when StiOptions.Engine.AllowProgressExternalAccess is set.</summary>
    public abstract class StiProgressInformation
    {
        public abstract void Show();
        public abstract void Hide();
    }
}
