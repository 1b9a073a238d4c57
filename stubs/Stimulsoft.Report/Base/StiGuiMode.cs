// Stand-in for the vendor's choice of user interface (the GUI a designer or viewer opens with).
namespace Stimulsoft.Base
{
    public enum StiGuiMode
    {
        Wpf
    }
}
