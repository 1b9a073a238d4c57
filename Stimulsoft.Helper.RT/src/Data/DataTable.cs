/*
 * Provides a small in-memory table made of a name, typed columns, rows whose values are keyed by
 * column, and two relation collections that start empty. AddNewColumn creates each column and
 * links it back to this table. AddNewRow then builds a row with a null entry for every column
 * present at that moment and appends it to Rows.
 */
using System;


namespace Stimulsoft.Helper.RT.Data
{	
	public sealed class DataTable 
	{
        public readonly DataColumnCollection Columns;
		public readonly DataRowCollection Rows;
        public readonly DataRelationCollection ChildRelations;
        public readonly DataRelationCollection ParentRelations;

        public readonly string TableName;

        public override string ToString()
        {
            return this.TableName;
        }

        /// <summary>
        /// Scans the columns in order with a case-sensitive ordinal comparison and returns the type
        /// of the first match. An unknown name yields object rather than null, so callers always
        /// get a usable type.
        /// </summary>
        public System.Type GetColumnTypeByName(string columnName)
        {
            for (int index = 0; index < this.Columns.Count; index++)
            {
                if (this.Columns[index].ColumnName == columnName) return this.Columns[index].DataType;
            }

            return typeof(object);
        }

        public void AddNewColumn(string columnName, Type dataType)
        {
            var column = new DataColumn(columnName, dataType);
            column.DataTable = this;

            Columns.Add(column);
        }

        private DataRow NewRow()
        {
            var row = new DataRow();
            foreach (DataColumn column in this.Columns)
            {
                row.Items.Add(column, null);
            }

            return row;
        }

        public DataRow AddNewRow()
        {
            var row = NewRow();
            Rows.Add(row);

            return row;
        }
        
        public DataTable()
            : this(null)
        {
		}
		
		public DataTable(string tableName) 
		{
            this.Rows = new DataRowCollection(this);
            this.ChildRelations = new DataRelationCollection();
            this.ParentRelations = new DataRelationCollection();

            this.Columns = new DataColumnCollection();

			this.TableName = tableName;
		}
	}
}
