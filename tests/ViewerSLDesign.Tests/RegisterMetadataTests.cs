extern alias Viewer;
extern alias Designer;

using System;
using System.Linq;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using Stimulsoft.Report.SLDesign;
using Stimulsoft.Report.Viewer;
using Xunit;

namespace ViewerSLDesign.Tests
{
    public class RegisterMetadataTests
    {
        // What the host's toolbox gets for a type: its ToolboxBrowsable value, or null when the table has no entry.
        static bool? Toolbox(IProvideAttributeTable provider, Type type)
        {
            var toolbox = provider.AttributeTable.GetCustomAttributes(type).OfType<ToolboxBrowsableAttribute>().SingleOrDefault();
            return toolbox == null ? (bool?)null : toolbox.Browsable;
        }

        [Theory]
        [InlineData(typeof(StiSLViewerControl), true)]            // marked browsable
        [InlineData(typeof(StiSLViewerToolbar), false)]           // marked not browsable
        [InlineData(typeof(StiSLViewerPage), false)]              // unmarked
        [InlineData(typeof(StiSLViewerSettings), null)]           // marked, but no FrameworkElement: left out
        [InlineData(typeof(StiSLViewerFullScreenControl), true)]  // mark inherited from StiSLViewerControl
        public void ViewerControlsGetTheirToolboxMark(Type control, bool? expected)
        {
            Assert.Equal(expected, Toolbox(new Viewer::Stimulsoft.Report.Viewer.SL.Design.RegisterMetadata(), control));
        }

        [Theory]
        [InlineData(typeof(StiSLDesignerControl), true)]            // marked browsable
        [InlineData(typeof(StiSLDesignerPropertyGrid), false)]      // marked not browsable
        [InlineData(typeof(StiSLDesignerPage), false)]              // unmarked
        [InlineData(typeof(StiSLDesignerSettings), null)]           // marked, but no FrameworkElement: left out
        [InlineData(typeof(StiSLDesignerFullScreenControl), true)]  // mark inherited from StiSLDesignerControl
        public void DesignerControlsGetTheirToolboxMark(Type control, bool? expected)
        {
            Assert.Equal(expected, Toolbox(new Designer::Stimulsoft.Report.Viewer.SL.Design.RegisterMetadata(), control));
        }
    }
}
