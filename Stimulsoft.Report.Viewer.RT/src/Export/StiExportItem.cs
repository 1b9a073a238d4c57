/*
 * Holds one export choice for the viewer: its category, its index within that category, a display
 * title, the format id and an icon found by that id.
 */
using Windows.UI.Xaml.Media.Imaging;

using System;

namespace Stimulsoft.Report.Viewer.RT.Export
{
    internal class StiExportItem
    {
        #region Properties
        public readonly string Category;

        public readonly int CategoryIndex;

        public string Title
        {
            get
            {
                return _title;
            }
        }
        private readonly string _title;

        public readonly StiExportFormat Id;

        public BitmapImage Image
        {
            get
            {
                // Each read builds a new BitmapImage from the app package; the file name is Id's
                // enum name, so an Id named X loads X.png.
                return new BitmapImage(new Uri($"ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Images/{Id}.png", UriKind.RelativeOrAbsolute));
            }
        }
        #endregion

        #region Constructor
        public StiExportItem(string category, int categoryIndex, string title, StiExportFormat id)
        {
            Category = category;
            CategoryIndex = categoryIndex;
            _title = title;
            Id = id;
        }
        #endregion
    }
}
