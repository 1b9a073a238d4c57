using System;

namespace Stimulsoft.Helper.RT.Data
{
    /// <summary>
    /// Holds a name and data type fixed at construction; only the owning table can be changed after
    /// that.
    /// </summary>
    public sealed class DataColumn
    {
        /// <summary>
        /// Gets the type of data stored in this column.
        /// </summary>
        public readonly Type DataType;

        public override string ToString()
        {
            return this.ColumnName;
        }

        /// <summary>
        /// Gets the name of the column
        /// </summary>
        public readonly string ColumnName;

        /// <summary>
        /// Stays null until the column is attached to a table.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Gets the DataTable to which the column belongs.
        /// </summary>
        internal DataTable DataTable
        {
            get
            {
                return this._dataTable;
            }
            set
            {
                this._dataTable = value;
            }
        }

        public DataColumn(string columnName, Type dataType)
        {
            this.DataType = dataType;
            this.ColumnName = columnName;
        }
    }
}
