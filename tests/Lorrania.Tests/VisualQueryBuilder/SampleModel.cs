/*
 * Builds in-memory TableEntity models in which every column is typed int and points back to its
 * table; Column returns the one column with an exact name and throws when none or several match.
 */
using System.Collections.Generic;
using System.Linq;
using VisualQueryBuilder.Entities;

namespace Lorrania.Tests.VisualQueryBuilder
{
    internal static class SampleModel
    {
        public static TableEntity Table(string schema, string name, params string[] columns)
        {
            var table = new TableEntity { TableSchema = schema, Name = name, TableType = "BASE TABLE", Columns = new List<ColumnEntity>() };
            foreach (var column in columns)
            {
                table.Columns.Add(new ColumnEntity { Name = column, DataType = "int", Table = table });
            }
            return table;
        }

        public static ColumnEntity Column(this TableEntity table, string name)
        {
            return table.Columns.Single(c => c.Name == name);
        }
    }
}
