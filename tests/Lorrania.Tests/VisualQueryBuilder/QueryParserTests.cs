/*
 * Tests the round trip between QueryBuilder.BuildQuery and QueryParser.ParseSql. A designer state
 * is a DataSourcesManager holding tables, ticked columns and relations, plus BuilderFieldRecord
 * rows. It is turned into SQL, then parsed back into a fresh manager against a DataBaseEntity
 * catalogue. The parsed tables, relations and fields are checked directly, and often by building
 * SQL again and comparing text. ParseSql fills the manager it is handed and returns the
 * restriction, the grouping flag and the fields. Names in the SQL are bound to the catalogue's
 * TableEntity and ColumnEntity objects, which the asserts compare with the ones built here.
 */
using System.Collections.Generic;
using System.Linq;
using VisualQueryBuilder;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.SqlQueryParser;
using Xunit;

namespace Lorrania.Tests.VisualQueryBuilder
{
    public class QueryParserTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so these tables and the catalogue start
        /// fresh every time. Both tables have an Id column, which is what makes a bare Id ambiguous
        /// in the last rejection case.
        /// </summary>
        private readonly TableEntity _orders = SampleModel.Table("dbo", "Orders", "Id", "CustomerId", "Total");
        private readonly TableEntity _customers = SampleModel.Table("dbo", "Customers", "Id", "Name", "Region");
        private readonly DataBaseEntity _database;

        public QueryParserTests()
        {
            // The catalogue lists Customers before Orders, but the parsed tables below come back
            // in FROM order, with Orders first, so catalogue order does not decide it.
            _database = new DataBaseEntity { Name = "Trak", Tables = new List<TableEntity> { _customers, _orders } };
        }

        [Fact]
        public void ReadsBuiltQueryBackIntoTheModel()
        {
            var mgr = new DataSourcesManager();
            mgr.Tables.Add(_orders);
            mgr.Tables.Add(_customers);
            mgr.SelectedColumns.Add(_customers.Column("Name"));
            mgr.SelectedColumns.Add(_orders.Column("Total"));
            mgr.Relations.Add(new Relation(_orders.Column("CustomerId"), _customers.Column("Id")));
            // Name carries only a value, "Smith", and no clause type; it is read back below as a
            // Where clause with "= 'Smith'". The value given for Total is not read back: its
            // ClauseValue returns null.
            var records = new[]
            {
                new BuilderFieldRecord { FieldName = "dbo.Customers.Name", Output = true, Alias = "Customer", Output_GroupBy = true, ClauseValue = "Smith" },
                new BuilderFieldRecord { FieldName = "dbo.Orders.Total", Output = true, ClauseType = ClauseType.DistinctSum, ClauseValue = "\b" }
            };
            var sql = QueryBuilder.BuildQuery(mgr, records, true);

            var parsed = new DataSourcesManager();
            var result = QueryParser.ParseSql(sql, ConnectionType.SqlServer, parsed, _database);

            // There is no DISTINCT or other restriction in the built SQL, so the parser reports
            // All.
            Assert.Equal(QueryRestrictionType.All, result.RestrictionType);
            Assert.True(result.GroupRecords);
            Assert.Equal(new[] { _orders, _customers }, parsed.Tables);
            // The relation is compared as a set, so the test accepts either column as the source.
            var relation = Assert.Single(parsed.Relations);
            Assert.Equal(new HashSet<ColumnEntity> { _customers.Column("Id"), _orders.Column("CustomerId") },
                new HashSet<ColumnEntity> { relation.Source, relation.Destination });
            Assert.Equal(2, result.Fields.Count);
            // Describe's order is name, alias, clause type, clause value, output, group by.
            // Grouping on Name is read back; Total keeps DistinctSum but is not grouped.
            Assert.Equal(new object[] { "dbo.Customers.Name", "Customer", ClauseType.Where, "= 'Smith'", true, true },
                Describe(result.Fields[0]));
            Assert.Equal(new object[] { "dbo.Orders.Total", null, ClauseType.DistinctSum, null, true, false },
                Describe(result.Fields[1]));

            // Put back on a designer, the fields give the same select list, filter and grouping.
            var again = new DataSourcesManager();
            foreach (var table in parsed.Tables)
            {
                again.Tables.Add(table);
            }
            again.SelectedColumns.Add(_customers.Column("Name"));
            again.SelectedColumns.Add(_orders.Column("Total"));
            again.Relations.Add(relation);
            var rebuilt = QueryBuilder.BuildQuery(again, result.Fields, true);
            // Only the select list and the text from WHERE on are compared; the FROM and join text
            // between them is not. Both strings must contain "\n WHERE", which the Smith filter
            // supplies, or IndexOf gives -1 and Substring throws.
            Assert.Equal(sql.Substring(0, sql.IndexOf("\n FROM")), rebuilt.Substring(0, rebuilt.IndexOf("\n FROM")));
            Assert.Equal(sql.Substring(sql.IndexOf("\n WHERE")), rebuilt.Substring(rebuilt.IndexOf("\n WHERE")));
        }

        [Fact]
        public void ReadsBackUntickedAndUnjoinedTables()
        {
            // Notes has no relation to anything, and Customers has no ticked column, so the FROM
            // lists tables with commas rather than joins.
            var notes = SampleModel.Table("dbo", "Notes", "Text");
            var database = new DataBaseEntity { Name = "Trak", Tables = new List<TableEntity> { _customers, _orders, notes } };
            var mgr = new DataSourcesManager();
            mgr.Tables.Add(_orders);
            mgr.Tables.Add(_customers);
            mgr.Tables.Add(notes);
            mgr.SelectedColumns.Add(_orders.Column("Total"));
            mgr.SelectedColumns.Add(notes.Column("Text"));
            var records = new[]
            {
                new BuilderFieldRecord { FieldName = "dbo.Orders.Total", Output = true },
                new BuilderFieldRecord { FieldName = "dbo.Notes.Text", Output = true }
            };
            // Customers has no ticked column (dbo.Customers.*); no join reaches Customers or Notes (FROM a, b, c).
            var sql = QueryBuilder.BuildQuery(mgr, records, false);

            var parsed = new DataSourcesManager();
            var result = QueryParser.ParseSql(sql, ConnectionType.SqlServer, parsed, database);

            // All three tables come back in FROM order, even the one with no ticked column and no
            // join.
            Assert.Equal(new[] { _orders, _customers, notes }, parsed.Tables);
            Assert.Equal(new[] { "dbo.Orders.Total", "dbo.Notes.Text" }, result.Fields.Select(f => f.FieldName));
            // Put back on a designer with the same ticks, the fields give the same query.
            parsed.SelectedColumns.Add(_orders.Column("Total"));
            parsed.SelectedColumns.Add(notes.Column("Text"));
            Assert.Equal(sql, QueryBuilder.BuildQuery(parsed, result.Fields, false));
        }

        [Fact]
        public void JoinsTablesTheRootDoesNotReachAfterItsJoinsAndReadsThemBack()
        {
            // There are two unconnected pairs, Orders to Customers and Notes to Memos, and no
            // field records, so only the FROM clause matters here.
            var notes = SampleModel.Table("dbo", "Notes", "Id");
            var memos = SampleModel.Table("dbo", "Memos", "NoteId");
            var database = new DataBaseEntity { Name = "Trak", Tables = new List<TableEntity> { _customers, _orders, notes, memos } };
            var mgr = new DataSourcesManager();
            foreach (var table in new[] { _orders, _customers, notes, memos })
            {
                mgr.Tables.Add(table);
            }
            mgr.Relations.Add(new Relation(_orders.Column("CustomerId"), _customers.Column("Id")));
            mgr.Relations.Add(new Relation(notes.Column("Id"), memos.Column("NoteId")));
            var sql = QueryBuilder.BuildQuery(mgr, new BuilderFieldRecord[0], false);

            // In each ON clause the joined table's column is on the left: "dbo.Customers.Id =
            // dbo.Orders.CustomerId", even though the relation was built from Orders.CustomerId.
            // The second pair follows its root after a comma.
            Assert.EndsWith("\n FROM  dbo.Orders\n INNER JOIN dbo.Customers ON dbo.Customers.Id = dbo.Orders.CustomerId , dbo.Notes" +
                            "\n INNER JOIN dbo.Memos ON dbo.Memos.NoteId = dbo.Notes.Id ", sql);
            var parsed = new DataSourcesManager();
            QueryParser.ParseSql(sql, ConnectionType.SqlServer, parsed, database);
            // The parsed order puts the comma-listed roots first (Orders, Notes) and the joined
            // tables after them (Customers, Memos), unlike the FROM text order.
            Assert.Equal(new[] { _orders, notes, _customers, memos }, parsed.Tables);
            // The parsed relations are reversed from how they were built: the source is the joined
            // table's column and the destination is the earlier table's.
            Assert.Equal(new[] { "dbo.Customers.Id=dbo.Orders.CustomerId", "dbo.Memos.NoteId=dbo.Notes.Id" },
                parsed.Relations.Select(r => r.Source.Table.FullName + "." + r.Source.Name + "=" + r.Destination.Table.FullName + "." + r.Destination.Name));
        }

        [Fact]
        public void ReadsRestrictionQuotedNamesAndGroupOnlyFields()
        {
            var mgr = new DataSourcesManager();
            // The SQL mixes lowercase keywords, bracket and double-quote quoting, a bare alias, a
            // partly qualified Customers.Id, and an unqualified Region that appears only in GROUP
            // BY.
            var result = QueryParser.ParseSql(
                "select distinct [dbo].[Customers].\"Name\" n, count(Customers.Id) from dbo.Customers group by dbo.Customers.Name, Region",
                ConnectionType.SqlServer, mgr, _database);

            Assert.Equal(QueryRestrictionType.Distinct, result.RestrictionType);
            // The quoted name is normalised to dbo.Customers.Name, while COUNT's argument and
            // Region keep the qualification they had in the text.
            Assert.Equal(new object[] { "dbo.Customers.Name", "n", ClauseType.Where, null, true, true }, Describe(result.Fields[0]));
            Assert.Equal(new object[] { "Customers.Id", null, ClauseType.Count, null, true, false }, Describe(result.Fields[1]));
            // A column found only in GROUP BY becomes a field with Output false and group by true.
            Assert.Equal(new object[] { "Region", null, ClauseType.Where, null, false, true }, Describe(result.Fields[2]));
        }

        [Fact]
        public void RejectsBadSyntaxAndUnknownColumns()
        {
            Assert.Throws<ParserException>(() =>
                QueryParser.ParseSql("SELECT FROM dbo.Orders", ConnectionType.SqlServer, new DataSourcesManager(), _database));
            var unbound = Assert.Throws<ParserException>(() =>
                QueryParser.ParseSql("SELECT dbo.Orders.Missing FROM dbo.Orders", ConnectionType.SqlServer, new DataSourcesManager(), _database));
            // The message names the column as written in the SQL, with its qualification.
            Assert.Contains("'dbo.Orders.Missing' could not be bound", unbound.Message);
            // A HAVING on an aggregate is not a column compared with a value: refused with the parser's message.
            var having = Assert.Throws<ParserException>(() => QueryParser.ParseSql(
                "SELECT dbo.Orders.CustomerId FROM dbo.Orders GROUP BY dbo.Orders.CustomerId HAVING SUM(dbo.Orders.Total) > 5",
                ConnectionType.SqlServer, new DataSourcesManager(), _database));
            // The refusal names the aggregate's column, dbo.Orders.Total, not the grouped one.
            Assert.Contains("'dbo.Orders.Total' could not be read", having.Message);
            // Id is a column of both tables, so without its table it is ambiguous.
            Assert.Throws<ParserException>(() =>
                QueryParser.ParseSql("SELECT Id FROM dbo.Orders INNER JOIN dbo.Customers ON dbo.Customers.Id = dbo.Orders.CustomerId",
                    ConnectionType.SqlServer, new DataSourcesManager(), _database));
        }

        /// <summary>
        /// Packs a record into an array so that a single Assert.Equal checks all six values and
        /// shows any mismatch.
        /// </summary>
        private static object[] Describe(BuilderFieldRecord record)
        {
            return new object[] { record.FieldName, record.Alias, record.ClauseType, record.ClauseValue, record.Output, record.Output_GroupBy };
        }
    }
}
