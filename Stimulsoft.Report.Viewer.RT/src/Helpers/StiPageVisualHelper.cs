/*
 * Renders a report page's decorations onto a WinRT Canvas by appending XAML elements in a fixed
 * order, so later additions draw above earlier ones: the page border, an optional watermark panel
 * holding an image and/or rotated text, blue segment guides when the page is split into several
 * segments across or down, and a centred stamp text block. DrawPage is the single entry point. It
 * only adds children to the canvas and never clears it, so calling it twice on the same canvas
 * stacks a second copy of everything.
 */
using Stimulsoft.Report.Components;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Xaml.Navigation;
using Windows.Storage;
using Windows.Storage.Pickers;
using Stimulsoft.Base.RT;
using Stimulsoft.Report.RT;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Report.RT.Helpers;
using Windows.System.Threading;
using Windows.UI.Core;

namespace Stimulsoft.Report.Viewer.RT.Helpers
{
    internal static class StiPageVisualHelper
    {
		#region Methods
        public static void DrawPage(Canvas canvas, StiPage page)
        {
            // The page border is sized from the canvas's Width and Height and added first, so it
            // sits underneath every element added afterwards.
            var borderPage = new Border
            {
                BorderThickness = page.Border.ToBorderThickness(page.Border.Size),
                BorderBrush = new SolidColorBrush(page.Border.Color),
                Width = canvas.Width,
                Height = canvas.Height
            };
            canvas.Children.Add(borderPage);

            var watermark = page.Watermark;
            if (watermark != null)
            {
                // The watermark image and text share this Grid so that the Grid's alignment layout
                // positions them inside the page area; the panel is added to the canvas only if at
                // least one of them ends up in it.
                var panel = new Grid() { Width = canvas.ActualWidth, Height = canvas.ActualHeight };

                if (watermark.Image != null)
                {
                    var image = new Image
                    {
                        Stretch = (watermark.ImageStretch)
                            ? Stretch.Fill
                            : Stretch.None,
                        Opacity = StiGlobalHelper.OpacityToRTOpacity(watermark.ImageTransparency)
                    };
                    // Maps each ContentAlignment value to a vertical and horizontal pair, e.g.
                    // BottomLeft becomes Bottom and Left; a value not listed keeps the Image's
                    // default alignment.
                    switch (watermark.ImageAlignment)
                    {
                        case System.Drawing.ContentAlignment.TopCenter:
                            image.VerticalAlignment = VerticalAlignment.Top;
                            image.HorizontalAlignment = HorizontalAlignment.Center;
                            break;

                        case System.Drawing.ContentAlignment.TopLeft:
                            image.VerticalAlignment = VerticalAlignment.Top;
                            image.HorizontalAlignment = HorizontalAlignment.Left;
                            break;

                        case System.Drawing.ContentAlignment.TopRight:
                            image.VerticalAlignment = VerticalAlignment.Top;
                            image.HorizontalAlignment = HorizontalAlignment.Right;
                            break;

                        case System.Drawing.ContentAlignment.MiddleCenter:
                            image.VerticalAlignment = VerticalAlignment.Center;
                            image.HorizontalAlignment = HorizontalAlignment.Center;
                            break;

                        case System.Drawing.ContentAlignment.MiddleLeft:
                            image.VerticalAlignment = VerticalAlignment.Center;
                            image.HorizontalAlignment = HorizontalAlignment.Left;
                            break;

                        case System.Drawing.ContentAlignment.MiddleRight:
                            image.VerticalAlignment = VerticalAlignment.Center;
                            image.HorizontalAlignment = HorizontalAlignment.Right;
                            break;

                        case System.Drawing.ContentAlignment.BottomCenter:
                            image.VerticalAlignment = VerticalAlignment.Bottom;
                            image.HorizontalAlignment = HorizontalAlignment.Center;
                            break;

                        case System.Drawing.ContentAlignment.BottomLeft:
                            image.VerticalAlignment = VerticalAlignment.Bottom;
                            image.HorizontalAlignment = HorizontalAlignment.Left;
                            break;

                        case System.Drawing.ContentAlignment.BottomRight:
                            image.VerticalAlignment = VerticalAlignment.Bottom;
                            image.HorizontalAlignment = HorizontalAlignment.Right;
                            break;
                    }

                    image.Source = watermark.Image;
                    // A fully transparent image is left out of the panel rather than added
                    // invisibly.
                    if (image.Opacity != 0)         
                        panel.Children.Insert(0, image);
                }
                if (!string.IsNullOrEmpty(watermark.Text))
                {
                    // The font size is the watermark font size scaled by 1.35, so a 20-point
                    // watermark font becomes 27 here.
                    var tbWatermark = new TextBlock
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        FontFamily = new FontFamily(watermark.Font.Name),
                        FontSize = watermark.Font.Size * 1.35,     //Magic number
                        FontWeight = watermark.Font.Bold ? FontWeights.Bold : FontWeights.Normal,
                        FontStyle = watermark.Font.Italic ? FontStyle.Italic : FontStyle.Normal,
                        Foreground = watermark.TextBrush.ToWinRTBrush(),
                        Text = watermark.Text
                    };
                    if (watermark.Angle != 0)
                    {
                        // The text is measured against an effectively unbounded size before its
                        // dimensions are read to place the rotation centre at the middle of the
                        // text.
                        tbWatermark.Measure(new Size(99999, 99999));
                        // The angle is negated because a positive RotateTransform angle turns
                        // clockwise in XAML, so a positive watermark angle turns the text
                        // counterclockwise. Rotating about the text's centre keeps it centred in
                        // the panel.
                        var wmRotateTransform = new RotateTransform
                        {
                            Angle =  -watermark.Angle,
                            CenterX = tbWatermark.ActualWidth / 2,
                            CenterY = tbWatermark.ActualHeight / 2
                        };
                        tbWatermark.RenderTransform = wmRotateTransform;
                    }


                    // Inserting at index 0 places the text ahead of any image in the child list;
                    // since a Grid draws later children on top, the image renders over the text.
                    panel.Children.Insert(0, tbWatermark);
                }
                if (panel.Children.Count > 0)
                    canvas.Children.Add(panel);
            }

            // Segment guides appear only when the page spans more than one segment in either
            // direction; the blue outline plus dashed lines mark where the page is divided.
            if (page.SegmentPerWidth > 1 || page.SegmentPerHeight > 1)
            {
                var borderSegments = new Border
                {
                    BorderBrush = Brushes.Blue,
                    BorderThickness = new Thickness(1),
                    Width = canvas.Width,
                    Height = canvas.Height
                };
                canvas.Children.Add(borderSegments);
                int segmentCount = 0;

	            if (page.SegmentPerWidth > 1)
	            {
		            // N segments need N-1 interior lines at multiples of width/N. For a 600-wide
		            // canvas and 3 segments, x is 200 and the pre-increment loop runs for counts 1
		            // and 2, drawing lines at 200 and 400.
		            double x = canvas.Width/page.SegmentPerWidth;
		            double actX = x;
                    while (++segmentCount < page.SegmentPerWidth)
                    {
                        // A dash array of 2,2 gives dashes and gaps each two stroke thicknesses
                        // long; a new collection is built for every line.
                        DoubleCollection strokeDashArray = new DoubleCollection();
                        strokeDashArray.Add(2);
                        strokeDashArray.Add(2);
                        // Giving each line the full canvas size keeps its X/Y coordinates in the
                        // canvas's space, since the line itself sits at the canvas origin.
                        var line = new Line
                        {
                            Stroke = Brushes.Blue,
                            StrokeDashArray = strokeDashArray,
                            Width = canvas.Width,
                            Height = canvas.Height,
                            X1 = actX,
                            X2 = actX,
                            Y1 = 0f,
                            Y2 = canvas.Height
                        };
                        actX += x;
                        canvas.Children.Add(line);
                    }
	            }
                

	            if (page.SegmentPerHeight > 1)
	            {
		            // The counter must restart because the vertical-line loop left it at
		            // SegmentPerWidth.
		            segmentCount = 0;
		            // The same spacing rule applies vertically: for a 900-high canvas split into
		            // 3, lines are drawn at 300 and 600 across the full width.
		            double y = canvas.Height/page.SegmentPerHeight;
		            double actY = y;
		            while (++segmentCount < page.SegmentPerHeight)
		            {
			            DoubleCollection strokeDashArray = new DoubleCollection();
			            strokeDashArray.Add(2);
			            strokeDashArray.Add(2);
			            var line = new Line
			            {
				            Stroke = Brushes.Blue,
				            StrokeDashArray = strokeDashArray,
				            Width = canvas.Width,
				            Height = canvas.Height,
				            X1 = 0f,
				            Y1 = actY,
				            X2 = canvas.Width,
				            Y2 = actY
			            };
			            actY += y;
			            canvas.Children.Add(line);
		            }
	            }
            }

            bool isWinRT10 = StiConfig.IsWinRT10 ?? false;
            isWinRT10 = true;
            if (isWinRT10)
            {
                var demoStamp = new TextBlock()
                {
                    FontFamily = new FontFamily("Segoe UI Symbol"),
                    Width = 565,
                    Height = 220,
                    Text = "DEMO",
                    FontSize = 200,
                    Foreground = new SolidColorBrush(Color.FromArgb(100, 100, 100, 100))
                };
                // The stamp's fixed 565x220 box is centred by subtracting its size from the
                // canvas's actual size and halving. On a 765x620 canvas it lands at left 100, top
                // 200.
                Canvas.SetLeft(demoStamp, (canvas.ActualWidth - 565)/2);
                Canvas.SetTop(demoStamp, (canvas.ActualHeight - 220)/2);
                canvas.Children.Add(demoStamp);
            }
        }
        #endregion
    }
}
