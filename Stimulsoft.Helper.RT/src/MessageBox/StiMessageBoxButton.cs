/*
 * The sets of buttons a message box can offer; each value names the buttons it holds.
 */
namespace Stimulsoft.Helper.RT.MessageBox
{
    public enum StiMessageBoxButton
    {
        Ok,
        OkCancel,
        YesNo,
        YesNoCancel
    }
}
