/*
 * Turns the tables, relations and per-field settings held by a DataSourcesManager into one SELECT
 * statement string. BuildQuery builds the select list, WHERE and HAVING filters, GROUP BY and
 * ORDER BY from the field records. It hands the FROM clause to BuildFromClause, which walks the
 * relations through the recursive JoinTable. Both share one list of already joined tables, so each
 * table is joined at most once. Error is reset to empty on every build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder
{
    public static class QueryBuilder
    {
        #region Constructor

        #endregion

        #region Properties

        /// <summary>
        /// Reset to empty at the start of every BuildQuery call; nothing in this class sets it to
        /// anything else.
        /// </summary>
        public static string Error { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Clauses are written in the order SELECT, FROM, WHERE, GROUP BY, HAVING, ORDER BY, each
        /// starting on a new line; returns an empty string when the manager holds no tables.
        /// </summary>
        public static string BuildQuery(DataSourcesManager mgr, IEnumerable<BuilderFieldRecord> fieldRecords, bool group)
        {
            Error = string.Empty;

            var result = string.Empty;
            if (mgr.Tables.Count < 1) { return result; }

            #region From Clause Preparation

            // Tables none of whose columns are selected, matched by Name; each is later added to
            // the select list as FullName.*, so all of its columns are returned.
            var lonelyTables = from t in mgr.Tables
                               where !mgr.SelectedColumns.Select(c => c.Table.Name).Contains(t.Name)
                               select t;

            #endregion

            #region Query Parts Preparation

            //Select Parts
            var selectParts = (from r in fieldRecords
                               where r.Output
                               select (string.IsNullOrEmpty(r.Alias) ?
                                    r.FieldExpression :
                               ((Convert.ToChar(r.Alias[0]) == 8 && r.Alias.Count() == 1) ?
                                    r.FieldExpression :
                                    (string.Format("{0} AS \"{1}\"", r.FieldExpression, r.Alias))))
                        ).Union(from t in lonelyTables select (t.FullName + ".*"));

            //Order By Parts
            Func<BuilderFieldRecord, string> x = (r => { var format = "{0} {1}"; return string.Format(format, r.FieldExpression, r.OrderByEnumeration); });
            // Only records sorted ASC or DESC take part; each becomes the expression followed by
            // the enum name, e.g. Price with DESC gives "Price DESC".
            var orderByParts = (from r in fieldRecords
                                where r.OrderByEnumeration == OrderByEnumeration.ASC || r.OrderByEnumeration == OrderByEnumeration.DESC
                                select x(r)).ToArray();

            //Where Parts
            string whereString = null;
            // Both start null, so the first concatenation gives "\n AND cond"; the leading
            // separator is cut off after the loop.
            string havingString = null;
            foreach (var fieldRecord in fieldRecords)
            {
                // Values longer than one character are handled here and single characters in the
                // next branch; an empty value, or the lone character with code 8, adds no filter.
                if (!string.IsNullOrEmpty(fieldRecord.ClauseValue) && fieldRecord.ClauseValue.Count() > 1)
                {
                    var clauseValue = fieldRecord.ClauseValue;
                    var format = "{0} {1}";
                    // A value with no comparison operator, LIKE or BETWEEN is treated as a bare
                    // value compared with =; otherwise it follows the field as typed, e.g. "> 10"
                    // gives "Qty > 10".
                    if (fieldRecord.ClauseValue.IndexOfAny(new char[] { '=', '>', '<', '!' }) == -1 && fieldRecord.ClauseValue.ToUpper().IndexOf("LIKE ") == -1 && fieldRecord.ClauseValue.ToUpper().IndexOf("BETWEEN ") == -1)
                    {
                        format = "{0} = {1}";

                        // Surrounding single quotes are stripped so the value is quoted exactly
                        // once below; a plain value has its quotes doubled (O'Brien gives 'O''Brien'),
                        // a quoted one is kept as typed.
                        if (clauseValue.Substring(0, 1) == "\'")
                        {
                            clauseValue = clauseValue.Substring(1);
                        }
                        if (clauseValue.Substring(clauseValue.Count() - 1) == "\'")
                        {
                            clauseValue = clauseValue.Substring(0, clauseValue.Count() - 1);
                        }

                        double val;
                        // The number test reads the original text, not the stripped copy: "42"
                        // stays 42 unquoted, "'42'" fails the parse and becomes '42', and "abc"
                        // becomes 'abc'.
                        var isNum = double.TryParse(fieldRecord.ClauseValue, out val);
                        if (!isNum)
                        {
                            clauseValue = "'" + (clauseValue == fieldRecord.ClauseValue ? clauseValue.Replace("'", "''") : clauseValue) + "'";
                        }
                        else
                        {
                            clauseValue = fieldRecord.ClauseValue;
                        }
                    }

                    // Records with any other clause type add nothing to either string.
                    if (fieldRecord.ClauseType == ClauseType.Where)
                    {
                        whereString = whereString + "\n AND " + string.Format(format, fieldRecord.FieldExpression, clauseValue);
                    }
                    else if (fieldRecord.ClauseType == ClauseType.Having)
                    {
                        havingString = havingString + "\n AND " + string.Format(format, fieldRecord.FieldExpression, clauseValue);
                    }
                }
                else if (!string.IsNullOrEmpty(fieldRecord.ClauseValue) && fieldRecord.ClauseValue.Count() == 1 && Convert.ToChar(fieldRecord.ClauseValue) != 8)
                {
                    // Same handling as the branch above, applied to a one-character value.
                    var clauseValue = fieldRecord.ClauseValue;
                    var format = "{0} {1}";
                    if (fieldRecord.ClauseValue.IndexOfAny(new char[] { '=', '>', '<', '!' }) == -1 && fieldRecord.ClauseValue.ToUpper().IndexOf("LIKE ") == -1 && fieldRecord.ClauseValue.ToUpper().IndexOf("BETWEEN ") == -1)
                    {
                        format = "{0} = {1}";

                        if (clauseValue.Substring(0, 1) == "\'")
                        {
                            clauseValue = clauseValue.Substring(1);
                        }
                        if (clauseValue.Length > 0 && clauseValue.Substring(clauseValue.Count() - 1) == "\'")
                        {
                            clauseValue = clauseValue.Substring(0, clauseValue.Count() - 1);
                        }

                        double val;
                        var isNum = double.TryParse(fieldRecord.ClauseValue, out val);
                        if (!isNum)
                        {
                            clauseValue = "'" + clauseValue + "'";
                        }
                        else
                        {
                            clauseValue = fieldRecord.ClauseValue;
                        }
                    }

                    if (fieldRecord.ClauseType == ClauseType.Where)
                    {
                        whereString = whereString + "\n AND " + string.Format(format, fieldRecord.FieldExpression, clauseValue);
                    }
                    else if (fieldRecord.ClauseType == ClauseType.Having)
                    {
                        havingString = havingString + "\n AND " + string.Format(format, fieldRecord.FieldExpression, clauseValue);
                    }
                }
            }

            if (!string.IsNullOrEmpty(whereString))
            {
                // Drops the first six characters, the leading "\n AND " separator: "\n AND a = 1\n
                // AND b = 2" becomes "a = 1\n AND b = 2".
                whereString = whereString.Substring(6).Trim();
            }
            if (!string.IsNullOrEmpty(havingString))
            {
                havingString = havingString.Substring(6).Trim();
            }

            //Group By Parts
            var groupByString = string.Join(", ", (from r in fieldRecords
                                                   where r.Output_GroupBy
                                                   select r.FieldExpression
                                                  ).ToArray());

            #endregion

            #region Query Build

            // Output records give their expression, with AS "alias" when an alias is set, except
            // that an alias made of the single character with code 8 is ignored. Union then
            // appends the FullName.* entries of the lonely tables and drops duplicate strings.
            var selectString = string.Join(",\n  ", (from p in selectParts select p).ToArray());
            var orderByString = string.Join(", ", orderByParts);

            // FROM is built from all relations and all tables, not only the tables that have
            // selected columns.
            result = " SELECT\n  " + selectString + "\n FROM  " + BuildFromClause(mgr.Relations.ToList(), mgr.Tables);
            if (!string.IsNullOrEmpty(whereString))
            {
                result = result + "\n WHERE " + whereString;
            }
            if (!string.IsNullOrEmpty(groupByString))
            {
                result = result + "\n GROUP BY " + groupByString;
                // HAVING is written only when a GROUP BY list exists, so Having filters on a query
                // without grouped fields are left out.
                if (!string.IsNullOrEmpty(havingString))
                {
                    result = result + "\n HAVING " + havingString;
                }
            }
            if (!string.IsNullOrEmpty(orderByString))
            {
                // Every = sign is removed from the ORDER BY text before it is appended.
                result = result + "\n ORDER BY " + orderByString.Replace("=", "");
            }

            #endregion

            return result;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Root is the source table of the first relation, or the first table when there are no
        /// relations; callers must pass at least one table, since First throws on an empty
        /// sequence. Example: tables A, B and C with one relation from A.Id to B.AId give "A"
        /// followed by "\n TYPE JOIN B ON B.AId = A.Id " and then ", C".
        /// </summary>
        private static string BuildFromClause(IEnumerable<Relation> relations, IEnumerable<TableEntity> tables)
        {
            var rootTable = relations.Count() == 0 ? tables.First() : relations.First().Source.Table;
            var joinedTables = new List<TableEntity>() { rootTable };

            var from = rootTable.FullName;

            // JoinTable adds every table it reaches to joinedTables, and the loop below reads that
            // list.
            var joinedClause = JoinTable(rootTable, relations, joinedTables);

            //Add tables which are not mentioned in relationships. External relationship with Local Table
            // Tables are compared by Name; any table that no relation reached is appended after
            // the joins, separated by a comma, followed by the joins reached from it.
            foreach (var t in tables)
            {
                if (joinedTables.Any(jt => jt.Name == t.Name)) { continue; }
                joinedTables.Add(t);
                joinedClause = joinedClause + ", " + t.FullName + JoinTable(t, relations, joinedTables);
            }

            return from + joinedClause;
        }

        /// <summary>
        /// Depth-first walk from table in both directions, first over relations where it is the
        /// source, then over those where it is the destination. Each table on the other side not
        /// yet joined gets a JOIN line with the join type name in upper case and an ON equality of
        /// the two columns. That table is added to joinedTables and walked at once, so its own
        /// joins follow directly. The joinedTables check stops cycles, and a second relation to an
        /// already joined table is not written.
        /// </summary>
        private static string JoinTable(TableEntity table, IEnumerable<Relation> relations, List<TableEntity> joinedTables)
        {
            var result = "";

            relations.Where(r => r.Source.Table.Name == table.Name).ToList().ForEach(r =>
            {
                var isJoined = false;
                foreach (var t in joinedTables)
                {
                    if (t.Name == r.Destination.Table.Name) { isJoined = true; }
                }
                if (!isJoined)
                {
                    result +=
                        string.Format("\n {0} JOIN {1} ON {2}.{3} = {4}.{5} ",
                        r.JoinType.ToString().ToUpper(),
                        r.Destination.Table.FullName,
                        r.Destination.Table.FullName, r.Destination.Name,
                        r.Source.Table.FullName, r.Source.Name);
                    joinedTables.Add(r.Destination.Table);
                    result += JoinTable(r.Destination.Table, relations, joinedTables);
                }
            });

            // In this direction the source table follows JOIN and its column is on the left of the
            // ON equality.
            relations.Where(r => r.Destination.Table.Name == table.Name).ToList().ForEach(r =>
            {
                var isJoined = false;
                foreach (var t in joinedTables)
                {
                    if (t.Name == r.Source.Table.Name) { isJoined = true; }
                }
                if (!isJoined)
                {
                    result +=
                        string.Format("\n {0} JOIN {1} ON {2}.{3} = {4}.{5} ",
                        r.JoinType.ToString().ToUpper(),
                        r.Source.Table.FullName,
                        r.Source.Table.FullName, r.Source.Name,
                        r.Destination.Table.FullName, r.Destination.Name);
                    joinedTables.Add(r.Source.Table);
                    result += JoinTable(r.Source.Table, relations, joinedTables);
                }
            });

            return result;
        }

        #endregion
    }
}
