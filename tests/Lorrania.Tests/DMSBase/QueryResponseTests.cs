/*
 * Tests that QueryResponse carries a DataTable through Serialize and Deserialize and keeps column
 * names, order and types, cell values and DBNull cells.
 */
using System;
using System.Data;
using DMSLib;
using Xunit;

namespace Lorrania.Tests.DMSBase
{
    public class QueryResponseTests
    {
        [Fact]
        public void DataTableWithNullsRoundTrips()
        {
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Due", typeof(DateTime));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Rows.Add(1, "bracket", new DateTime(2026, 3, 1), 2.5m);
            // The second row holds DBNull in the string and DateTime columns, next to a set
            // decimal.
            dt.Rows.Add(2, DBNull.Value, DBNull.Value, 7m);

            var response = new QueryResponse();
            response.Serialize(dt);
            // The row and column counts are filled in by Serialize itself.
            Assert.Equal(2, response.RowCount);
            Assert.Equal(4, response.ColumnCount);

            DataTable back = response.Deserialize();
            Assert.Equal(new[] { "Id", "Name", "Due", "Qty" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName, back.Columns[2].ColumnName, back.Columns[3].ColumnName });
            // The DateTime column keeps its type instead of coming back as text.
            Assert.Equal(typeof(DateTime), back.Columns[2].DataType);
            Assert.Equal("bracket", back.Rows[0]["Name"]);
            Assert.Equal(new DateTime(2026, 3, 1), back.Rows[0]["Due"]);
            // Null cells come back as DBNull, and the other cells in their row are unaffected.
            Assert.Equal(DBNull.Value, back.Rows[1]["Name"]);
            Assert.Equal(DBNull.Value, back.Rows[1]["Due"]);
            Assert.Equal(7m, back.Rows[1]["Qty"]);
        }

        [Fact]
        public void TableWithoutNullsRoundTrips()
        {
            var dt = new DataTable();
            dt.Columns.Add("Flag", typeof(bool));
            // A bool column without nulls must also survive, and false must come back as false,
            // not as DBNull or a default.
            dt.Rows.Add(true);
            dt.Rows.Add(false);
            var response = new QueryResponse();
            response.Serialize(dt);
            DataTable back = response.Deserialize();
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal(false, back.Rows[1][0]);
        }
    }
}
