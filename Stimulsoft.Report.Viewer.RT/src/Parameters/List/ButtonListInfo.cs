namespace Stimulsoft.Report.Viewer.RT.Parameters.List
{
    /// <summary>
    /// What a row of a list editor knows of its list: the list control that holds it.
    /// </summary>
    internal sealed class ButtonListInfo
    {
        public readonly StiListButtonXControl ButtonXControl;

        public ButtonListInfo(StiListButtonXControl buttonXControl)
        {
            ButtonXControl = buttonXControl;
        }
    }
}
