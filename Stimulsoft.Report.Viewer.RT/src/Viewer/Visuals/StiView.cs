/*
 * A preview canvas that keeps its own Visuals list in step with Children for StiVisual elements,
 * while editor text boxes are added to Children only. The constructor builds three page visuals,
 * for the previous, root and next positions, and Dispose releases their content.
 */
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer.RT.Viewer.Editor;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Engine;
using Size = Windows.Foundation.Size;
using Panel = Windows.UI.Xaml.Controls.Panel;
using Point = Windows.Foundation.Point;
using Stimulsoft.Report.Viewer.RT.Viewer;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
    internal sealed class StiView : Canvas
    {
        internal StiPageVisual[] VisualPages;

        public void AddVisual(StiVisual visual)
        {
            Visuals.Add(visual);
            Children.Add(visual);
        }

        public void RemoveVisual(StiVisual visual)
        {
            Visuals.Remove(visual);
            Children.Remove(visual);
        }

        /// <summary>
        /// Empties Children completely, including any editor text box, whereas ClearVisuals removes
        /// only the tracked visuals.
        /// </summary>
        public void Clear()
        {
            Visuals.Clear();
            Children.Clear();
        }

        public void AddControl(StiEditorTextBox control)
        {
            Children.Add(control);
        }

        public void RemoveControl(StiEditorTextBox control)
        {
            Children.Remove(control);
        }

        /// <summary>
        /// Always removes the first remaining item until the list is empty, which avoids changing
        /// the list while iterating over it.
        /// </summary>
        public void ClearVisuals()
        {
            while (Visuals.Count > 0)
            {
                var visual = Visuals[0];
                Visuals.Remove(visual);
                Children.Remove(visual);
            }
        }

        internal readonly List<StiVisual> Visuals = new List<StiVisual> {};

        public StiView()
        {
            var VisualPagePrevious = new StiPageVisual() { PagePosition = StiVisualPagePosition.Previous };
            var VisualPageRoot = new StiPageVisual() { PagePosition = StiVisualPagePosition.Root };
            var VisualPageNext = new StiPageVisual() { PagePosition = StiVisualPagePosition.Next };

            VisualPages = new StiPageVisual[3];
            VisualPages[0] = VisualPagePrevious;
            VisualPages[1] = VisualPageRoot;
            VisualPages[2] = VisualPageNext;
        }

        /// <summary>
        /// Clears each page visual's content and drops the array; because the array is set to null,
        /// a second call returns early.
        /// </summary>
        internal void Dispose()
        {
            if (VisualPages == null) return;
            foreach (StiPageVisual page in VisualPages)
            {
                page.Content = null;
            }
            VisualPages=null;
        }
    }
}
