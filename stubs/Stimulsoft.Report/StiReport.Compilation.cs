// Stand-in for the vendor's report engine (see StiReport.cs): the calculation mode (the stand-in has no script;
// Compilation only means its checks are made before rendering), the report's guid and version, data sets
// registered by name, and a report taken from a compiled assembly (its first StiReport class).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Stimulsoft.Report
{
    public enum StiCalculationMode
    {
        Compilation,
        Interpretation
    }

    public partial class StiReport
    {
        public StiCalculationMode CalculationMode { get; set; } = StiCalculationMode.Compilation;

        public string ReportGuid { get; set; } = Guid.NewGuid().ToString("N");

        /// <summary>The data set takes the name; its tables are registered by their own names.</summary>
        public void RegData(string name, DataSet dataSet)
        {
            dataSet.DataSetName = name;
            RegData(dataSet);
        }

        public static string GetReportVersion() => typeof(StiReport).Assembly.GetName().Version.ToString();

        /// <summary>With fromBytes the file is read into memory first, so it stays free; null when the assembly holds no report.</summary>
        public static StiReport GetReportFromAssembly(string assemblyFile, bool fromBytes)
        {
            var assembly = fromBytes ? Assembly.Load(File.ReadAllBytes(assemblyFile)) : Assembly.LoadFrom(assemblyFile);
            var type = assembly.GetTypes().FirstOrDefault(t => typeof(StiReport).IsAssignableFrom(t) && !t.IsAbstract);
            return type == null ? null : (StiReport)Activator.CreateInstance(type);
        }
    }
}
