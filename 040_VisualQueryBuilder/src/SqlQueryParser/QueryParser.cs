/*
 * Turns the text of a SQL SELECT into the query builder's model. A parser built from SqlGrammar
 * yields a tree, and each clause is read from a fixed child position. FROM is read first: it adds
 * tables and join relations to the DataSourcesManager, and select columns are later bound only
 * against those tables. The select list becomes field records, GROUP BY marks or adds fields, and
 * WHERE and then HAVING comparisons set the clause value of matching fields. Any failure is raised
 * as a ParserException.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.Entities;
using Irony.Parsing;

namespace VisualQueryBuilder.SqlQueryParser
{
    public static class QueryParser
    {

        /// <summary>
        /// Grammar, language data and parser are built once, when the type is first used, and every
        /// call reuses this one parser.
        /// </summary>
        static SqlGrammar _grammar = new SqlGrammar();
        static LanguageData _language = new LanguageData(_grammar);
		static Parser _parser = new Parser(_language);
		
        /// <summary>
        /// Fills mgr's tables, relations and columns as a side effect and returns the restriction,
        /// fields and GROUP BY flag; type is not read here.
        /// </summary>
        public static ParserResult ParseSql(string queryText, ConnectionType type, DataSourcesManager mgr, DataBaseEntity database)
        {
            _parser.Parse(queryText, "<source>");

            // The parser keeps its last tree in Context, so the tree is read right after Parse.
            var tree = _parser.Context.CurrentParseTree;

            if (tree.Status != ParseTreeStatus.Parsed)
            {
                // Only the first parser message is passed on, even when the parser reports
                // several.
                throw new ParserException(tree.ParserMessages[0].Message);
            }
            //lets get our select, restrictions, fields
            ParseTreeNode selectNode = tree.Root.ChildNodes[0];
            // These fixed indexes depend on the child order SqlGrammar gives a select statement;
            // index 3 is not read.
            ParseTreeNode restrictionNode = selectNode.ChildNodes[1];
            ParseTreeNode fieldListNode = selectNode.ChildNodes[2].ChildNodes[0];
            ParseTreeNode fromNode = selectNode.ChildNodes[4];
            ParseTreeNode whereNode = selectNode.ChildNodes[5];
            ParseTreeNode groupByNode = selectNode.ChildNodes[6];
            ParseTreeNode havingNode = selectNode.ChildNodes[7];
            ParseTreeNode orderByNode = selectNode.ChildNodes[8];

            // Must run before ParseSelectColumns, which binds each column only against the tables
            // this adds to mgr.Tables.
            ParseFromClause(fromNode, mgr, database);

            ParserResult result=new ParserResult();
            result.RestrictionType = ParseRestriction(restrictionNode);
            result.Fields = ParseSelectColumns(fieldListNode, mgr, database);
            // Runs before the WHERE and HAVING passes, so a column that appears only in GROUP BY,
            // and is added as a hidden field, can still take a clause value.
            result.GroupRecords = ParseGroupByClause(groupByNode, result.Fields);

            ParseWhereClause(whereNode, result.Fields);
            // HAVING runs second, so when both clauses compare the same field, the HAVING value
            // replaces the WHERE value.
            ParseWhereClause(havingNode, result.Fields);

            return result;
        }

        /// <summary>
        /// Gives a field a clause value only when a comparison names it, either by name parts or by
        /// alias. Comparisons on columns that have no field are dropped. If several fields match,
        /// only the first one changes.
        /// </summary>
        private static void ParseWhereClause(ParseTreeNode node, IEnumerable<BuilderFieldRecord> fields)
        {
            var binExpressions = FindBinExpressions(node);
            foreach (var expr in binExpressions)
            {
                var outputFields = fields.Where(f => FieldRecordEqual(f, expr.Field) || f.Alias == expr.Field);

                if (outputFields.Count() > 0)
                {

                    var field = outputFields.First();

                    field.ClauseValue = expr.ClauseValue;
                }
            }
        }

        /// <summary>
        /// Holds one comparison read from a condition: the dotted column name and the operator text
        /// followed by the value text. Equality uses both members, so Union in FindBinExpressions
        /// keeps just one of two identical comparisons.
        /// </summary>
        private struct BinExpr
        {
            public string Field;
            public string ClauseValue;

            public static bool operator ==(BinExpr be1, BinExpr be2)
            {
                return be1.ClauseValue == be2.ClauseValue && be1.Field == be2.Field;
            }

            public static bool operator !=(BinExpr be1, BinExpr be2)
            {
                return !(be1 == be2);
            }

            public override bool Equals(object obj)
            {
                if (obj.GetType() == typeof(BinExpr))
                {
                    return (BinExpr)obj == this;
                }
                return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
        /// <summary>
        /// Walks the tree depth first. A node with a direct Id child is taken as one comparison,
        /// and its subtree is not searched further. Any other node unions the results of its
        /// children, so an empty node yields an empty sequence.
        /// </summary>
        private static IEnumerable<BinExpr> FindBinExpressions(ParseTreeNode node)
        {

            var idNodes = from n in node.ChildNodes where n.Term.Name == "Id" select n;

            if (idNodes.Count() > 0)
            {
                var binOpNodes = from n in node.ChildNodes where n.Term.Name == "binOp" select n;

                // The value is whatever child is neither the column nor the operator, so for
                // "t.Price > 10" it is the node for 10.
                IEnumerable<ParseTreeNode> valueNodes = node.ChildNodes.Except(idNodes).Except(binOpNodes);

                // A column with no operator or no value beside it, such as a bare column under
                // AND, is rejected and not skipped.
                if (binOpNodes.Count() == 0 || valueNodes.Count() == 0)
                {
                    throw new ParserException(String.Format("The condition on '{0}' could not be read: only a column compared with a value is read back.",
                        String.Join(".", idNodes.First().ChildNodes.Select(n => n.Token.ValueString).ToArray())));
                }

                // For "t.Price > 10", Field is "t.Price" and ClauseValue is the operator term's
                // name, a space and "10".
                return new[]{ new BinExpr
                {
                    Field=String.Join(".", idNodes.First().ChildNodes.Select(n=>n.Token.ValueString).ToArray()),
                    ClauseValue=binOpNodes.First().ChildNodes[0].Term.Name + " " +  valueNodes.First().Token.Text
                }};
            }
            else
            {
                IEnumerable<BinExpr> exprs = new BinExpr[0];
                foreach (var child in node.ChildNodes)
                {
                    exprs = exprs.Union(FindBinExpressions(child));
                }
                return exprs;
            }
        }

        /// <summary>
        /// Returns false when there is no GROUP BY, which leaves fewer than three children;
        /// otherwise it returns true after every listed column has been marked.
        /// </summary>
        private static bool ParseGroupByClause(ParseTreeNode node, ICollection<BuilderFieldRecord> fields)
        {

            if (node.ChildNodes.Count < 3)
                return false;

            foreach (var groupfield in node.ChildNodes[2].ChildNodes)
            {
                string gfname=String.Join(".",groupfield.ChildNodes.Select(n=>n.Token.ValueString).ToArray());
                BuilderFieldRecord gfield;

                // Matching goes by name parts from the right, so "Price" in GROUP BY finds a
                // selected "Orders.Price".
                var qfields = from f in fields where FieldRecordEqual(f,gfname) select f;

                if (qfields.Count() > 0)
                {
                    gfield = qfields.First();
                }
                else
                {
                    // A grouped column that is not in the select list is added as a hidden field.
                    // fields is the result's own collection, so the caller sees it too.
                    gfield = new BuilderFieldRecord() { FieldName = gfname, Output = false };

                    fields.Add(gfield);
                }
                gfield.Output_GroupBy = true;
            }

            return true;
        }

        /// <summary>
        /// Compares dotted names part by part from the right and ignores case, stopping when either
        /// name runs out. So "Price" matches "dbo.Orders.Price", while "a.Price" does not match
        /// "b.Price".
        /// </summary>
        private static bool FieldRecordEqual(BuilderFieldRecord rec, string str)
        {
            var recparts = str.Split('.').Reverse();
            var otherparts = rec.FieldName.Split('.').Reverse();
            while (recparts.Count() > 0 && otherparts.Count() > 0)
            {
                if (recparts.First().ToUpper() != otherparts.First().ToUpper())
                {
                    return false;
                }
                recparts = recparts.Skip(1);
                otherparts = otherparts.Skip(1);
            }

            return true;
        }

        /// <summary>
        /// No restriction node yields All. Otherwise the first child's term name is matched to a
        /// QueryRestrictionType member name, ignoring case.
        /// </summary>
        private static QueryRestrictionType ParseRestriction(ParseTreeNode node)
        {
            QueryRestrictionType type = QueryRestrictionType.All;
            if (node.ChildNodes.Count > 0)
            {
                string sst = node.ChildNodes[0].Term.Name;
                try
                {
                    type = (QueryRestrictionType)Enum.Parse(typeof(QueryRestrictionType), sst, true);
                }
                catch (Exception)
                {
                    throw new ParserException(String.Format("Unknown restriction '{0}'", sst));
                }
            }

            return type;
        }

        /// <summary>
        /// Builds one visible field per select column, except table.* items, and binds each to
        /// exactly one table already in mgr.Tables. The bound column is added to mgr.Columns.
        /// </summary>
        private static ObservableCollection<BuilderFieldRecord> ParseSelectColumns(ParseTreeNode node, DataSourcesManager mgr, DataBaseEntity database)
        {
            var fields = new ObservableCollection<BuilderFieldRecord>();

            BuilderFieldRecord outputField;
            foreach (var child in node.ChildNodes)
            {
                // The column expression sits two levels below the select item; an alias, if there
                // is one, is the item's second child.
                var columnFields = child.ChildNodes[0].ChildNodes[0];
                // table.*: the table, read from FROM, has no ticked column.
                if (columnFields.ChildNodes.Count > 1 && columnFields.ChildNodes.Last().Term.Name == "*")
                {
                    continue;
                }
                outputField = new BuilderFieldRecord();
                outputField.Output = true;

                if (child.ChildNodes.Count > 1)
                {
                    outputField.Alias = child.ChildNodes[1].ChildNodes[0].Token.ValueString;
                }

                if (columnFields.Term.Name == "aggregate")
                {
                    string cltype = columnFields.ChildNodes[0].ChildNodes[0].Term.Name;
                    try
                    {
                        // With DISTINCT in the argument list, COUNT(DISTINCT x) looks for the
                        // member "Distinct" followed by the function term's name. Enum.Parse here
                        // is case-sensitive.
                        if (columnFields.ChildNodes[1].ChildNodes.Count > 0 && columnFields.ChildNodes[1].ChildNodes[0].Term.Name == "DISTINCT")
                        {
                            cltype = "Distinct" + cltype;
                        }
                        outputField.ClauseType = (ClauseType)Enum.Parse(typeof(ClauseType), cltype);
                    }
                    catch
                    {
                        throw new ParserException("Unknown aggregate function " + cltype);
                    }
                    outputField.FieldName = String.Join(".", columnFields.ChildNodes[2].ChildNodes[0].ChildNodes.Select(n => n.Token.ValueString).ToArray());
                }

                // A plain column reference takes its dotted name as FieldName.
                if (columnFields.ChildNodes[0].Term.Name == "Id")
                {
                    outputField.FieldName = String.Join(".", columnFields.ChildNodes[0].ChildNodes.Select(n => n.Token.ValueString).ToArray());
                }

                // The field is added before binding, but a binding failure below throws and
                // discards the whole result.
                fields.Add(outputField);

                var parts = outputField.FieldName.Split('.');
                var colName = parts.Last();

                IEnumerable<TableEntity> columns = new TableEntity[0];

                // One part searches every table; two parts need an exact table Name; three parts
                // accept the bare table name or "schema.table". Column names are compared
                // case-sensitively. More parts leave the sequence empty, and the column then fails
                // to bind.
                switch (parts.Length)
                {
                    case 1:
                        columns = mgr.Tables.Where(t => t.Columns.Count(c => c.Name == colName) > 0);
                        break;
                    case 2:
                        columns = mgr.Tables.Where(t => t.Name == parts[0] && (t.Columns.Count(c => c.Name == colName) > 0));
                        break;
                    case 3:
                        columns = mgr.Tables.Where(t => (t.Name == parts[1] || t.Name == parts[0] + "." + parts[1]) && (t.Columns.Count(c => c.Name == colName) > 0));
                        break;
                }

                ColumnEntity tableColumn = null;
                // Zero matches and more than one match both throw. A column name found in two FROM
                // tables must therefore be qualified.
                if (columns.Count() == 1)
                {
                    tableColumn = GetTableColumn(colName, columns.First());
                }
                else
                {
                    throw new ParserException(String.Format("The multi-part identifier '{0}' could not be bound.", outputField.FieldName));

                }

                if (tableColumn != null)
                {
                    mgr.Columns.Add(tableColumn);
                }
            }

            return fields;
        }

        /// <summary>
        /// Adds FROM tables to mgr.Tables in the order they appear, then adds one Relation per
        /// join. Tables not found in database are skipped without an error.
        /// </summary>
        private static void ParseFromClause(ParseTreeNode node, DataSourcesManager mgr, DataBaseEntity database)
        {
            // The builder writes each table that no join reaches after the joins before it, separated
            // by a comma and followed by its own joins.
            foreach (var fromElements in node.ChildNodes[1].ChildNodes)
            {
                var table = GetTable(fromElements.ChildNodes[0].ChildNodes, database);
                if (table != null && !mgr.Tables.Contains(table))
                {
                    mgr.Tables.Add(table);
                }
            }

            // Each FROM element's second child holds its joins; they are flattened across all
            // elements.
            foreach (var join in node.ChildNodes[1].ChildNodes.SelectMany(t => t.ChildNodes[1].ChildNodes))
            {
                // Children 4 and 6 are the two sides of the ON condition, read as table parts
                // followed by a column.
                var parentIdParts = join.ChildNodes[4].ChildNodes;

                // All parts except the last name the table; the last part is the column.
                var parentTable = GetTable(parentIdParts.Take(parentIdParts.Count - 1), database);

                var childIdParts = join.ChildNodes[6].ChildNodes;

                var childTable = GetTable(childIdParts.Take(childIdParts.Count - 1), database);

                var parentTableColumn = GetTableColumn(parentIdParts.Last().Token.ValueString, parentTable);
                var childTableColumn = GetTableColumn(childIdParts.Last().Token.ValueString, childTable);

                var relation = new Relation(parentTableColumn, childTableColumn);

                if (parentTable != null && !mgr.Tables.Contains(parentTable))
                {
                    mgr.Tables.Add(parentTable);
                }
                if (childTable != null && !mgr.Tables.Contains(childTable))
                {
                    mgr.Tables.Add(childTable);
                }
                mgr.Relations.Add(relation);
            }
        }

        /// <summary>
        /// The last part is the table name and the part before it, if there is one, is the schema.
        /// Parts further left are ignored.
        /// </summary>
        private static TableEntity GetTable(IEnumerable<ParseTreeNode> fromNodes, DataBaseEntity database)
        {
            var idChild = fromNodes.Last().Token.ValueString;
            var schemaChild = fromNodes.Count() > 1 ? fromNodes.Reverse().Skip(1).First().Token.ValueString : "";

            return GetTable(idChild, schemaChild, database);
        }

        private static TableEntity GetTable(string table, string schema, DataBaseEntity database)
        {
            // Matches either the bare name or "schema.table", case-sensitively, and returns the
            // first match or null.
            var tables = database.Tables.Where(t => t.Name == table || t.Name == (schema + "." + table));

            if (tables.Count() > 0)
            {
                return tables.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the column name; returns the first match, or null when
        /// none is found.
        /// </summary>
        private static ColumnEntity GetTableColumn(string column, TableEntity tbl)
        {
            var tablecol = from c in tbl.Columns where c.Name == column select c;
            if (tablecol.Count() > 0)
            {
                return tablecol.First();
            }
            return null;
        }
    }
}
