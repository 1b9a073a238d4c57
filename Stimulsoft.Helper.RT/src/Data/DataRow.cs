using System.Collections.Generic;

namespace Stimulsoft.Helper.RT.Data
{
    /// <summary>
    /// One cell per column of the table when the row was made; only DataTable makes rows.
    /// </summary>
    public sealed class DataRow
    {
        public readonly Dictionary<DataColumn, object> Items = new Dictionary<DataColumn, object>();

        /// <summary>
        /// Set while the row is in a table's Rows, null after it is removed.
        /// </summary>
        internal DataTable TableParent { get; set; }

        /// <summary>
        /// A column the row has no cell for throws KeyNotFoundException.
        /// </summary>
        public object this[DataColumn column]
        {
            get
            {
                return this.Items[column];
            }
            set
            {
                this.Items[column] = value;
            }
        }

        public object this[string columnName]
        {
            get
            {
                return this[GetColumn(columnName)];
            }
            set
            {
                this[GetColumn(columnName)] = value;
            }
        }

        private DataColumn GetColumn(string columnName)
        {
            foreach (DataColumn column in this.Items.Keys)
            {
                if (column.ColumnName == columnName) return column;
            }
            throw new KeyNotFoundException(columnName);
        }
    }
}
