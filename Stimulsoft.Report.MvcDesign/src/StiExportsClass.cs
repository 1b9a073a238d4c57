/*
 * Turns a rendered report into a downloadable file in one of many formats, driven by an XML node
 * whose child elements carry option values as text. ExportReport switches on the requested format
 * and hands off to one ExportAsXxx method per format. Each of those creates a settings object with
 * its library defaults and walks the child elements of the settings node by element name. It
 * converts their text into typed options, runs the matching export service into a new
 * MemoryStream, and wraps that stream in a StiFileResult named after the report. The class has no
 * fields, so calls share no state beyond the report passed in and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Stimulsoft.Base;
using System.Web.Mvc;

namespace Stimulsoft.Report.MvcDesign
{
	/// <summary>
	/// Static helpers only: each export works solely on its arguments and the objects it creates,
	/// and nothing is cached between calls.
	/// </summary>
	class StiExportsClass
	{
		/// <summary>
		/// Picks the base file name, without extension, that every exporter below appends its
		/// extension to. The alias is used when it holds at least one non-whitespace character;
		/// otherwise ReportName is used. For example, an alias of "Sales" gives Sales.pdf, while an
		/// alias of "   " trims to length 0, so a report named Invoice downloads as Invoice.pdf.
		/// </summary>
		private static string GetReportFileName(StiReport report)
		{
			// The null test comes first and || short-circuits, so Trim is never called on a null
			// alias.
			if ((report.ReportAlias == null) || (report.ReportAlias.Trim().Length == 0))
				return report.ReportName;
			
			return report.ReportAlias;
		}

		/// <summary>
		/// The single entry point that maps a format value to its exporter. Only the PDF, XPS and
		/// HTML branches forward saveFileDialog. All other branches build their result with the
		/// StiFileResult constructor that takes no such flag.
		/// </summary>
		public static FileResult ExportReport(StiExportFormat exportFormat, StiReport report, XmlNode settings, bool saveFileDialog)
		{
			switch (exportFormat)
			{
				case StiExportFormat.Pdf:
					return ExportAsPdf(report, settings, saveFileDialog);
				case StiExportFormat.Xps:
					return ExportAsXps(report, settings, saveFileDialog);
				case StiExportFormat.Ppt2007:
					return ExportAsPpt2007(report, settings);
				case StiExportFormat.Html:
					return ExportAsHtml(report, settings, saveFileDialog);
				case StiExportFormat.Mht:
					return ExportAsMht(report, settings);
				case StiExportFormat.Text:
					return ExportAsText(report, settings);
				case StiExportFormat.Rtf:
					return ExportAsRtf(report, settings);
				case StiExportFormat.Word2007:
					return ExportAsWord2007(report, settings);
				case StiExportFormat.Odt:
					return ExportAsOdt(report, settings);
				case StiExportFormat.Excel:
					return ExportAsExcel(report, settings);
				case StiExportFormat.ExcelXml:
					return ExportAsExcelXml(report, settings);
				case StiExportFormat.Excel2007:
					return ExportAsExcel2007(report, settings);
				case StiExportFormat.Ods:
					return ExportAsOds(report, settings);
				case StiExportFormat.Csv:
					return ExportAsCsv(report, settings);
				case StiExportFormat.Dbf:
					return ExportAsDbf(report, settings);
				case StiExportFormat.Xml:
					// XML receives only the report, because its exporter takes no settings; any
					// settings node sent with this format is ignored.
					return ExportAsXml(report);
                case StiExportFormat.Dif:
                    return ExportAsDif(report, settings);
                case StiExportFormat.Sylk:
                    return ExportAsSylk(report, settings);
				case StiExportFormat.Bmp:
					return ExportAsBmp(report, settings);
				case StiExportFormat.Gif:
					return ExportAsGif(report, settings);
				case StiExportFormat.Jpeg:
					return ExportAsJpeg(report, settings);
				case StiExportFormat.Pcx:
					return ExportAsPcx(report, settings);
				case StiExportFormat.Png:
					return ExportAsPng(report, settings);
				case StiExportFormat.Tiff:
					return ExportAsTiff(report, settings);
				case StiExportFormat.Emf:
					return ExportAsEmf(report, settings);
                case StiExportFormat.Svg:
                    return ExportAsSvg(report, settings);
                case StiExportFormat.Svgz:
                    return ExportAsSvgz(report, settings);

				// A format with no case here returns an empty StiFileResult rather than throwing,
				// so the caller always gets a result object back from this method.
				default:
					return new StiFileResult();
			}
		}

		/// <summary>
		/// Builds StiPdfExportSettings from the settings node and exports into memory. Each
		/// recognised child element sets one option, and element names not listed fall through the
		/// switch unused. If a name repeats, the later element wins because it is applied after the
		/// earlier one. A value that cannot be converted throws out of the loop before the export
		/// service runs, so no file is produced. Examples are "yes" for a Boolean or a name missing
		/// from an enum.
		/// </summary>
		public static FileResult ExportAsPdf(StiReport report, XmlNode settingsNode, bool saveFileDialog)
		{
			// The stream is not disposed here; it is written by the service and then handed to the
			// returned StiFileResult.
			MemoryStream stream = new MemoryStream();

			StiPdfExportSettings settings = new StiPdfExportSettings();
			// A null node leaves every option at the value the settings constructor gave it.
			if (settingsNode != null)
			{
				// Enumerating an XmlNode yields only its direct children. Nested elements are read
				// only where a case walks node.ChildNodes itself, as DocumentSecurity and
				// DigitalSignature do.
				foreach (XmlNode node in settingsNode)
				{
					// InnerText joins all text beneath the element. For leaf elements that is just
					// the value. For the two grouping elements it is reassigned per child before
					// use.
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							// The range text is passed unchanged to StiPagesRange, which does its
							// own parsing.
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							// Convert.ToSingle parses with the current thread culture, so the
							// decimal separator expected in the incoming text depends on the
							// server's culture settings.
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageCompressionMethod":
							// Enum.Parse without the ignoreCase argument matches member names
							// case-sensitively and throws ArgumentException for an unknown name.
							settings.ImageCompressionMethod = (StiPdfImageCompressionMethod)Enum.Parse(typeof(StiPdfImageCompressionMethod), setValue);
							break;

						case "ImageQuality":
							// The incoming value is a percentage; dividing by 100 turns it into a
							// fraction, so 75 becomes 0.75 and 100 becomes 1.
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "StandardPDFFonts":
							// Convert.ToBoolean accepts "True" or "False" in any letter case and
							// throws FormatException for anything else, such as "1" or "yes".
							settings.StandardPdfFonts = Convert.ToBoolean(setValue);
							break;

						case "EmbeddedFonts":
							settings.EmbeddedFonts = Convert.ToBoolean(setValue);
							break;

						case "UseUnicode":
							settings.UseUnicode = Convert.ToBoolean(setValue);
							break;

						case "Compressed":
							settings.Compressed = Convert.ToBoolean(setValue);
							break;

						case "ExportRtfTextAsImage":
							settings.ExportRtfTextAsImage = Convert.ToBoolean(setValue);
							break;

						case "DocumentSecurity":
							// Privileges are reset to None before the child elements are read, so
							// a permission stays denied unless its Allow element is present and
							// true. An Allow element set to false just skips its OR. For example,
							// AllowPrintDocument=true plus AllowModifyContents=true with the other
							// two absent yields Printing | Modifications.
							settings.UserAccessPrivileges = StiUserAccessPrivileges.None;
							foreach (XmlNode childNode in node.ChildNodes)
							{
								setValue = childNode.InnerText;
								switch (childNode.Name)
								{
									case "UserPassword":
										// Both passwords are copied verbatim, with no trimming or
										// validation.
										settings.PasswordInputUser = setValue;
										break;

									case "OwnerPassword":
										settings.PasswordInputOwner = setValue;
										break;

									case "AllowPrintDocument":
										// Flags are combined with |=, so the Allow elements may
										// appear in any order and each one only adds its own bit.
										if (Convert.ToBoolean(setValue)) settings.UserAccessPrivileges |= StiUserAccessPrivileges.Printing; 
										break;

									case "AllowModifyContents":
										if (Convert.ToBoolean(setValue)) settings.UserAccessPrivileges |= StiUserAccessPrivileges.Modifications;
										break;

									case "AllowCopyTextAndGraphics":
										if (Convert.ToBoolean(setValue)) settings.UserAccessPrivileges |= StiUserAccessPrivileges.Extraction;
										break;

									case "AllowAddOrModifyTextAnnotations":
										if (Convert.ToBoolean(setValue)) settings.UserAccessPrivileges |= StiUserAccessPrivileges.Annotations;
										break;

									case "EncryptionKeyLength":
										// The key length text must name a
										// StiPdfEncryptionKeyLength member, otherwise Enum.Parse
										// throws and the whole export stops.
										settings.KeyLength = (StiPdfEncryptionKeyLength)Enum.Parse(typeof(StiPdfEncryptionKeyLength), setValue);
										break;
								}
							}
							break;

						case "DigitalSignature":
							// Unlike DocumentSecurity, nothing is reset here first, so any
							// signature option missing from the node keeps its default.
							foreach (XmlNode childNode in node.ChildNodes)
							{
								setValue = childNode.InnerText;
								switch (childNode.Name)
								{
									case "UseDigitalSignature":
										// All three values are copied independently, even when
										// UseDigitalSignature is false; this method does not check
										// how they relate.
										settings.UseDigitalSignature = Convert.ToBoolean(setValue);
										break;

									case "GetCertificateFromCryptoUI":
										settings.GetCertificateFromCryptoUI = Convert.ToBoolean(setValue);
										break;

									case "SubjectNameString":
										settings.SubjectNameString = setValue;
										break;
								}
							}
							break;
					}
				}
			}

			StiPdfExportService service = new StiPdfExportService();
			// The export runs only after the settings loop has finished, so every option read from
			// the node is in place before the service writes.
			service.ExportPdf(report, stream, settings);
			// The result carries the stream and a name such as Invoice.pdf; this is one of the
			// three exporters that pass saveFileDialog through.
			return new StiFileResult(stream, GetReportFileName(report) + ".pdf", "application/pdf", saveFileDialog);
		}

		/// <summary>
		/// Same pattern as the PDF exporter with a smaller option set: page range, image
		/// resolution, image quality and RTF-as-image. Any other element name is ignored.
		/// </summary>
		public static FileResult ExportAsXps(StiReport report, XmlNode settingsNode, bool saveFileDialog)
		{
			MemoryStream stream = new MemoryStream();

			StiXpsExportSettings settings = new StiXpsExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							// Percent to fraction, as in the PDF exporter: 50 becomes 0.5.
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "ExportRtfTextAsImage":
							settings.ExportRtfTextAsImage = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiXpsExportService service = new StiXpsExportService();
			service.ExportXps(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".xps", "application/vnd.ms-xpsdocument", saveFileDialog);
		}
		
		/// <summary>
		/// PowerPoint export with page range, image resolution and percentage quality only. This
		/// method takes no saveFileDialog parameter, so the result is built without it.
		/// </summary>
		public static FileResult ExportAsPpt2007(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiPpt2007ExportSettings settings = new StiPpt2007ExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;
					}
				}
			}

			StiPpt2007ExportService service = new StiPpt2007ExportService();
			service.ExportPowerPoint(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".ppt", "application/mspowerpoint");
		}
		
		/// <summary>
		/// Builds HTML settings. Unlike the image exporters further down, Zoom is parsed as a plain
		/// number and assigned unchanged: no trailing character is stripped and nothing is divided
		/// by 100.
		/// </summary>
		public static FileResult ExportAsHtml(StiReport report, XmlNode settingsNode, bool saveFileDialog)
		{
			MemoryStream stream = new MemoryStream();

			StiHtmlExportSettings settings = new StiHtmlExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.Zoom = Convert.ToDouble(setValue);
							break;

						case "ImageFormat":
							// Only these four exact names map to a System.Drawing ImageFormat. Any
							// other text, including a different letter case, leaves the default
							// image format in place without an error.
							switch (setValue)
							{
								case "Jpeg":
									settings.ImageFormat = ImageFormat.Jpeg;
									break;
								case "Gif":
									settings.ImageFormat = ImageFormat.Gif;
									break;
								case "Bmp":
									settings.ImageFormat = ImageFormat.Bmp;
									break;
								case "Png":
									settings.ImageFormat = ImageFormat.Png;
									break;
							}
							break;

						case "ExportMode":
							// ExportMode uses the StiHtmlExportMode enum, which the MHT exporter
							// below also uses.
							settings.ExportMode = (StiHtmlExportMode)Enum.Parse(typeof(StiHtmlExportMode), setValue);
							break;

						case "AddPageBreaks":
							settings.AddPageBreaks = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiHtmlExportService service = new StiHtmlExportService();
			service.ExportHtml(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".html", "text/html", saveFileDialog);
		}

		/// <summary>
		/// Reads the same element names as the HTML exporter, with the same conversions, but writes
		/// them into StiMhtExportSettings. The two switches are parallel copies. The result is
		/// built without a saveFileDialog argument.
		/// </summary>
		public static FileResult ExportAsMht(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiMhtExportSettings settings = new StiMhtExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.Zoom = Convert.ToDouble(setValue);
							break;

						case "ImageFormat":
							switch (setValue)
							{
								case "Jpeg":
									settings.ImageFormat = ImageFormat.Jpeg;
									break;
								case "Gif":
									settings.ImageFormat = ImageFormat.Gif;
									break;
								case "Bmp":
									settings.ImageFormat = ImageFormat.Bmp;
									break;
								case "Png":
									settings.ImageFormat = ImageFormat.Png;
									break;
							}
							break;

						case "ExportMode":
							settings.ExportMode = (StiHtmlExportMode)Enum.Parse(typeof(StiHtmlExportMode), setValue);
							break;

						case "AddPageBreaks":
							settings.AddPageBreaks = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiMhtExportService service = new StiMhtExportService();
			service.ExportMht(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".mht", "application/mht");
		}

		/// <summary>
		/// Plain-text export. The text-specific flags use element names with a Txt prefix, while
		/// page range, zoom and encoding use their own names.
		/// </summary>
		public static FileResult ExportAsText(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiTxtExportSettings settings = new StiTxtExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "TxtKillSpaceLines":
							settings.KillSpaceLines = Convert.ToBoolean(setValue);
							break;

						case "TxtPutFeedPageCode":
							settings.PutFeedPageCode = Convert.ToBoolean(setValue);
							break;

						case "TxtDrawBorder":
							settings.DrawBorder = Convert.ToBoolean(setValue);
							break;

						case "TxtCutLongLines":
							settings.CutLongLines = Convert.ToBoolean(setValue);
							break;

						case "TxtBorderType":
							settings.BorderType = (StiTxtBorderType)Enum.Parse(typeof(StiTxtBorderType), setValue);
							break;

						case "ZoomX":
							// ZoomX and ZoomY go through StiObjectConverter.ConvertToDouble rather
							// than Convert and are then narrowed to float. As with HTML zoom,
							// nothing is stripped or divided.
							settings.ZoomX = (float)StiObjectConverter.ConvertToDouble(setValue);
							break;

						case "ZoomY":
							settings.ZoomY = (float)StiObjectConverter.ConvertToDouble(setValue);
							break;

						case "Encoding":
							// Encoding.GetEncoding(string) looks the encoding up by its name, such
							// as utf-8, and throws ArgumentException for a name it does not know.
							settings.Encoding = Encoding.GetEncoding(setValue);
							break;
					}
				}
			}

			StiTxtExportService service = new StiTxtExportService();
			service.ExportTxt(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".txt", "application/text");
		}

		/// <summary>
		/// RTF export: page range, image resolution, percentage quality, a layout mode parsed from
		/// StiRtfExportMode, and the page header and footer flag.
		/// </summary>
		public static FileResult ExportAsRtf(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiRtfExportSettings settings = new StiRtfExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "ExportMode":
							settings.ExportMode = (StiRtfExportMode)Enum.Parse(typeof(StiRtfExportMode), setValue);
							break;

						case "UsePageHeadersAndFooters":
							settings.UsePageHeadersAndFooters = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiRtfExportService service = new StiRtfExportService();
			service.ExportRtf(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".rtf", "application/msword");
		}
		
		/// <summary>
		/// Word 2007 export takes the same options as the RTF exporter except ExportMode, and names
		/// the file with .docx.
		/// </summary>
		public static FileResult ExportAsWord2007(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiWord2007ExportSettings settings = new StiWord2007ExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "UsePageHeadersAndFooters":
							settings.UsePageHeadersAndFooters = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiWord2007ExportService service = new StiWord2007ExportService();
			service.ExportWord(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".docx", "application/msword");
		}

		/// <summary>
		/// OpenDocument text export; its option set matches the Word 2007 exporter element for
		/// element.
		/// </summary>
		public static FileResult ExportAsOdt(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiOdtExportSettings settings = new StiOdtExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "UsePageHeadersAndFooters":
							settings.UsePageHeadersAndFooters = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiOdtExportService service = new StiOdtExportService();
			service.ExportOdt(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".odt", "application/vnd.oasis.opendocument.text");
		}

		/// <summary>
		/// Excel export reads page range, image resolution and percentage quality, plus five
		/// Boolean layout flags. Each flag must be text that Convert.ToBoolean accepts, or the
		/// export stops with FormatException.
		/// </summary>
		public static FileResult ExportAsExcel(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiExcelExportSettings settings = new StiExcelExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "ExportDataOnly":
							settings.ExportDataOnly = Convert.ToBoolean(setValue);
							break;

						case "ExportObjectFormatting":
							settings.ExportObjectFormatting = Convert.ToBoolean(setValue);
							break;

						case "UseOnePageHeaderAndFooter":
							settings.UseOnePageHeaderAndFooter = Convert.ToBoolean(setValue);
							break;

						case "ExportEachPageToSheet":
							settings.ExportEachPageToSheet = Convert.ToBoolean(setValue);
							break;

						case "ExportPageBreaks":
							settings.ExportPageBreaks = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiExcelExportService service = new StiExcelExportService();
			service.ExportExcel(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".xls", "application/excel");
		}

		/// <summary>
		/// Only the page range can be set here. Every other element is ignored, and the remaining
		/// options keep their constructor defaults. The service method is also called ExportExcel,
		/// but it belongs to StiExcelXmlExportService.
		/// </summary>
		public static FileResult ExportAsExcelXml(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiExcelXmlExportSettings settings = new StiExcelXmlExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;
					}
				}
			}

			StiExcelXmlExportService service = new StiExcelXmlExportService();
			service.ExportExcel(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".xls", "application/excel");
		}
		
		/// <summary>
		/// Option handling is identical to ExportAsExcel, applied to StiExcel2007ExportSettings and
		/// written under a .xlsx name.
		/// </summary>
		public static FileResult ExportAsExcel2007(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiExcel2007ExportSettings settings = new StiExcel2007ExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;

						case "ExportDataOnly":
							settings.ExportDataOnly = Convert.ToBoolean(setValue);
							break;

						case "ExportObjectFormatting":
							settings.ExportObjectFormatting = Convert.ToBoolean(setValue);
							break;

						case "UseOnePageHeaderAndFooter":
							settings.UseOnePageHeaderAndFooter = Convert.ToBoolean(setValue);
							break;

						case "ExportEachPageToSheet":
							settings.ExportEachPageToSheet = Convert.ToBoolean(setValue);
							break;

						case "ExportPageBreaks":
							settings.ExportPageBreaks = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiExcel2007ExportService service = new StiExcel2007ExportService();
			service.ExportExcel(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".xlsx", "application/excel");
		}

		/// <summary>
		/// OpenDocument spreadsheet export with page range, image resolution and percentage quality
		/// only.
		/// </summary>
		public static FileResult ExportAsOds(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiOdsExportSettings settings = new StiOdsExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "ImageResolution":
							settings.ImageResolution = Convert.ToSingle(setValue);
							break;

						case "ImageQuality":
							settings.ImageQuality = Convert.ToSingle(setValue) / 100;
							break;
					}
				}
			}

			StiOdsExportService service = new StiOdsExportService();
			service.ExportOds(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".ods", "application/vnd.oasis.opendocument.spreadsheet");
		}

		/// <summary>
		/// CSV export. Encoding is looked up by name, as in the text exporter. Separator is copied
		/// verbatim, so whatever string arrives, of any length, reaches the exporter as is.
		/// </summary>
		public static FileResult ExportAsCsv(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiCsvExportSettings settings = new StiCsvExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

                        case "Encoding":
                            settings.Encoding = Encoding.GetEncoding(setValue);
                            break;

                        case "Separator":
                            settings.Separator = setValue;
                            break;

                        case "SkipColumnHeaders":
                            settings.SkipColumnHeaders = Convert.ToBoolean(setValue);
                            break;
					}
				}
			}

			StiCsvExportService service = new StiCsvExportService();
			service.ExportCsv(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".csv", "application/excel");
		}

		/// <summary>
		/// Here the element named Encoding does not produce a System.Text.Encoding. Its text must
		/// be a StiDbfCodePages member name, and the result is stored in CodePage.
		/// </summary>
		public static FileResult ExportAsDbf(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiDbfExportSettings settings = new StiDbfExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Encoding":
							settings.CodePage = (StiDbfCodePages)Enum.Parse(typeof(StiDbfCodePages), setValue);
							break;
					}
				}
			}

			StiDbfExportService service = new StiDbfExportService();
			service.ExportDbf(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".dbf", "application/dbf");
		}

		/// <summary>
		/// Takes no settings node, so the XML export always runs with the service's own defaults
		/// and no page range.
		/// </summary>
		public static FileResult ExportAsXml(StiReport report)
		{
			MemoryStream stream = new MemoryStream();

			StiXmlExportService service = new StiXmlExportService();
			service.ExportXml(report, stream);
			return new StiFileResult(stream, GetReportFileName(report) + ".xml", "application/xml");
		}

        /// <summary>
        /// DIF export. Here Encoding is a numeric code page: it is parsed with Convert.ToInt32 and
        /// passed to Encoding.GetEncoding(int). So 1252 selects Windows-1252, and a non-numeric
        /// value throws FormatException. This differs from the name lookup used by the text and CSV
        /// exporters.
        /// </summary>
        public static FileResult ExportAsDif(StiReport report, XmlNode settingsNode)
        {
            MemoryStream stream = new MemoryStream();

            StiDifExportSettings settings = new StiDifExportSettings();
            if (settingsNode != null)
            {
                foreach (XmlNode node in settingsNode)
                {
                    string setValue = node.InnerText;
                    switch (node.Name)
                    {
                        case "PagesRange":
                            settings.PageRange = new StiPagesRange(setValue);
                            break;

                        case "ExportDataOnly":
                            settings.ExportDataOnly = Convert.ToBoolean(setValue);
                            break;

                        case "UseDefaultSystemEncoding":
                            // UseDefaultSystemEncoding and Encoding are stored independently; this
                            // method does not decide which of the two the exporter honours.
                            settings.UseDefaultSystemEncoding = Convert.ToBoolean(setValue);
                            break;

                        case "Encoding":
                            settings.Encoding = Encoding.GetEncoding(Convert.ToInt32(setValue));
                            break;
                    }
                }
            }

            StiDifExportService service = new StiDifExportService();
            service.ExportDif(report, stream, settings);
            return new StiFileResult(stream, GetReportFileName(report) + ".dif", "application/mixed");
        }

        /// <summary>
        /// SYLK export mirrors the DIF exporter option for option, including the numeric code page
        /// for Encoding, and names the file with .sylk.
        /// </summary>
        public static FileResult ExportAsSylk(StiReport report, XmlNode settingsNode)
        {
            MemoryStream stream = new MemoryStream();

            StiSylkExportSettings settings = new StiSylkExportSettings();
            if (settingsNode != null)
            {
                foreach (XmlNode node in settingsNode)
                {
                    string setValue = node.InnerText;
                    switch (node.Name)
                    {
                        case "PagesRange":
                            settings.PageRange = new StiPagesRange(setValue);
                            break;

                        case "ExportDataOnly":
                            settings.ExportDataOnly = Convert.ToBoolean(setValue);
                            break;

                        case "UseDefaultSystemEncoding":
                            settings.UseDefaultSystemEncoding = Convert.ToBoolean(setValue);
                            break;

                        case "Encoding":
                            settings.Encoding = Encoding.GetEncoding(Convert.ToInt32(setValue));
                            break;
                    }
                }
            }

            StiSylkExportService service = new StiSylkExportService();
            service.ExportSylk(report, stream, settings);
            return new StiFileResult(stream, GetReportFileName(report) + ".sylk", "application/mixed");
        }
                      
		/// <summary>
		/// Raster image export. The GIF, JPEG, PCX, PNG and TIFF exporters repeat this switch with
		/// the same element names, each using its own settings and service types.
		/// </summary>
		public static FileResult ExportAsBmp(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiBmpExportSettings settings = new StiBmpExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							// Zoom arrives with one trailing character, which Remove(Length - 1)
							// drops before the value is parsed and divided by 100. So "150%" gives
							// 150 and then 1.5, and "75%" gives 0.75. The last character is
							// dropped whatever it is: "100" with no suffix gives 10 and then 0.1.
							// An empty value makes Remove throw ArgumentOutOfRangeException.
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							// ImageType is parsed into the StiImageFormat enum. The file type
							// itself comes from the settings and service classes chosen in this
							// method.
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							// MultipleFiles is passed through to the settings; this method still
							// returns one StiFileResult over its single stream.
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiBmpExportService service = new StiBmpExportService();
			// Every image exporter calls ExportImage; the concrete service class decides what gets
			// written to the stream.
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".bmp", "application/bmp");
		}

		/// <summary>
		/// Same options and zoom handling as the BMP exporter; only the settings and service types
		/// and the .gif name differ.
		/// </summary>
		public static FileResult ExportAsGif(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiGifExportSettings settings = new StiGifExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiGifExportService service = new StiGifExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".gif", "application/gif");
		}

		/// <summary>
		/// Same options and zoom handling as the BMP exporter, written through StiJpegExportService
		/// under a .jpg name.
		/// </summary>
		public static FileResult ExportAsJpeg(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiJpegExportSettings settings = new StiJpegExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiJpegExportService service = new StiJpegExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".jpg", "application/jpeg");
		}

		/// <summary>
		/// Same options and zoom handling as the BMP exporter, written through StiPcxExportService
		/// under a .pcx name.
		/// </summary>
		public static FileResult ExportAsPcx(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiPcxExportSettings settings = new StiPcxExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiPcxExportService service = new StiPcxExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".pcx", "application/pcx");
		}

		/// <summary>
		/// Same options and zoom handling as the BMP exporter, written through StiPngExportService
		/// under a .png name.
		/// </summary>
		public static FileResult ExportAsPng(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiPngExportSettings settings = new StiPngExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiPngExportService service = new StiPngExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".png", "application/png");
		}

		/// <summary>
		/// Same options and zoom handling as the BMP exporter, written through StiTiffExportService
		/// under a .tiff name.
		/// </summary>
		public static FileResult ExportAsTiff(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiTiffExportSettings settings = new StiTiffExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;

						case "Zoom":
							settings.ImageZoom = Convert.ToDouble(setValue.Remove(setValue.Length - 1)) / 100;
							break;

						case "ImageType":
							settings.ImageFormat = (StiImageFormat)Enum.Parse(typeof(StiImageFormat), setValue);
							break;

						case "ImageCutEdges":
							settings.CutEdges = Convert.ToBoolean(setValue);
							break;

						case "MultipleFiles":
							settings.MultipleFiles = Convert.ToBoolean(setValue);
							break;
					}
				}
			}

			StiTiffExportService service = new StiTiffExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".tiff", "application/tiff");
		}

		/// <summary>
		/// EMF export accepts only the page range. Zoom, image type, edge cutting and multiple-file
		/// elements sent for the raster formats are ignored here.
		/// </summary>
		public static FileResult ExportAsEmf(StiReport report, XmlNode settingsNode)
		{
			MemoryStream stream = new MemoryStream();

			StiEmfExportSettings settings = new StiEmfExportSettings();
			if (settingsNode != null)
			{
				foreach (XmlNode node in settingsNode)
				{
					string setValue = node.InnerText;
					switch (node.Name)
					{
						case "PagesRange":
							settings.PageRange = new StiPagesRange(setValue);
							break;
					}
				}
			}

			StiEmfExportService service = new StiEmfExportService();
			service.ExportImage(report, stream, settings);
			return new StiFileResult(stream, GetReportFileName(report) + ".emf", "application/emf");
		}

        /// <summary>
        /// SVG export also honours only the page range and goes through the same ExportImage call
        /// as the raster exporters.
        /// </summary>
        public static FileResult ExportAsSvg(StiReport report, XmlNode settingsNode)
        {
            MemoryStream stream = new MemoryStream();

            StiSvgExportSettings settings = new StiSvgExportSettings();
            if (settingsNode != null)
            {
                foreach (XmlNode node in settingsNode)
                {
                    string setValue = node.InnerText;
                    switch (node.Name)
                    {
                        case "PagesRange":
                            settings.PageRange = new StiPagesRange(setValue);
                            break;
                    }
                }
            }

            StiSvgExportService service = new StiSvgExportService();
            service.ExportImage(report, stream, settings);
            return new StiFileResult(stream, GetReportFileName(report) + ".svg", "application/mixed");
        }

        /// <summary>
        /// The .svgz counterpart of ExportAsSvg, with the same single page-range option, using
        /// StiSvgzExportService and its settings class.
        /// </summary>
        public static FileResult ExportAsSvgz(StiReport report, XmlNode settingsNode)
        {
            MemoryStream stream = new MemoryStream();

            StiSvgzExportSettings settings = new StiSvgzExportSettings();
            if (settingsNode != null)
            {
                foreach (XmlNode node in settingsNode)
                {
                    string setValue = node.InnerText;
                    switch (node.Name)
                    {
                        case "PagesRange":
                            settings.PageRange = new StiPagesRange(setValue);
                            break;
                    }
                }
            }

            StiSvgzExportService service = new StiSvgzExportService();
            service.ExportImage(report, stream, settings);
            return new StiFileResult(stream, GetReportFileName(report) + ".svgz", "application/mixed");
        }

	}
}
