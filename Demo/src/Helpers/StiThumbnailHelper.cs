/*
 * Produces thumbnail images for report templates and caches them as ".thumb" files in the
 * thumbnails folder from StiFolderHelper. File names vary with the screen scale factor.
 * GetThumbnailFromTemplate reads a cached file first. If there is none, it loads the template and
 * takes the embedded report image or renders the first page, dashboard pages at a larger size, and
 * then writes the result back to the cache. A static dictionary remembers each path's dashboard
 * flag, so a later call that finds a cached image can return without reading report info.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Stimulsoft.Base;
using Stimulsoft.Report;
using System.IO;
using Demo.Objects;

namespace Demo.Helpers
{
	internal static class StiThumbnailHelper
	{
		internal const int DefaultImageSize = 114;

		#region Fields
		/// <summary>
		/// Filled from StiScale.Factor on first access and then reused for the rest of the process.
		/// </summary>
		private static double? scale;

		/// <summary>
		/// Keyed by the exact path string and filled in GetThumbnailFromTemplate.
		/// </summary>
		private static readonly Dictionary<string, bool> cacheDbs = new Dictionary<string, bool>();
		#endregion

		#region Properties
		private static double Scale => scale ?? (scale = StiScale.Factor) ?? 0;
		/// <summary>
		/// Pixel size passed to the thumbnail renderer: at scale 1 this gives 114 * 1 * 2 = 228.
		/// </summary>
		private static int ImageSize => (int)(DefaultImageSize * Scale * 2);
		#endregion

		#region Methods
		internal static string GetThumbnailPath(string path)
		{
			var thumbnailFolder = StiFolderHelper.GetThumbnailFolder(path);

			var numberSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// Forces a dot so the name does not depend on culture: scale 1.5 under a comma culture
			// gives "1,5" then "1.5", and "a.mrt" maps to "a_x1.5.thumb". At scale 1 the suffix is
			// empty, giving "a.thumb".
			var scale = Scale.ToString().Replace(numberSeparator, ".");

			scale = Scale == 1 ? string.Empty : $"_x{scale}";

			var filename = Path.GetFileNameWithoutExtension(path) + scale + ".thumb";
			return Path.Combine(thumbnailFolder, filename);
		}

		internal static byte[] SaveThumbnail(StiReport report, string path)
		{            
			// Without rendered pages nothing is written and null is returned.
			if (report.RenderedPages.Count == 0)
				return null;

		    var thumbnailPath = GetThumbnailPath(path);
		    var thumbnailDir = Path.GetDirectoryName(thumbnailPath);
            if (!Directory.Exists(thumbnailDir))
                Directory.CreateDirectory(thumbnailDir);

            // Only the first rendered page is used.
            var bytes = report.RenderedPages[0].GetThumbnailAsBytes(ImageSize);
			File.WriteAllBytes(thumbnailPath, bytes);

			return bytes;
		}

		private static byte[] GetThumbnail(string path)
		{
			var thumbnailPath = GetThumbnailPath(path);
			if (!File.Exists(thumbnailPath))
				return null;

			return File.ReadAllBytes(thumbnailPath);
		}

		/// <summary>
		/// Runs the image-producing overload on a thread-pool thread.
		/// </summary>
		internal static Task<StiThumbnailReport> GetThumbnailFromTemplateAsync(string path)
		{
			return Task.Run(() => GetThumbnailFromTemplate(path));
		}

		/// <summary>
		/// With skipImage only the path, name and dashboard flag are read; no image is read or made.
		/// </summary>
		internal static StiThumbnailReport GetThumbnailFromTemplate(string path, bool skipImage)
		{
			if (!skipImage)
				return GetThumbnailFromTemplate(path);

			var reportInfo = StiReportInfoHelper.GetReportInfo(path);
			return new StiThumbnailReport { Path = path, Name = reportInfo.ReportName, IsDbs = reportInfo.ContainsDbs };
		}

		internal static StiThumbnailReport GetThumbnailFromTemplate(string path)
		{            
			var result = new StiThumbnailReport {Path = path, Image = GetThumbnail(path)};
		    // The fast path needs both a cached image file and a cached dashboard flag. Name is
		    // left unset on this path.
		    if (result.Image != null && cacheDbs.ContainsKey(path))
		    {
		        result.IsDbs = cacheDbs[path];
		        return result;
		    }

            var reportInfo = StiReportInfoHelper.GetReportInfo(path);
            result.Name = reportInfo.ReportName;
            result.IsDbs = reportInfo.ContainsDbs;
            cacheDbs[path] = result.IsDbs;

		    // A cached image whose flag was not yet known returns here, after the report info has
		    // been read once.
		    if (result.Image != null) return result;
            try
		    {
		        using (var report = new StiReport())
		        {
		            report.Load(path);

		            var isCreatedPage = false;

		            // An image embedded in the report takes precedence over rendering a page and
		            // is stored as PNG bytes.
		            if (report.ReportImage != null)
		            {
		                using (var ms = new MemoryStream())
		                {
		                    report.ReportImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
		                    ms.Flush();
		                    result.Image = ms.ToArray();
		                }
		            }
		            else
		            {
		                // A temporary blank page gives Pages[0] something to render and is cleared
		                // again after rendering.
		                if (report.Pages.Count == 0)
		                {
		                    report.Pages.Add(new Stimulsoft.Report.Components.StiPage(report));
		                    isCreatedPage = true;
		                }

		                if (report.Pages[0] is Stimulsoft.Dashboard.Components.StiDashboard)
		                {
		                    // Dashboards render at twice ImageSize, so 456 at scale 1, and the
		                    // size doubles again for the 200% scale id.
		                    var size = ImageSize * 2;
		                    if (StiScale.Id == SystemScaleID.vs200p)
		                        size *= 2;

		                    if (report.Pages[0].Report == null)
		                        report.Pages[0].Report = report;

		                    try
		                    {
		                        // The thumbnail model is registered only for the duration of
		                        // rendering and removed in the finally block even if rendering
		                        // throws.
		                        Stimulsoft.Report.Dashboard.Helpers.StiDbsThumbnaiModelHelper.Add(report.Pages[0]);
                                result.Image = report.Pages[0].GetThumbnailAsBytes(size);
		                    }
		                    finally
		                    {
		                        Stimulsoft.Report.Dashboard.Helpers.StiDbsThumbnaiModelHelper.Remove(report.Pages[0]);
		                    }
		                }
		                else
		                    result.Image = report.Pages[0].GetThumbnailAsBytes(ImageSize);
		            }

		            if (isCreatedPage)
		                report.Pages.Clear();

                    #region сохраняем миниатюру
                    // Writing the cache file lets later calls take the fast path.
                    var thumbnailPath = GetThumbnailPath(path);
                    var thumbnailDir = Path.GetDirectoryName(thumbnailPath);
                    if (!Directory.Exists(thumbnailDir))
                        Directory.CreateDirectory(thumbnailDir);
                    File.WriteAllBytes(thumbnailPath, result.Image);
                    #endregion
                }
		    }
		    catch
		    {                
            }

            
			return result;
		}
		#endregion
	}
}
