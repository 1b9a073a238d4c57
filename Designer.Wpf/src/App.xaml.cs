/*
 * Starts a report tool that enables optional database adapters, applies saved options, opens the
 * file named by the first command-line argument according to its extension, and then shows either
 * the viewer or the designer. The shared report object and the isDocument flag carry the result of
 * loading into the display step. A loading failure is shown to the user but does not stop startup,
 * so the designer still opens with whatever report was built.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Helper;
using Stimulsoft.Report.Wpf;

namespace Designer.Wpf
{
	public partial class App
	{
		protected override void OnStartup(System.Windows.StartupEventArgs e)
		{
			// These flags are all set before base.OnStartup and before any report is created or
			// loaded.
			StiOptions.Dictionary.DataAdapters.TryToLoadDB2Adapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadFirebirdAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadMySqlAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadDotConnectUniversalAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadOracleClientAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadOracleODPAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadPostgreSQLAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadSqlCeAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadSQLiteAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadVistaDBAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadUniDirectAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadSybaseADSAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadSybaseASEAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadInformixAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadEffiProzAdapter = true;
			StiOptions.Dictionary.DataAdapters.TryToLoadTeradataAdapter = true;

			base.OnStartup(e);

			var report = new StiReport();
			bool isDocument = false;

			try
			{
				// If options file exists - load it
				if (File.Exists("Options.xml"))
				{
					// An exception here skips the command-line file as well, because both share
					// this try block.
					using (var stream = new FileStream("Options.xml", FileMode.Open))
						StiOptionsHelper.LoadOptions(stream);
				}

				// Only the first argument is used; any further arguments are ignored.
				if (e.Args != null && e.Args.Length > 0)
				{
					string file = e.Args[0];
					// Lower-casing makes "Report.MRT" match ".mrt". An unrecognised extension
					// matches no case, so the empty report goes to the designer.
					string ext = Path.GetExtension(file).ToLower(System.Globalization.CultureInfo.InvariantCulture);
					switch (ext)
					{
						case ".mrt":
							report.Load(file);
							break;

						case ".mrz":
							report.LoadPackedReport(file);
							break;

						case ".mrx":
							string password = string.Empty;

							var pswWindow = new StiLoadPasswordWindow();
							pswWindow.FileName = file;

							// A cancelled or closed dialog leaves the password empty and the load
							// is still attempted, so a wrong password surfaces through the catch
							// below.
							// Closing the only window would end the application before the designer opens.
							ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
							if (pswWindow.ShowDialog() == true) password = pswWindow.Password;
							ShutdownMode = System.Windows.ShutdownMode.OnLastWindowClose;

							report.LoadEncryptedReport(file, password);
							break;

						// The .mdc, .mdz and .mdx cases load rendered documents. isDocument is set
						// only after a successful load and routes them to the viewer.
						case ".mdc":
							report.LoadDocument(file);
							isDocument = true;
							break;

						case ".mdz":
							report.LoadPackedDocument(file);
							isDocument = true;
							break;

						case ".mdx":
							string psw = string.Empty;

							var pswDocWindow = new StiLoadPasswordWindow();
							pswDocWindow.FileName = file;

							// Same password handling as the .mrx case.
							ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
							if (pswDocWindow.ShowDialog() == true) psw = pswDocWindow.Password;
							ShutdownMode = System.Windows.ShutdownMode.OnLastWindowClose;

							report.LoadEncryptedDocument(file, psw);
							isDocument = true;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// If a document fails to load, isDocument stays false and the designer opens
				// instead of the viewer.
				StiExceptionProvider.Show(ex);
			}

			try
			{
				if (isDocument)
				{
					StiOptions.Viewer.Windows.ShowInTaskbar = true;
					report.ShowWithWpf(true);
				}
				else
				{
					StiOptions.Designer.ShowDesignerInTaskbar = true;
					// The WPF GUI mode is selected before the designer is constructed.
					StiSelectGuiHelper.SelectGui(Stimulsoft.Base.StiGuiMode.Wpf);

					var designer = new Stimulsoft.Report.WpfDesign.StiWpfDesigner(report);
					designer.Show();
				}
			}
			catch (Exception ex)
			{
				// Errors while opening the viewer or designer are shown in the same way as loading
				// errors.
				StiExceptionProvider.Show(ex);
			}
		}
	}
}
