/*
 * Stand-in for the xSQL schema-compare SDK (namespaces xSQL.ObjectSchema, xSQL.SchemaCompare,
 * xSQL.xSQLShared), which no package registry serves. It holds only the members that 003
 * DatabaseUpdater calls. The comparing engine itself is not rebuilt: a compare here reads,
 * pairs and synchronizes no objects, its script is empty and its warnings say so; the real SDK
 * assembly takes this one's place on an install.
 */
using System;
using System.Collections.Generic;
using System.Text;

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

        public void ReadSchema() { Step("Stand-in: schemas of " + Left.Name + " and " + Right.Name + " not read"); }
        public void PairObjects() { Step("Stand-in: 0 objects paired"); }
        public void CompareSchema() { Step("Stand-in: 0 objects compared"); }
        public void SynchronizeSchema() { Step("Stand-in: 0 objects of " + Right.Name + " synchronized to " + Left.Name); }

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

        internal SchemaScript(StringBuilder log) { this.log = log; }

        public string GetScript() { return string.Empty; }
        public string GetLog() { return log.ToString(); }
        public string GetWarnings() { return "xSQL schema-compare SDK stand-in: no objects were compared or synchronized."; }
        public void ExecuteScript() { }
    }
}
