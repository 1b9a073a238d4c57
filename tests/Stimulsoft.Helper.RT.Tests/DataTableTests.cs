/*
 * Exercises the DataTable model: adding columns and rows, reading cells by column object or by
 * name, relations between tables, type lookup by column name, and row removal. A relation is
 * created with its parent and child tables, but it must be added to each table's ChildRelations
 * and ParentRelations lists separately.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Helper.RT.Data;
using Xunit;

namespace Stimulsoft.Helper.RT.Tests
{
    public class DataTableTests
    {
        [Fact]
        public void TableHoldsColumnsRowsAndRelations()
        {
            var orders = new DataTable("Orders");
            orders.AddNewColumn("Id", typeof(int));
            orders.AddNewColumn("Customer", typeof(string));
            var lines = new DataTable("Lines");
            lines.AddNewColumn("OrderId", typeof(int));

            var row = orders.AddNewRow();
            // A cell set through the column object is read back by name, and the reverse, so both
            // indexers reach the same cell.
            row[orders.Columns[0]] = 7;
            row["Customer"] = "Ann";

            // The constructor takes the parent table first, then the child table.
            var relation = new DataRelation("OrderLines", orders, lines);
            relation.ParentColumns.Add(orders.Columns[0]);
            relation.ChildColumns.Add(lines.Columns[0]);
            orders.ChildRelations.Add(relation);
            lines.ParentRelations.Add(relation);

            Assert.Equal(new[] { "Id", "Customer" }, new[] { orders.Columns[0].ColumnName, orders.Columns[1].ColumnName });
            Assert.Same(orders, orders.Columns[1].DataTable);
            Assert.Same(row, Assert.Single(orders.Rows));
            Assert.Same(orders, row.TableParent);
            Assert.Equal(7, row["Id"]);
            Assert.Equal("Ann", row[orders.Columns[1]]);
            Assert.Same(relation, orders.ChildRelations["OrderLines"]);
            Assert.Same(orders, lines.ParentRelations["OrderLines"].ParentTable);
            // An unknown relation name gives null rather than throwing.
            Assert.Null(lines.ParentRelations["Other"]);
        }

        /// <summary>
        /// The duplicate "Amount" resolves to the first column added, decimal. "name" does not
        /// match "Name" because case counts, and an unmatched name falls back to object.
        /// </summary>
        [Theory]
        [InlineData("Amount", typeof(decimal))]
        [InlineData("name", typeof(object))]
        public void ColumnTypeIsLookedUpByExactNameFirstMatchWins(string name, Type expected)
        {
            var table = new DataTable();
            table.AddNewColumn("Name", typeof(string));
            table.AddNewColumn("Amount", typeof(decimal));
            table.AddNewColumn("Amount", typeof(int));

            Assert.Equal(expected, table.GetColumnTypeByName(name));
        }

        [Fact]
        public void NewRowHasEmptyCellsOnlyForColumnsAlreadyThere()
        {
            var table = new DataTable("T");
            table.AddNewColumn("A", typeof(int));
            var row = table.AddNewRow();
            // A column added after a row exists gives that row no cell. Reading it throws
            // KeyNotFoundException by column or by name, while a row added later gets a null cell
            // for it.
            table.AddNewColumn("B", typeof(int));

            Assert.Null(row["A"]);
            Assert.Throws<KeyNotFoundException>(() => row[table.Columns[1]]);
            Assert.Throws<KeyNotFoundException>(() => row["B"]);
            Assert.Null(table.AddNewRow()["B"]);
        }

        [Fact]
        public void RemovedRowLeavesItsTableAndForeignRowIsLeftAlone()
        {
            var table = new DataTable("T");
            var other = new DataTable("U");
            var row = table.AddNewRow();
            var foreign = other.AddNewRow();

            // Removing a row that belongs to another table leaves that row and its TableParent
            // untouched.
            table.Rows.Remove(foreign);
            table.Rows.Remove(row);

            Assert.Empty(table.Rows);
            Assert.Null(row.TableParent);
            Assert.Same(other, foreign.TableParent);
        }
    }
}
