// Stand-in for the vendor's report components (see Components.cs): the members the Windows Runtime viewer
// uses: a component's page, highlight, guid and bookmark; a page's paper (its size is the page's own
// Width and Height, in hundredths of an inch), margins, orientation, border, brush, segments and
// watermark; editable texts and check boxes; bookmarks. The editable flag, the bookmark and a page's orientation
// are saved as the attributes Editable, Bookmark and Orientation.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Base.Drawing;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.Components
{
    public partial class StiComponent
    {
        private string guid;

        /// <summary>Made on first use (a copy made before that gets its own).</summary>
        public string Guid
        {
            get { return guid ?? (guid = System.Guid.NewGuid().ToString("N")); }
            set { guid = value; }
        }

        public object BookmarkValue { get; set; }

        partial void WriteMore(XElement element)
        {
            if ((this as IStiEditable)?.Editable == true) element.Add(new XAttribute("Editable", true));
            if (BookmarkValue != null) element.Add(new XAttribute("Bookmark", BookmarkValue));
            if ((this as StiPage)?.Orientation == StiPageOrientation.Landscape) element.Add(new XAttribute("Orientation", "Landscape"));
        }

        partial void ReadMore(XElement element)
        {
            if (this is IStiEditable editable) editable.Editable = (bool?)element.Attribute("Editable") == true;
            BookmarkValue = (string)element.Attribute("Bookmark");
            if (this is StiPage page && (string)element.Attribute("Orientation") == "Landscape") page.Orientation = StiPageOrientation.Landscape;
        }

        public StiHighlightState HighlightState { get; set; }

        /// <summary>The page itself, else the rendered or template page of its report that holds it; null when none does.</summary>
        public StiPage Page =>
            this as StiPage ?? Report?.RenderedPages.Concat(Report.Pages).FirstOrDefault(p => p.GetComponents().Contains(this));
    }

    public partial class StiPage
    {
        public double PageWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        public double PageHeight
        {
            get { return Height; }
            set { Height = value; }
        }

        public StiMargins Margins { get; set; } = new StiMargins(0, 0, 0, 0);
        public StiPageOrientation Orientation { get; set; }
        public StiBorder Border { get; set; } = new StiBorder();
        public StiBrush Brush { get; set; } = new StiBrush(Windows.UI.Color.FromArgb(255, 255, 255, 255));
        /// <summary>The page is printed on SegmentPerWidth by SegmentPerHeight sheets.</summary>
        public int SegmentPerWidth { get; set; } = 1;
        public int SegmentPerHeight { get; set; } = 1;
        public StiWatermark Watermark { get; set; } = new StiWatermark();

        /// <summary>Scales the position and size of every component on the page.</summary>
        public void ResizePage(double ratioWidth, double ratioHeight)
        {
            foreach (var component in GetComponents())
            {
                component.Left *= ratioWidth;
                component.Width *= ratioWidth;
                component.Top *= ratioHeight;
                component.Height *= ratioHeight;
            }
        }
    }

    public partial class StiText : IStiText, IStiEditable
    {
        public bool Editable { get; set; }

        StiExpression IStiText.Text => new StiExpression(this);
    }

    public class StiCheckBox : StiComponent, IStiEditable
    {
        public bool Editable { get; set; }
    }

    public interface IStiEditable
    {
        bool Editable { get; set; }
    }

    public interface IStiText
    {
        StiExpression Text { get; }
    }

    /// <summary>A component's text as an expression: its Value is the component's Text.</summary>
    public class StiExpression
    {
        private readonly StiComponent component;

        public StiExpression(StiComponent component)
        {
            this.component = component;
        }

        public string Value
        {
            get { return component.Text; }
            set { component.Text = value; }
        }
    }

    public enum StiHighlightState
    {
        Unknown,
        Selected,
        Active
    }

    public class StiMargins
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }

        public StiMargins(double left, double right, double top, double bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
    }

    /// <summary>A text or an image drawn across the page; neither is set at first.</summary>
    public class StiWatermark
    {
        public ImageSource Image { get; set; }
        public bool ImageStretch { get; set; }
        /// <summary>0 (opaque) to 255 (invisible).</summary>
        public int ImageTransparency { get; set; }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public string Text { get; set; }
        public Font Font { get; set; } = new Font("Arial", 100, FontStyle.Regular);
        public StiBrush TextBrush { get; set; } = new StiBrush(Windows.UI.Color.FromArgb(50, 0, 0, 0));
        /// <summary>Degrees, counter-clockwise.</summary>
        public double Angle { get; set; } = 45;
    }

    public class StiBookmark
    {
        public string Text { get; set; }
        public string ComponentGuid { get; set; }
        /// <summary>Set for a bookmark added by hand, found by its text.</summary>
        public bool IsManualBookmark { get; set; }
        public List<StiBookmark> Bookmarks { get; } = new List<StiBookmark>();
    }
}
