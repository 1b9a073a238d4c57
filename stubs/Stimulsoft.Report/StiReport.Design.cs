// Stand-in for the vendor's report engine, the members its designer uses: the page designer flag and
// the report's code. The stand-in has no script of its own: its code is a C# class generated from the
// report's pages and components.
using System.Linq;
using System.Text;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        /// <summary>Set while the report is only drawn for the designer.</summary>
        public bool IsPageDesigner { get; set; }

        /// <summary>The report as a C# class: one field for each page and each named component.</summary>
        public string Script
        {
            get
            {
                var className = string.IsNullOrWhiteSpace(ReportName) ? "Report" : ReportName.Replace(" ", "");
                var code = new StringBuilder();
                code.AppendLine("using Stimulsoft.Report;");
                code.AppendLine("using Stimulsoft.Report.Components;");
                code.AppendLine();
                code.AppendLine("public class " + className + " : StiReport");
                code.AppendLine("{");
                foreach (var component in Pages.SelectMany(page => new StiComponent[] { page }.Concat(page.GetComponents())))
                    if (!string.IsNullOrEmpty(component.Name))
                        code.AppendLine("    public " + component.GetType().Name + " " + component.Name + ";");
                code.AppendLine("}");
                return code.ToString();
            }
        }
    }
}
