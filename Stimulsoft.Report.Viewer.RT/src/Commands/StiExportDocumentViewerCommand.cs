/*
 * A viewer command that passes the viewer's report, and the viewer itself as a framework element,
 * to the export service it was built with. It reports that it opens a new page.
 */
using Stimulsoft.Report.Export;
using Windows.UI.Xaml;

namespace Stimulsoft.Report.Viewer.RT.Commands
{
	/// <summary>
	/// Represents the class that describes the viewer command «Export document».
	/// </summary>
	internal sealed class StiExportDocumentViewerCommand : IStiViewerCommand
	{
		#region fields

		private readonly StiExportService _service;

		#endregion

        #region IStiViewerCommand.Properties

        public bool IsOpenNewPage => true;
	    #endregion

		#region IStiViewerCommand.Methods

		public void Invoke(IStiViewerControl viewer)
		{
			// The `as` cast gives null when the viewer is not a FrameworkElement, and that null is
			// what the service receives.
			_service.Export(viewer.Report, viewer as FrameworkElement);
		}
		#endregion

		public StiExportDocumentViewerCommand(StiExportService service)
		{
			_service = service;
		}
	}
}
