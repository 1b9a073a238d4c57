namespace Stimulsoft.Report.Viewer.RT.Commands
{
    /// <summary>
    /// A command a page queues for the viewer; the viewer runs it when it is shown again.
    /// </summary>
    public interface IStiViewerCommand
    {
        /// <summary>True when running the command opens another page.</summary>
        bool IsOpenNewPage { get; }

        void Invoke(IStiViewerControl viewer);
    }
}
