/*
 * CompiledQuery gathers the pieces of an SQL SELECT: columns, tables, joins, filters, grouping and
 * ordering. Case-insensitive sets drop clauses that differ only in case, and ToString assembles
 * the pieces in clause order. QueryResult pairs a compiled query with the DataTable it produced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using DMSLib;
using Atom;

namespace NorleFen.Hook
{
    class CompiledQuery
    {
        // Represents JOIN file in the query - we need it to find attributes supplied by sub-classes of File.
        public string JoinTable;

        public List<Column> Columns = new List<Column>();
        public HashSet<string> Wheres = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Joins = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> OrderBy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> GroupBy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public override string ToString()
        {
            var sb = new StringBuilder("SELECT ");
            // Each column is emitted as Name=expression, so a column Id whose ToSql gives f.ID
            // becomes Id=f.ID.
            string s = Columns.Select(x => x.Name + "=" + x.ToSql()).ToCSV();
            sb.Append(s).AppendLine();
            sb.Append("FROM "); sb.Append(Tables.ToCSV());
            if (!string.IsNullOrEmpty(JoinTable))
            {
                // The comma is added only when other tables precede, giving "FROM T1,J" or just
                // "FROM J".
                if (Tables.Count > 0) sb.Append(",");
                sb.Append(JoinTable);
            }
            sb.AppendLine();
            // Each join string is written whole on its own line.
            if (Joins.Count > 0) Joins.ForEach(x => sb.AppendLine(x));
            // All filters are ANDed together.
            if (Wheres.Count > 0) sb.Append("WHERE ").Append(Wheres.ToCSV(" AND "));
            if (GroupBy.Count > 0)
            {
                sb.AppendLine(); sb.Append("GROUP BY "); sb.Append(GroupBy.ToCSV());
            }
            if (OrderBy.Count > 0)
            {
                sb.AppendLine(); sb.Append("ORDER BY "); sb.Append(OrderBy.ToCSV());
            }
            return sb.ToString();
        }
    }

    class QueryResult
    {
        public List<Column> Columns
        {
            // Columns are read through Query, so they are null until a query is attached.
            get { return Query == null ? null : Query.Columns; }
        }
        public CompiledQuery Query = null;
        public System.Data.DataTable Table = null;
    }
}
