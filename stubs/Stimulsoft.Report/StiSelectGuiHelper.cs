// Stand-in for the vendor's GUI selection: the stand-in has one user interface per program, so there is nothing to choose.
using Stimulsoft.Base;

namespace Stimulsoft.Report
{
    public static class StiSelectGuiHelper
    {
        public static void SelectGui(StiGuiMode mode)
        {
        }
    }
}
