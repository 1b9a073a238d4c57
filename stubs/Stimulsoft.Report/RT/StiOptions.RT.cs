// Stand-in for the vendor's global report options (see StiOptions.cs): the Windows Runtime viewer's
// highlight colours and the events raised while editing in the viewer.
using System;
using Windows.UI;

namespace Stimulsoft.Report
{
    public static partial class StiOptions
    {
        public static partial class Viewer
        {
            public static Color HighlightActiveBorderColor { get; set; } = Color.FromArgb(255, 255, 0, 0);
            public static Color HighlightShowBorderColor { get; set; } = Color.FromArgb(255, 128, 128, 128);

            /// <summary>Raised with the viewer as sender when its text editor closes.</summary>
            public static event EventHandler TextEditorClose;

            public static void InvokeTextEditorClose(object viewer, object editor)
            {
                TextEditorClose?.Invoke(viewer, EventArgs.Empty);
            }
        }

        public static partial class Engine
        {
            public static class GlobalEvents
            {
                /// <summary>Raised with the component as sender before its edited text is stored.</summary>
                public static event EventHandler EndEditingInPreview;
                /// <summary>Raised with the report as sender when the viewer starts editing.</summary>
                public static event EventHandler EnableEditorMode;

                public static void InvokeEndEditingInPreview(object sender)
                {
                    EndEditingInPreview?.Invoke(sender, EventArgs.Empty);
                }

                public static void InvokeEnableEditorMode(object sender)
                {
                    EnableEditorMode?.Invoke(sender, EventArgs.Empty);
                }
            }
        }
    }
}
