/*
 * Stand-in for the xSQL schema-compare SDK (namespaces xSQL.ObjectSchema, xSQL.SchemaCompare,
 * xSQL.xSQLShared), which no package registry serves. It holds only the members that 003
 * DatabaseUpdater calls, and hands the work on to DacFx (Microsoft.SqlServer.Dac.Compare): the
 * schema of the left database is compared with the right one's, and the script that makes the
 * right database like the left is generated and published to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Dac.Compare;

namespace xSQL.xSQLShared
{
    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    public class xSQLApplication
    {
        public xSQLApplication() { SQLServers = new List<ObjectSchema.SQLServer>(); }
        public List<ObjectSchema.SQLServer> SQLServers { get; private set; }
    }
}

namespace xSQL.ObjectSchema
{
    public class SQLServer
    {
        public SQLServer(string name, string user, string password, bool trusted)
        {
            Name = name;
            User = user;
            Password = password;
            Trusted = trusted;
        }

        public string Name { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public bool Trusted { get; private set; }

        public Database GetDatabase(string name) { return new Database(this, name); }

        /// <summary>
        /// SqlClient connection string to database name on this server (a trailing "\" of an empty
        /// instance name is left out).
        /// </summary>
        public string ConnectionString(string database)
        {
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            builder.DataSource = Name.TrimEnd('\\');
            builder.InitialCatalog = database;
            builder.IntegratedSecurity = Trusted;
            if (!Trusted)
            {
                builder.UserID = User;
                builder.Password = Password;
            }
            return builder.ConnectionString;
        }
    }

    public class Database
    {
        public Database(SQLServer server, string name)
        {
            Server = server;
            Name = name;
        }

        public SQLServer Server { get; private set; }
        public string Name { get; private set; }

        internal SchemaCompareDatabaseEndpoint Endpoint()
        {
            return new SchemaCompareDatabaseEndpoint(Server.ConnectionString(Name));
        }
    }
}

namespace xSQL.SchemaCompare
{
    using xSQL.ObjectSchema;
    using xSQL.xSQLShared;

    public class SchemaDataException : Exception
    {
        public SchemaDataException(string message) : base(message) { }
    }

    public class SchemaCompare
    {
        private readonly StringBuilder log = new StringBuilder();
        private SchemaComparison comparison;
        private SchemaComparisonResult result;

        public SchemaCompare(Database left, Database right)
        {
            Left = left;
            Right = right;
            RightAsLeftSchemaScript = new SchemaScript(log);
        }

        public Database Left { get; private set; }
        public Database Right { get; private set; }
        public long SchemaObjects { get; set; }
        public long SchemaOptions { get; set; }
        public SchemaScript RightAsLeftSchemaScript { get; private set; }
        public event ObjectEventHandler SchemaCompareEvent;

        public void ReadSchema()
        {
            comparison = new SchemaComparison(Left.Endpoint(), Right.Endpoint());
            Step("Schemas of " + Left.Name + " and " + Right.Name + " to compare");
        }

        public void PairObjects() { Step("Objects of " + Left.Name + " paired with " + Right.Name + "'s by name"); }

        public void CompareSchema()
        {
            result = comparison.Compare();
            if (!result.IsValid)
            {
                throw new SchemaDataException(string.Join("\n", result.GetErrors().Select(m => m.Message)));
            }
            foreach (SchemaDifference d in result.Differences)
            {
                Step(d.UpdateAction + " " + d.Name + " " + (d.SourceObject ?? d.TargetObject).Name);
            }
        }

        public void SynchronizeSchema()
        {
            SchemaCompareScriptGenerationResult script = result.GenerateScript(Right.Name);
            if (!script.Success)
            {
                throw new SchemaDataException(script.Message);
            }
            RightAsLeftSchemaScript.Set(result, script.Script, script.Message);
            Step(Right.Name + " scripted as " + Left.Name);
        }

        private void Step(string message)
        {
            log.AppendLine(message);
            if (SchemaCompareEvent != null)
            {
                SchemaCompareEvent(this, new ObjectEventArgs(message));
            }
        }
    }

    public class SchemaScript
    {
        private readonly StringBuilder log;
        private SchemaComparisonResult result;
        private string script = string.Empty;
        private string warnings = string.Empty;

        internal SchemaScript(StringBuilder log) { this.log = log; }

        internal void Set(SchemaComparisonResult result, string script, string warnings)
        {
            this.result = result;
            this.script = script ?? string.Empty;
            this.warnings = warnings ?? string.Empty;
        }

        public string GetScript() { return script; }
        public string GetLog() { return log.ToString(); }
        public string GetWarnings() { return warnings; }

        /// <summary>
        /// Publishes the differences to the right database.
        /// </summary>
        public void ExecuteScript()
        {
            if (result == null)
            {
                return;
            }
            SchemaComparePublishResult published = result.PublishChangesToTarget();
            if (!published.Success)
            {
                throw new SchemaDataException(string.Join("\n", published.Errors.Select(m => m.Message)));
            }
        }
    }
}
