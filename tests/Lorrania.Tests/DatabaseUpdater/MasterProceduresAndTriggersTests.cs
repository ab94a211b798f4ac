/*
 * Reads the procedure and trigger scripts from the source tree, cuts them as the updater does, and
 * requires each piece to parse to exactly one CREATE PROCEDURE or CREATE TRIGGER. One test matches
 * the created procedures to the data context's usp_ functions by name and parameter list. The
 * other walks every statement inside those procedures and triggers and checks tables, columns,
 * aliases and called procedures against the mapped tables and the created procedures. All yields
 * the parsed statements and the skipped text, Units flattens control flow, Collector gathers the
 * nodes of one statement, and Check resolves them, adding each failure to a shared list.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorrania.BusinessObjects;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Lorrania.Tests.DatabaseUpdater
{
    /// <summary>
    /// CreateMasterSP.sql and CreateMasterTablesTriggers.sql, cut into batches the way DatabaseUpdater
    /// cuts them, parsed as T-SQL and held against 011's LINQ to SQL mapping.
    /// </summary>
    public class MasterProceduresAndTriggersTests
    {
        /// <summary>
        /// BaseDirectory ends in a separator, and GetDirectoryName of such a path returns the same
        /// folder, so the separator is trimmed to make each step go up a level.
        /// </summary>
        static string Script(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Lorrania.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            // Unlike DatabaseScriptsTests, this reads the scripts from
            // 003_CompareDatabases/Scripts in the source tree, not from the output directory.
            return File.ReadAllText(Path.Combine(dir, "003_CompareDatabases", "Scripts", name));
        }

        // DatabaseUpdater's steps 2 and 3: the batches it sends, and the pieces it sends nothing for.
        static List<string> Batches(string file, string split, bool procedures, List<string> skipped)
        {
            // Line ends become CRLF whatever the checkout uses: every \n turns into \r\n, and the
            // \r\r\n this makes from existing CRLFs collapses back, so the GO replacements match.
            string text = Script(file).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
            // GO lines are removed only for procedures; trigger pieces keep theirs, which Parse
            // accepts because it counts statements across all batches.
            if (procedures)
                text = text.Replace("\r\nGO", "\r\n").Replace("GO\r\n", "\r\n");
            var batches = new List<string>();
            foreach (string s in text.Split(new[] { split }, StringSplitOptions.None))
            {
                // A procedure piece is sent when it has at least 10 characters and contains BEGIN;
                // a trigger piece is sent when it has at least 10 characters and contains "ON ".
                // Every other piece, including the text before the first keyword, goes to skipped.
                bool runs = procedures ? s.Length >= 10 && s.IndexOf("BEGIN") >= 0 : s.Length >= 10;
                bool prefixed = procedures ? runs : runs && s.IndexOf("ON ") >= 0;
                // Splitting removed the keyword, so it is put back in front of the piece.
                if (prefixed) batches.Add(split + s);
                else skipped.Add(s);
            }
            return batches;
        }

        static TSqlStatement Parse(string batch)
        {
            IList<ParseError> errors;
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(batch), out errors);
            Assert.True(errors.Count == 0, string.Join("\n", errors.Select(e => e.Line + ": " + e.Message)) + "\n" + batch);
            // GO inside a piece only splits batches; the statements of all batches are gathered
            // before the single-statement check.
            var statements = script.Batches.SelectMany(b => b.Statements).ToList();
            Assert.Single(statements);
            return statements[0];
        }

        static List<TSqlStatement> All(out List<string> skipped)
        {
            skipped = new List<string>();
            // Both scripts share one skipped list, and all procedures come before all triggers.
            var procedures = Batches("CreateMasterSP.sql", "CREATE PROCEDURE", true, skipped).Select(Parse).ToList();
            Assert.All(procedures, p => Assert.IsType<CreateProcedureStatement>(p));
            var triggers = Batches("CreateMasterTablesTriggers.sql", "CREATE TRIGGER", false, skipped).Select(Parse).ToList();
            Assert.All(triggers, t => Assert.IsType<CreateTriggerStatement>(t));
            return procedures.Concat(triggers).ToList();
        }

        [Fact]
        public void EveryProcedureTheDataContextDeclaresIsCreatedWithItsParameters()
        {
            List<string> skipped;
            // ToDictionary throws on a repeated name, so a procedure created twice fails the test;
            // names compare without case.
            var created = All(out skipped).OfType<CreateProcedureStatement>()
                .ToDictionary(p => p.ProcedureReference.Name.BaseIdentifier.Value, StringComparer.OrdinalIgnoreCase);
            // what the updater leaves out must hold no statement
            Assert.All(skipped, s => Assert.Empty(((TSqlScript)new TSql160Parser(true).Parse(new StringReader(s), out _)).Batches));

            var functions = typeof(LorraniaDataContext).GetMethods()
                .Select(m => new { Method = m, Function = m.GetCustomAttribute<FunctionAttribute>() })
                .Where(f => f.Function != null && f.Function.Name.StartsWith("dbo.usp_")).ToList(); // GetDate is SQL Server's own
            // Exactly 30 such functions; when the count differs, the message lists the methods
            // found.
            Assert.True(functions.Count == 30, string.Join(", ", functions.Select(f => f.Method.Name)));
            foreach (var f in functions)
            {
                string name = f.Function.Name.Replace("dbo.", "");
                Assert.True(created.ContainsKey(name), name + " is not created");
                // Expected parameters pair the ParameterAttribute name with its DbType cut at any
                // length, so NVarChar(50) gives NVarChar. Actual ones pair the variable name
                // without @ with the SqlDataTypeOption name. Both lists are compared in order,
                // ignoring case.
                var expected = f.Method.GetParameters().Select(p => p.GetCustomAttribute<ParameterAttribute>())
                    .Select(a => a.Name + ":" + a.DbType.Split('(')[0]).ToList();
                var actual = created[name].Parameters
                    .Select(p => p.VariableName.Value.TrimStart('@') + ":" + ((SqlDataTypeReference)p.DataType).SqlDataTypeOption).ToList();
                Assert.Equal(expected.Select(e => e.ToLowerInvariant()), actual.Select(a => a.ToLowerInvariant()));
            }
            // 020 runs these by name through ExecuteCommand
            foreach (string name in new[] { "usp_ReleaseWorkOrder", "usp_UnreleaseWorkOrder", "usp_CalculateWorkOrder",
                                            "usp_DeleteChildQuoteAssembly", "usp_UpdateRequestForQuoteSurcharge" })
                Assert.True(created.ContainsKey(name), name);
        }

        [Fact]
        public void TheScriptsUseOnlyMappedTablesAndColumnsAndCreatedProcedures()
        {
            // Maps a table name, with dbo. removed, to its mapped column names. Types that map the
            // same table are grouped, and their ColumnAttribute properties merged under the
            // attribute's Name or else the property name.
            var mapping = typeof(LorraniaDataContext).Assembly.GetTypes()
                .Select(t => new { Type = t, Table = t.GetCustomAttribute<TableAttribute>() })
                .Where(t => t.Table != null)
                .GroupBy(t => t.Table.Name.Replace("dbo.", ""), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => new HashSet<string>(g.SelectMany(t => t.Type.GetProperties())
                    .Select(p => new { p.Name, Column = p.GetCustomAttribute<ColumnAttribute>() })
                    .Where(p => p.Column != null).Select(p => p.Column.Name ?? p.Name), StringComparer.OrdinalIgnoreCase),
                    StringComparer.OrdinalIgnoreCase);

            List<string> skipped;
            var statements = All(out skipped);
            var procedures = new HashSet<string>(statements.OfType<CreateProcedureStatement>()
                .Select(p => p.ProcedureReference.Name.BaseIdentifier.Value), StringComparer.OrdinalIgnoreCase);
            var faults = new List<string>();
            foreach (TSqlStatement statement in statements)
            {
                var trigger = statement as CreateTriggerStatement;
                // Inside a trigger, inserted and deleted stand for the table the trigger is on.
                string pseudo = trigger == null ? null : trigger.TriggerObject.Name.BaseIdentifier.Value;
                var body = trigger != null ? trigger.StatementList.Statements : ((CreateProcedureStatement)statement).StatementList.Statements;
                // Each flattened statement is checked on its own, with only its own aliases in
                // scope.
                foreach (TSqlStatement unit in Units(body))
                    Check(unit, mapping, pseudo, procedures, faults);
            }
            // Faults from all statements are gathered first, so one run reports every one.
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        /// <summary>
        /// Yields the leaf statements under BEGIN...END, WHILE and IF, recursing in order. The IF
        /// and WHILE conditions themselves are not yielded, so only the statements under them get
        /// checked.
        /// </summary>
        static IEnumerable<TSqlStatement> Units(IEnumerable<TSqlStatement> statements)
        {
            foreach (TSqlStatement s in statements)
            {
                if (s is BeginEndBlockStatement block)
                    foreach (var u in Units(block.StatementList.Statements)) yield return u;
                else if (s is WhileStatement loop)
                    foreach (var u in Units(new[] { loop.Statement })) yield return u;
                else if (s is IfStatement branch)
                    foreach (var u in Units(new[] { branch.ThenStatement, branch.ElseStatement }.Where(x => x != null))) yield return u;
                else yield return s;
            }
        }

        static void Check(TSqlStatement unit, Dictionary<string, HashSet<string>> mapping, string pseudo,
                          HashSet<string> procedures, List<string> faults)
        {
            // Collector's Visit overrides do not stop the visitor from descending, so the tables
            // and columns of subqueries land in the same lists and the whole statement forms one
            // scope.
            var nodes = new Collector();
            unit.Accept(nodes);
            // alias or name -> the tables it may stand for (null: a derived table, CTE or table variable)
            var sources = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            Action<string, string> add = (alias, table) =>
            {
                if (!sources.ContainsKey(alias)) sources[alias] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                sources[alias].Add(table);
            };
            var ctes = new HashSet<string>(nodes.Ctes, StringComparer.OrdinalIgnoreCase);
            var aliases = new HashSet<string>(nodes.Tables.Where(t => t.Alias != null).Select(t => t.Alias.Value), StringComparer.OrdinalIgnoreCase);
            // A bare name that equals an alias is the target of UPDATE g or DELETE g. It is
            // skipped so that it is not looked up as a table named g; its table is reached through
            // the alias.
            foreach (NamedTableReference t in nodes.Tables)
            {
                string name = t.SchemaObject.BaseIdentifier.Value;
                if (t.Alias == null && t.SchemaObject.SchemaIdentifier == null && aliases.Contains(name)) continue; // UPDATE g / DELETE g
                if (ctes.Contains(name)) { add(t.Alias?.Value ?? name, null); continue; }
                if (pseudo != null && (name.Equals("inserted", StringComparison.OrdinalIgnoreCase) || name.Equals("deleted", StringComparison.OrdinalIgnoreCase)))
                    name = pseudo;
                // A table missing from the mapping is not added to sources, so columns qualified
                // by it are reported as unknown aliases.
                if (!mapping.ContainsKey(name)) { faults.Add("table " + name); continue; }
                add(t.Alias?.Value ?? name, name);
            }
            foreach (string alias in nodes.Derived) add(alias, null);

            // A null table, from a CTE, derived table or table variable, accepts any column.
            Func<string, string, bool> has = (table, column) => table == null || mapping[table].Contains(column);
            var tables = sources.Values.SelectMany(v => v).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var done = new HashSet<ColumnReferenceExpression>();
            // INSERT columns are checked against the INSERT target and marked done, so the general
            // pass below skips them.
            foreach (var insert in nodes.Inserts)
            {
                string target = Resolve(insert.Target, sources);
                foreach (var c in insert.Columns)
                {
                    done.Add(c);
                    string column = c.MultiPartIdentifier.Identifiers.Last().Value;
                    if (target != null && !has(target, column)) faults.Add(target + "." + column);
                }
            }
            foreach (var update in nodes.Updates)
            {
                string target = Resolve(update.Target, sources);
                // Only single-part SET columns are checked against the UPDATE target.
                foreach (var set in update.SetClauses.OfType<AssignmentSetClause>().Where(s => s.Column != null && s.Column.MultiPartIdentifier.Count == 1))
                {
                    done.Add(set.Column);
                    string column = set.Column.MultiPartIdentifier.Identifiers[0].Value;
                    if (target != null && !has(target, column)) faults.Add(target + "." + column);
                }
            }
            foreach (var c in nodes.Columns.Where(c => !done.Contains(c) && c.MultiPartIdentifier != null))
            {
                var parts = c.MultiPartIdentifier.Identifiers;
                string column = parts.Last().Value;
                // With a qualifier, the next-to-last part names the source: o.Qty looks up o and
                // dbo.Part.Qty looks up Part. The column must belong to at least one table behind
                // that source.
                if (parts.Count >= 2)
                {
                    string alias = parts[parts.Count - 2].Value;
                    if (!sources.ContainsKey(alias)) faults.Add("alias " + alias + "." + column);
                    else if (!sources[alias].Any(t => has(t, column))) faults.Add(string.Join("/", sources[alias]) + "." + column);
                }
                else if (tables.Count == 1 && nodes.Derived.Count == 0 && !has(tables[0], column))
                    faults.Add(tables[0] + "." + column);
            }
            // Each EXEC must call a procedure that CreateMasterSP.sql creates.
            foreach (var exec in nodes.Executes)
            {
                string name = exec.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
                if (!procedures.Contains(name)) faults.Add("procedure " + name);
            }
        }

        /// <summary>
        /// Looks the target's name up in sources and returns the first non-null table behind it. It
        /// returns null when the target is not a named table, is not in sources, or stands only for
        /// CTEs or derived tables; a null target leaves its columns unchecked.
        /// </summary>
        static string Resolve(TableReference target, Dictionary<string, HashSet<string>> sources)
        {
            var named = target as NamedTableReference;
            if (named == null) return null;
            HashSet<string> tables;
            return sources.TryGetValue(named.SchemaObject.BaseIdentifier.Value, out tables) ? tables.FirstOrDefault(t => t != null) : null;
        }

        /// <summary>
        /// Visitor that records the nodes of one statement tree in lists that Check reads
        /// afterwards.
        /// </summary>
        class Collector : TSqlFragmentVisitor
        {
            public List<NamedTableReference> Tables = new List<NamedTableReference>();
            public List<string> Derived = new List<string>();
            public List<string> Ctes = new List<string>();
            public List<ColumnReferenceExpression> Columns = new List<ColumnReferenceExpression>();
            public List<InsertSpecification> Inserts = new List<InsertSpecification>();
            public List<UpdateSpecification> Updates = new List<UpdateSpecification>();
            public List<ExecutableProcedureReference> Executes = new List<ExecutableProcedureReference>();
            public override void Visit(NamedTableReference node) { Tables.Add(node); }
            public override void Visit(QueryDerivedTable node) { Derived.Add(node.Alias.Value); }
            public override void Visit(InlineDerivedTable node) { Derived.Add(node.Alias.Value); }
            public override void Visit(VariableTableReference node) { if (node.Alias != null) Derived.Add(node.Alias.Value); }
            public override void Visit(CommonTableExpression node) { Ctes.Add(node.ExpressionName.Value); }
            public override void Visit(ColumnReferenceExpression node) { Columns.Add(node); }
            public override void Visit(InsertSpecification node) { Inserts.Add(node); }
            public override void Visit(UpdateSpecification node) { Updates.Add(node); }
            public override void Visit(ExecutableProcedureReference node) { Executes.Add(node); }
        }
    }
}
