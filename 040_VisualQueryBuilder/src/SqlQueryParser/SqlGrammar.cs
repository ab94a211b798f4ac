/*
 * Irony grammar of the SELECT statements the query builder writes and reads back, in the node
 * layout QueryParser walks (keywords are not case-sensitive):
 *  - the root's first child is the select statement, whose children are SELECT, ALL/DISTINCT,
 *    the column list, INTO, FROM, WHERE, GROUP BY, HAVING and ORDER BY, each present even when
 *    empty;
 *  - a column item holds its source (an aggregate, or a reference wrapping an Id, followed by
 *    "." and "*" for all of a table's columns) and, only when given, its alias; an aggregate holds its function, DISTINCT and its argument Id;
 *  - FROM holds the keyword and the list of tables, each table an Id followed by its joins, each
 *    join being kind, JOIN, table, ON, Id, =, Id;
 *  - GROUP BY holds GROUP, BY and the Id list;
 *  - a comparison in WHERE or HAVING is a binExpr of an Id, a binOp and a value token.
 * An Id is a dotted name whose parts are plain, [bracketed] or "quoted" identifiers.
 */
using Irony.Parsing;

namespace VisualQueryBuilder.SqlQueryParser
{
    public class SqlGrammar : Grammar
    {
        public SqlGrammar()
            : base(false)
        {
            var number = new NumberLiteral("number");
            var stringLiteral = new StringLiteral("string", "'", StringOptions.AllowsDoubledQuote | StringOptions.NoEscapes);
            var idSimple = TerminalFactory.CreateSqlExtIdentifier(this, "id_simple");
            var comma = ToTerm(",");
            var by = ToTerm("BY");

            var stmt = new NonTerminal("stmt");
            var selectStmt = new NonTerminal("selectStmt");
            var id = new NonTerminal("Id");
            var selRestrOpt = new NonTerminal("selRestrOpt");
            var selList = new NonTerminal("selList");
            var columnItemList = new NonTerminal("columnItemList");
            var columnItem = new NonTerminal("columnItem");
            var columnSource = new NonTerminal("columnSource");
            var columnRef = new NonTerminal("columnRef");
            var alias = new NonTerminal("alias");
            var aggregate = new NonTerminal("aggregate");
            var aggregateName = new NonTerminal("aggregateName");
            var distinctOpt = new NonTerminal("distinctOpt");
            var aggregateArg = new NonTerminal("aggregateArg");
            var intoClauseOpt = new NonTerminal("intoClauseOpt");
            var fromClauseOpt = new NonTerminal("fromClauseOpt");
            var tableList = new NonTerminal("tableList");
            var tableItem = new NonTerminal("tableItem");
            var joinChainOpt = new NonTerminal("joinChainOpt");
            var join = new NonTerminal("join");
            var joinKindOpt = new NonTerminal("joinKindOpt");
            var whereClauseOpt = new NonTerminal("whereClauseOpt");
            var groupClauseOpt = new NonTerminal("groupClauseOpt");
            var idList = new NonTerminal("idList");
            var havingClauseOpt = new NonTerminal("havingClauseOpt");
            var orderClauseOpt = new NonTerminal("orderClauseOpt");
            var orderList = new NonTerminal("orderList");
            var orderMember = new NonTerminal("orderMember");
            var orderDirOpt = new NonTerminal("orderDirOpt");
            var expression = new NonTerminal("expression");
            var term = new NonTerminal("term");
            var parExpr = new NonTerminal("parExpr");
            var binExpr = new NonTerminal("binExpr");
            var binOp = new NonTerminal("binOp");

            Root = stmt;
            stmt.Rule = selectStmt + (Empty | ";");
            id.Rule = MakePlusRule(id, ToTerm("."), idSimple);
            selectStmt.Rule = "SELECT" + selRestrOpt + selList + intoClauseOpt + fromClauseOpt + whereClauseOpt
                              + groupClauseOpt + havingClauseOpt + orderClauseOpt;
            selRestrOpt.Rule = Empty | "ALL" | "DISTINCT";
            selList.Rule = columnItemList | "*";
            columnItemList.Rule = MakePlusRule(columnItemList, comma, columnItem);
            columnItem.Rule = columnSource | columnSource + alias;
            columnSource.Rule = aggregate | columnRef;
            // table.* is what the builder writes for a table none of whose columns is ticked.
            columnRef.Rule = id | id + "." + "*";
            alias.Rule = idSimple | "AS" + idSimple;
            // The functions are named as ClauseType names them.
            aggregate.Rule = aggregateName + "(" + distinctOpt + aggregateArg + ")";
            aggregateName.Rule = ToTerm("Avg") | "Count" | "Max" | "Min" | "Sum" | "Median" | "Rank";
            distinctOpt.Rule = Empty | "DISTINCT";
            aggregateArg.Rule = id;
            intoClauseOpt.Rule = Empty | "INTO" + id;
            fromClauseOpt.Rule = Empty | "FROM" + tableList;
            tableList.Rule = MakePlusRule(tableList, comma, tableItem);
            tableItem.Rule = id + joinChainOpt;
            joinChainOpt.Rule = MakeStarRule(joinChainOpt, join);
            join.Rule = joinKindOpt + "JOIN" + id + "ON" + id + "=" + id;
            joinKindOpt.Rule = Empty | "INNER" | "LEFT" | "RIGHT" | "FULL";
            whereClauseOpt.Rule = Empty | "WHERE" + expression;
            groupClauseOpt.Rule = Empty | "GROUP" + by + idList;
            idList.Rule = MakePlusRule(idList, comma, id);
            havingClauseOpt.Rule = Empty | "HAVING" + expression;
            orderClauseOpt.Rule = Empty | "ORDER" + by + orderList;
            orderList.Rule = MakePlusRule(orderList, comma, orderMember);
            orderMember.Rule = id + orderDirOpt | aggregate + orderDirOpt;
            orderDirOpt.Rule = Empty | "ASC" | "DESC";
            expression.Rule = term | binExpr;
            term.Rule = id | stringLiteral | number | aggregate | parExpr;
            parExpr.Rule = "(" + expression + ")";
            binExpr.Rule = expression + binOp + expression;
            binOp.Rule = ToTerm("=") | ">" | "<" | ">=" | "<=" | "<>" | "!=" | "LIKE" | "AND" | "OR";

            RegisterOperators(10, "=", ">", "<", ">=", "<=", "<>", "!=", "LIKE");
            RegisterOperators(5, "AND");
            RegisterOperators(4, "OR");
            binOp.SetFlag(TermFlags.InheritPrecedence);
            MarkPunctuation(",", "(", ")", ";", "AS");
            MarkTransient(expression, term, parExpr);
        }
    }
}
