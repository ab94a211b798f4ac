/*
 * Checks the SQL text that QueryBuilder.BuildQuery makes from a DataSourcesManager's tables,
 * selected columns and relations, plus one BuilderFieldRecord per field setting. Records are
 * matched to columns by their schema.table.column name and decide the alias, aggregate, WHERE
 * value, GROUP BY, HAVING and ORDER BY. Relations decide the FROM and JOIN chain, and tables
 * outside every relation follow after a comma. The last test checks the names shown for clause and
 * order values.
 */
using System.ComponentModel;
using System.Linq;
using VisualQueryBuilder;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Managers;
using Xunit;

namespace Lorrania.Tests.VisualQueryBuilder
{
    public class QueryBuilderTests
    {
        [Fact]
        public void BuildsJoinedFilteredGroupedAndOrderedQuery()
        {
            var orders = SampleModel.Table("dbo", "Orders", "Id", "CustomerId", "Total", "Status");
            var customers = SampleModel.Table("dbo", "Customers", "Id", "Name");
            var notes = SampleModel.Table("dbo", "Notes", "Text");
            var mgr = new DataSourcesManager();
            mgr.Tables.Add(orders);
            mgr.Tables.Add(customers);
            mgr.Tables.Add(notes);
            // Notes has no selected column, so the query selects all of its columns as
            // dbo.Notes.*.
            mgr.SelectedColumns.Add(customers.Column("Name"));
            mgr.SelectedColumns.Add(orders.Column("Total"));
            mgr.Relations.Add(new Relation(orders.Column("CustomerId"), customers.Column("Id")) { JoinType = JoinType.Left });
            // A record need not be output to filter, since the Status record only adds a WHERE. A
            // Having record whose value starts with an operator is written after the column as is.
            var records = new[]
            {
                new BuilderFieldRecord { FieldName = "dbo.Customers.Name", Output = true, Alias = "Customer", Output_GroupBy = true, OrderByEnumeration = OrderByEnumeration.ASC },
                new BuilderFieldRecord { FieldName = "dbo.Orders.Total", Output = true, ClauseType = ClauseType.Sum, OrderByEnumeration = OrderByEnumeration.DESC },
                new BuilderFieldRecord { FieldName = "dbo.Orders.Status", ClauseValue = "open" },
                new BuilderFieldRecord { FieldName = "dbo.Orders.Total", ClauseType = ClauseType.Having, ClauseValue = "> 100" }
            };

            // The ON clause puts the joined table's column first, and ORDER BY follows record
            // order, using SUM for the aggregated column.
            Assert.Equal(" SELECT\n  dbo.Customers.Name AS \"Customer\",\n  SUM(dbo.Orders.Total),\n  dbo.Notes.*" +
                         "\n FROM  dbo.Orders\n LEFT JOIN dbo.Customers ON dbo.Customers.Id = dbo.Orders.CustomerId , dbo.Notes" +
                         "\n WHERE dbo.Orders.Status = 'open'\n GROUP BY dbo.Customers.Name\n HAVING dbo.Orders.Total > 100" +
                         "\n ORDER BY dbo.Customers.Name ASC, SUM(dbo.Orders.Total) DESC",
                QueryBuilder.BuildQuery(mgr, records, true));
            // A manager with no tables gives an empty query even when records are given.
            Assert.Equal("", QueryBuilder.BuildQuery(new DataSourcesManager(), records, false));
        }

        /// <summary>
        /// Numbers and operator-led conditions go in as written, other text is quoted with inner
        /// single quotes doubled, and an already quoted value is kept; a "\b" value yields no WHERE
        /// at all.
        /// </summary>
        [Theory]
        [InlineData("42", "\n WHERE T.x = 42")]
        [InlineData("'42'", "\n WHERE T.x = '42'")]
        [InlineData("abc", "\n WHERE T.x = 'abc'")]
        [InlineData(">= 10", "\n WHERE T.x >= 10")]
        [InlineData("like 'a%'", "\n WHERE T.x like 'a%'")]
        [InlineData("5", "\n WHERE T.x = 5")]
        [InlineData("q", "\n WHERE T.x = 'q'")]
        [InlineData("O'Brien", "\n WHERE T.x = 'O''Brien'")]
        [InlineData("'O''Brien'", "\n WHERE T.x = 'O''Brien'")]
        [InlineData("'", "\n WHERE T.x = ''")]
        [InlineData("\b", "")]
        public void QuotesWhereValuesThatAreNeitherNumbersNorConditions(string value, string where)
        {
            var table = SampleModel.Table("", "T", "x");
            var mgr = new DataSourcesManager();
            mgr.Tables.Add(table);
            mgr.SelectedColumns.Add(table.Column("x"));
            var record = new BuilderFieldRecord { FieldName = "T.x", Output = true, ClauseValue = value };

            Assert.Equal(" SELECT\n  T.x\n FROM  T" + where, QueryBuilder.BuildQuery(mgr, new[] { record }, false));
        }

        [Fact]
        public void LeavesHavingOutWithoutGroupBy()
        {
            var table = SampleModel.Table("", "T", "x");
            var mgr = new DataSourcesManager();
            mgr.Tables.Add(table);
            mgr.SelectedColumns.Add(table.Column("x"));
            var record = new BuilderFieldRecord { FieldName = "T.x", Output = true, ClauseType = ClauseType.Having, ClauseValue = "> 1" };

            // The Having record is dropped because no record groups, and it adds no WHERE either.
            Assert.Equal(" SELECT\n  T.x\n FROM  T", QueryBuilder.BuildQuery(mgr, new[] { record }, false));
        }

        [Fact]
        public void WalksJoinsBothWaysOnceEachFromTheFirstRelation()
        {
            var a = SampleModel.Table("", "A", "id", "id2");
            var b = SampleModel.Table("", "B", "id", "aid");
            var c = SampleModel.Table("", "C", "bid", "aid");
            var d = SampleModel.Table("", "D", "id");
            var mgr = new DataSourcesManager();
            // Tables are added in reverse order, so the FROM order below comes from the relations,
            // not from the table list.
            foreach (var table in new[] { d, c, b, a })
            {
                mgr.Tables.Add(table);
            }
            mgr.Relations.Add(new Relation(a.Column("id"), b.Column("aid")));
            mgr.Relations.Add(new Relation(c.Column("bid"), b.Column("id")) { JoinType = JoinType.Right });
            mgr.Relations.Add(new Relation(a.Column("id2"), c.Column("aid")) { JoinType = JoinType.Full });

            // FROM starts at the first relation's left table A, joined to B with the default INNER
            // join. The second relation is walked from B, already joined, to C with its right
            // join. The third links A and C, which are both present, so it adds nothing. D has no
            // relation and follows the comma.
            var sql = QueryBuilder.BuildQuery(mgr, new BuilderFieldRecord[0], false);

            Assert.EndsWith("\n FROM  A\n INNER JOIN B ON B.aid = A.id \n RIGHT JOIN C ON C.bid = B.id , D", sql);
        }

        [Fact]
        public void ShowsClauseAndOrderNamesWithNoneAsWhere()
        {
            var clauses = TypeDescriptor.GetConverter(typeof(ClauseType));
            // The converter shows display names, and None reads as "Where (default)".
            Assert.Equal("Where (default)", clauses.ConvertToString(ClauseType.None));
            Assert.Equal("Distinct Sum", clauses.ConvertToString(ClauseType.DistinctSum));
            Assert.Equal("Descending", TypeDescriptor.GetConverter(typeof(OrderByEnumeration)).ConvertToString(OrderByEnumeration.DESC));
            // A record with no clause type uses the bare field name as its expression.
            Assert.Equal("dbo.Orders.Total", new BuilderFieldRecord { FieldName = "dbo.Orders.Total", ClauseType = ClauseType.None }.FieldExpression);
        }
    }
}
