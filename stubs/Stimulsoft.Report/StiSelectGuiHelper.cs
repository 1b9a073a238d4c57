// Stand-in for the vendor's GUI selection: remembers which user interface the program chose.
using Stimulsoft.Base;

namespace Stimulsoft.Report
{
    public static class StiSelectGuiHelper
    {
        public static StiGuiMode SelectedGui { get; private set; }

        public static void SelectGui(StiGuiMode mode) => SelectedGui = mode;
    }
}
