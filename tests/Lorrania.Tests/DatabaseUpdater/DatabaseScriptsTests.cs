/*
 * Holds the SQL scripts against each other and against the LINQ to SQL mapping: mapped tables and
 * columns must be created by CreateMasterTables.sql, every script must parse, and the data scripts
 * must hold rows for code constants, screen permissions and descriptions. Batches cuts a script as
 * the updater does, and Parse turns a batch into a syntax tree. The Tables visitor gathers created
 * tables, inserted columns and inserted rows from that tree. Master and Data run it over the table
 * script and over the three data scripts, and each test rebuilds them from the files.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lorrania.BusinessObjects;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Lorrania.Tests.DatabaseUpdater
{
    public class DatabaseScriptsTests
    {
        private static readonly string[] Scripts = { "CreateMasterDatabase.sql", "CreateMasterTables.sql",
            "CreateMasterTablesTriggers.sql", "CreateMasterSP.sql", "CreateFirstTimeData.sql", "CreateData.sql", "CreateReports.sql" };

        /// <summary>
        /// The batches of a script as 003 hands them to the server: %UsersDB% replaced and GO lines
        /// dropped; the triggers cut before each CREATE TRIGGER, the procedures before each CREATE PROCEDURE.
        /// </summary>
        private static IEnumerable<string> Batches(string file)
        {
            // Scripts are read from the test output directory, so they must be copied there.
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            // The trigger script returns before the %UsersDB% and GO replacements. Pieces under 10
            // characters are dropped, and only pieces containing "ON " get CREATE TRIGGER back, so
            // the text before the first trigger is left as it is.
            if (file == "CreateMasterTablesTriggers.sql")
                return sql.Split(new[] { "CREATE TRIGGER" }, StringSplitOptions.None).Where(s => s.Length >= 10)
                    .Select(s => s.IndexOf("ON ") >= 0 ? "CREATE TRIGGER" + s : s);
            sql = sql.Replace("%UsersDB%", "Trak").Replace("\r\nGO", "\r\n").Replace("GO\r\n", "\r\n");
            // Only pieces containing BEGIN are kept, and each gets its CREATE PROCEDURE keyword
            // back.
            if (file == "CreateMasterSP.sql")
                return sql.Split(new[] { "CREATE PROCEDURE" }, StringSplitOptions.None).Where(s => s.Length >= 10 && s.IndexOf("BEGIN") >= 0)
                    .Select(s => "CREATE PROCEDURE" + s);
            return new[] { sql };
        }

        private static TSqlFragment Parse(string sql)
        {
            IList<ParseError> errors;
            // The argument true turns quoted identifiers on; any parse error fails the test, and
            // the message lists each error's line and text.
            TSqlFragment fragment = new TSql150Parser(true).Parse(new StringReader(sql), out errors);
            Assert.True(errors.Count == 0, string.Join("\n", errors.Select(e => e.Line + ": " + e.Message)));
            return fragment;
        }

        /// <summary>
        /// Visitor whose Visit overrides gather data from every matching node of the tree it is
        /// accepted by, nested ones included.
        /// </summary>
        private class Tables : TSqlFragmentVisitor
        {
            /// <summary>
            /// Maps a table name to its column names, both compared without case; a later CREATE
            /// TABLE of the same name replaces the earlier set.
            /// </summary>
            public readonly Dictionary<string, HashSet<string>> Created = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// One (table, column) pair for each column named in an INSERT column list.
            /// </summary>
            public readonly List<Tuple<string, string>> Written = new List<Tuple<string, string>>();
            /// <summary>Each inserted row: its table and its columns' values (a literal's text, null for NULL, "?" for an expression).</summary>
            public readonly List<Tuple<string, Dictionary<string, string>>> Rows = new List<Tuple<string, Dictionary<string, string>>>();

            public override void Visit(CreateTableStatement node)
            {
                Created[node.SchemaObjectName.BaseIdentifier.Value] = new HashSet<string>(
                    node.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value), StringComparer.OrdinalIgnoreCase);
            }

            public override void Visit(InsertSpecification node)
            {
                // Inserts whose target is not a named table are left out.
                var target = node.Target as NamedTableReference;
                if (target == null)
                    return;
                string table = target.SchemaObject.BaseIdentifier.Value;
                Written.AddRange(node.Columns.Select(c => Tuple.Create(table, c.MultiPartIdentifier.Identifiers.Last().Value)));
                // A VALUES source gives one row per value list. An INSERT ... SELECT gives a
                // single row from its select list, where any element that is not a scalar
                // expression becomes null and is later read as "?".
                var values = node.InsertSource is ValuesInsertSource
                    ? ((ValuesInsertSource)node.InsertSource).RowValues.Select(row => row.ColumnValues.ToList())
                    : new[] { ((QuerySpecification)((SelectInsertSource)node.InsertSource).Select).SelectElements
                        .Select(e => e is SelectScalarExpression ? ((SelectScalarExpression)e).Expression : null).ToList() };
                // Columns pair with values by position: a missing value or NULL gives null, a
                // literal gives its text, and anything else gives "?"; an INSERT without a column
                // list gives an empty row.
                foreach (var row in values)
                    Rows.Add(Tuple.Create(table, node.Columns.Select((c, i) => new { c, i }).ToDictionary(x => x.c.MultiPartIdentifier.Identifiers.Last().Value,
                        x => x.i >= row.Count || row[x.i] is NullLiteral ? null : row[x.i] is Literal ? ((Literal)row[x.i]).Value : "?", StringComparer.OrdinalIgnoreCase)));
            }
        }

        [Fact]
        public void EveryMappedTableAndColumnIsCreatedByTheMasterTables()
        {
            var tables = Master();

            foreach (Type type in typeof(ZalteVexData).Assembly.GetTypes())
            {
                // Only types that carry TableAttribute themselves are checked, and a name such as
                // dbo.Part is cut to Part.
                var table = (TableAttribute)type.GetCustomAttribute(typeof(TableAttribute), false);
                if (table == null)
                    continue;
                string name = (table.Name ?? type.Name).Split('.').Last();
                Assert.True(tables.Created.ContainsKey(name), name);
                // Fields and properties, public or not, that carry ColumnAttribute must be created
                // under the attribute's Name, or else under the member name.
                foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    var column = (ColumnAttribute)member.GetCustomAttribute(typeof(ColumnAttribute), true);
                    if (column != null)
                        Assert.True(tables.Created[name].Contains(column.Name ?? member.Name), name + "." + (column.Name ?? member.Name));
                }
            }
        }

        [Fact]
        public void EachScriptParsesAndItsRowsGoIntoMasterColumns()
        {
            var master = Master();
            var written = new Tables();
            // A single visitor takes every batch of all seven scripts, so Written holds the INSERT
            // columns of the whole set.
            foreach (string file in Scripts)
                foreach (string batch in Batches(file))
                    Parse(batch).Accept(written);

            // This stops the loop below from passing on an empty list.
            Assert.NotEmpty(written.Written);
            foreach (var column in written.Written)
                Assert.True(master.Created.ContainsKey(column.Item1) && master.Created[column.Item1].Contains(column.Item2), column.ToString());
        }

        private static Tables Master()
        {
            var master = new Tables();
            // The table script comes back as a single batch, so the concatenation is just its
            // text.
            Parse(string.Concat(Batches("CreateMasterTables.sql"))).Accept(master);
            return master;
        }

        private static Tables Data()
        {
            var data = new Tables();
            foreach (string file in new[] { "CreateFirstTimeData.sql", "CreateData.sql", "CreateReports.sql" })
                Parse(string.Concat(Batches(file))).Accept(data);
            return data;
        }

        [Fact]
        public void EachConstantOfTheCodeClassesHasItsRow()
        {
            var master = Master();
            var data = Data();
            foreach (Type type in typeof(ZalteVexData).Assembly.GetTypes().Where(t => t.Namespace == "Lorrania.BusinessObjects.Code"))
            {
                // A trailing Code or Codes is cut from the class name, and the longest master
                // table that ends the rest and has a Code column wins: for WorkOrderStatusCodes, a
                // WorkOrderStatus table is chosen over a Status table. Classes with no such table
                // are skipped.
                string name = Regex.Replace(type.Name, "Codes?$", "");
                string table = master.Created.Keys.Where(t => name.EndsWith(t) && master.Created[t].Contains("Code"))
                    .OrderByDescending(t => t.Length).FirstOrDefault();
                if (table == null)
                    continue;
                // Each public const string of the class must be the Code of some row that the data
                // scripts insert into that table.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(string)))
                    Assert.True(data.Rows.Any(row => row.Item1 == table && row.Item2.ContainsKey("Code") && row.Item2["Code"] == (string)field.GetRawConstantValue()),
                        type.Name + "." + field.Name + ": no " + table + " row");
            }
        }

        [Fact]
        public void EachPermissionAScreenAsksForHasItsRowAndTheFirstGroupGrantsIt()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output directory to the folder holding Lorrania.sln, so the
            // application sources can be scanned.
            while (!File.Exists(Path.Combine(root, "Lorrania.sln")))
                root = Path.GetDirectoryName(root);
            var pairs = new HashSet<Tuple<string, string>>();
            // Paths are matched below the root, which leaves out folders named tests, stubs, bin
            // or obj and folders starting with 002_ or 004_.
            foreach (string file in Directory.EnumerateFiles(root, "*.cs", SearchOption.AllDirectories)
                .Where(f => !Regex.IsMatch(f.Substring(root.Length), @"[\\/](tests|stubs|bin|obj|002_\w+|004_\w+)[\\/]")))
            {
                string text = File.ReadAllText(file);
                // A GetPermission call whose last two arguments are quoted digit strings gives a
                // (module, permission) pair.
                foreach (Match call in Regex.Matches(text, "GetPermission\\([^;]*?,\\s*\"(\\d+)\"\\s*,\\s*\"(\\d+)\"\\s*\\)"))
                    pairs.Add(Tuple.Create(call.Groups[1].Value, call.Groups[2].Value));
                Match module = Regex.Match(text, "MaintenanceModuleCode\\s*=\\s*\"(\\d+)\"");
                // When the permission is written as MaintenanceModuleCode + "digits", the module
                // code is put in front: module "12" with + "03" gives "1203". Only the first match
                // of each assignment in a file counts.
                Match permission = Regex.Match(text, "MaintenanceModulePermissionCode\\s*=\\s*(MaintenanceModuleCode\\s*\\+\\s*)?\"(\\d+)\"");
                if (module.Success && permission.Success)
                    pairs.Add(Tuple.Create(module.Groups[1].Value, (permission.Groups[1].Success ? module.Groups[1].Value : "") + permission.Groups[2].Value));
            }

            var rows = Data().Rows;
            // More than 100 pairs shows that the scan reached the sources.
            Assert.True(pairs.Count > 100);
            foreach (var pair in pairs)
            {
                // The first Module row with the code is used, and the permission row must point to
                // it by putting that row's ModulePK literal in ModuleFK.
                var module = rows.FirstOrDefault(r => r.Item1 == "Module" && r.Item2["Code"] == pair.Item1);
                Assert.True(module != null && rows.Any(r => r.Item1 == "ModulePermission" && r.Item2["Code"] == pair.Item2 && r.Item2["ModuleFK"] == module.Item2["ModulePK"]),
                    "no permission " + pair.Item2 + " of module " + pair.Item1);
            }
            // group 1 gets every module and, on each, every permission with every privilege
            Assert.Contains(rows, r => r.Item1 == "SecurityGroupModule" && r.Item2["SecurityGroupFK"] == "1" && r.Item2["ModuleFK"] == "?");
            Assert.Contains(rows, r => r.Item1 == "SecurityGroupModulePermission" && r.Item2["ModulePermissionFK"] == "?"
                && new[] { "AccessPrivilege", "AddPrivilege", "ModifyPrivilege", "DeletePrivilege" }.All(c => r.Item2[c] == "1"));
        }

        [Fact]
        public void EveryRowOfATableWithADescriptionGivesOne()
        {
            var master = Master();
            // A NULL or empty Description fails, but a Description built by an expression ("?")
            // passes.
            foreach (var row in Data().Rows.Where(r => master.Created[r.Item1].Contains("Description")))
                Assert.True(row.Item2.ContainsKey("Description") && !string.IsNullOrEmpty(row.Item2["Description"]),
                    row.Item1 + " " + (row.Item2.ContainsKey("Code") ? row.Item2["Code"] : "") + ": no description");
        }
    }
}
