/*
 * Which button closed a message box: one value for each button named in StiMessageBoxButton.
 */
namespace Stimulsoft.Helper.RT.MessageBox
{
    public enum StiMessageBoxResult
    {
        Ok,
        Cancel,
        Yes,
        No
    }
}
