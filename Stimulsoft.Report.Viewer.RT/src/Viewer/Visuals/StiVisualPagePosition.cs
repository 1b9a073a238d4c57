namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
    /// <summary>
    /// Which of the view's three page frames a page visual is.
    /// </summary>
    internal enum StiVisualPagePosition
    {
        Previous,
        Root,
        Next
    }
}
