namespace Stimulsoft.Helper.RT.Interfaces
{
    /// <summary>
    /// Marks a page on which the settings charm offers no localization command.
    /// </summary>
    public interface IStiIgnoreSettingsPane
    {
    }
}
