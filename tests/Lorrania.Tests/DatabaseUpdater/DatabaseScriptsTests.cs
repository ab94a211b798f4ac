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
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            if (file == "CreateMasterTablesTriggers.sql")
                return sql.Split(new[] { "CREATE TRIGGER" }, StringSplitOptions.None).Where(s => s.Length >= 10)
                    .Select(s => s.IndexOf("ON ") >= 0 ? "CREATE TRIGGER" + s : s);
            sql = sql.Replace("%UsersDB%", "Trak").Replace("\r\nGO", "\r\n").Replace("GO\r\n", "\r\n");
            if (file == "CreateMasterSP.sql")
                return sql.Split(new[] { "CREATE PROCEDURE" }, StringSplitOptions.None).Where(s => s.Length >= 10 && s.IndexOf("BEGIN") >= 0)
                    .Select(s => "CREATE PROCEDURE" + s);
            return new[] { sql };
        }

        private static TSqlFragment Parse(string sql)
        {
            IList<ParseError> errors;
            TSqlFragment fragment = new TSql150Parser(true).Parse(new StringReader(sql), out errors);
            Assert.True(errors.Count == 0, string.Join("\n", errors.Select(e => e.Line + ": " + e.Message)));
            return fragment;
        }

        private class Tables : TSqlFragmentVisitor
        {
            public readonly Dictionary<string, HashSet<string>> Created = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            public readonly List<Tuple<string, string>> Written = new List<Tuple<string, string>>();

            public override void Visit(CreateTableStatement node)
            {
                Created[node.SchemaObjectName.BaseIdentifier.Value] = new HashSet<string>(
                    node.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value), StringComparer.OrdinalIgnoreCase);
            }

            public override void Visit(InsertSpecification node)
            {
                var target = node.Target as NamedTableReference;
                if (target == null)
                    return;
                string table = target.SchemaObject.BaseIdentifier.Value;
                Written.AddRange(node.Columns.Select(c => Tuple.Create(table, c.MultiPartIdentifier.Identifiers.Last().Value)));
            }
        }

        [Fact]
        public void EveryMappedTableAndColumnIsCreatedByTheMasterTables()
        {
            var tables = new Tables();
            Parse(string.Concat(Batches("CreateMasterTables.sql"))).Accept(tables);

            foreach (Type type in typeof(ZalteVexData).Assembly.GetTypes())
            {
                var table = (TableAttribute)type.GetCustomAttribute(typeof(TableAttribute), false);
                if (table == null)
                    continue;
                string name = (table.Name ?? type.Name).Split('.').Last();
                Assert.True(tables.Created.ContainsKey(name), name);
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
            var master = new Tables();
            Parse(string.Concat(Batches("CreateMasterTables.sql"))).Accept(master);
            var written = new Tables();
            foreach (string file in Scripts)
                foreach (string batch in Batches(file))
                    Parse(batch).Accept(written);

            Assert.NotEmpty(written.Written);
            foreach (var column in written.Written)
                Assert.True(master.Created.ContainsKey(column.Item1) && master.Created[column.Item1].Contains(column.Item2), column.ToString());
        }
    }
}
