/*
 * Wraps a report bookmark for display: its text is copied once when the wrapper is built, while
 * the child count, the footer visibility and the glyph are read from the live child bookmarks each
 * time.
 */
using Stimulsoft.Report.Components;
using Windows.UI.Xaml;

namespace Stimulsoft.Report.Viewer.RT.Bookmarks
{
	internal class StiBookmarkData
	{
		public readonly StiBookmark Bookmark;

	    private readonly string _text;

		public string Text => _text;

	    public int Count => Bookmark.Bookmarks.Count;

		public Visibility FooterVisibility => Bookmark.Bookmarks.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
		
		public string Image => Bookmark.Bookmarks.Count == 0 ? "\uE155" : "\uE158";

		public StiBookmarkData(StiBookmark bookmark)
		{
			_text = bookmark.Text;
			Bookmark = bookmark;
		}
	}
}
