/*
 * Prepares a report for use. Only reports in Compilation mode are handled here, and any other
 * report is returned unchanged. A cached assembly is loaded when its file exists. Otherwise the
 * report is checked, and if errors are found, null is returned and the ref check helper holds
 * those errors.
 */
using System.IO;
using Stimulsoft.Report;
using Stimulsoft.Report.Check;
using System.Runtime.InteropServices;

namespace Demo.Helpers;

internal class StiReportCompiler
{
    internal static StiReport Compile(string path, StiReport report, ref StiCheckHelper checkHelper)
    {
        if (report.CalculationMode == StiCalculationMode.Compilation)
        {
            string compiledReportsFolder = StiFolderHelper.GetCompiledReportsFolder(path);
            compiledReportsFolder = Path.Combine(compiledReportsFolder, RuntimeEnvironment.GetSystemVersion());
            string reportFile = Path.GetFileNameWithoutExtension(path);
            // The cache path is keyed by runtime version, report file name, library report version
            // and report GUID, giving for example a.mrt →
            // <folder>\v4.0.30319\a-<version>-<guid>.dll.
            string file = Path.Combine(compiledReportsFolder, GetReportAssemblyCacheName(reportFile, report));

            if (File.Exists(file))
            {
                report = StiReport.GetReportFromAssembly(file, true);
            }
            else
            {
                if (!Directory.Exists(compiledReportsFolder))
                    Directory.CreateDirectory(compiledReportsFolder);

                checkHelper = new StiCheckHelper();
                checkHelper.BuildChecks(report);

                if (checkHelper.ErrorsCount > 0)
                    return null;

                // On a cache miss, the compiled report is used when one exists, and the original
                // report otherwise.
                report = report.CompiledReport ?? report;
            }
        }

        return report;
    }

    private static string GetReportAssemblyCacheName(string reportFile, StiReport report) => $"{reportFile}-{StiReport.GetReportVersion()}-{report.ReportGuid}.dll";
}
