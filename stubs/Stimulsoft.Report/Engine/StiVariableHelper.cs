// Stand-in for the vendor's variable helper: fills each variable's items from the registered data
// column that the variable names ("Source.Column"), distinct values in row order, as invariant text.
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Stimulsoft.Report.Engine
{
    public static class StiVariableHelper
    {
        public static void FillItemsOfVariables(StiReport report)
        {
            foreach (var variable in report.Dictionary.Variables.Where(v => v.ItemsSource != null))
            {
                variable.Items.Clear();
                var parts = variable.ItemsSource.Split('.');
                var table = report.DataStore.FirstOrDefault(t => t.TableName == parts[0]);
                if (table == null || parts.Length < 2 || !table.Columns.Contains(parts[1])) continue;
                variable.Items.AddRange(table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[parts[1]], CultureInfo.InvariantCulture)).Distinct());
            }
        }
    }
}
