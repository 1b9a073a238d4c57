namespace Stimulsoft.Report.WebSL
{
    /// <summary>
    /// Where the viewer keeps the report between the requests of the client.
    /// </summary>
    public enum StiCacheMode
    {
        Page = 0,
        Session = 1
    }

    /// <summary>
    /// How the viewer loads the pages of the rendered report.
    /// </summary>
    public enum StiPageLoadingMode
    {
        AllPages = 0,
        OnePage = 1
    }

    /// <summary>
    /// Visual themes of the viewer client.
    /// </summary>
    public enum StiSilverlightThemes
    {
        DefaultTheme = 0,
        Black = 1
    }
}
