/*
 * Builds a database model for a MySQL server through ODBC, using INFORMATION_SCHEMA queries on the
 * inherited Connection. GetDataBaseNames lists the schemas that own tables. GetDataBase then loads
 * one schema's tables, fills them with columns whose key flags are computed in SQL, links
 * foreign-key column pairs, and hands the result to the metadata manager. Each step depends on the
 * one before it: columns are attached only to loaded tables, and constraints are resolved only
 * against loaded columns. When the connection is not open, these loading steps return empty
 * results without querying.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;

using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Model;

#endregion

namespace VisualQueryBuilder.Managers
{
    public class MySQLDataManager : DataManager
    {
        #region Fields

        /// <summary>
        /// Lists each distinct schema that appears in TABLES; each one becomes a selectable
        /// database name.
        /// </summary>
        private const string SELECT_DATABASE_LIST = "SELECT DISTINCT TABLE_SCHEMA AS NAME FROM INFORMATION_SCHEMA.TABLES";

        /// <summary>
        /// ODBC binds the ? placeholder by position, so only the order of parameters matters, not
        /// the name passed to AddWithValue.
        /// </summary>
        private const string SELECT_TABLES = "SELECT TABLE_SCHEMA, TABLE_CATALOG, TABLE_NAME, TABLE_TYPE\r\n" +
                                                "                                                FROM INFORMATION_SCHEMA.TABLES\r\n" +
                                                "                                                WHERE TABLE_SCHEMA = ?\r\n" +
                                                "                                                ORDER BY TABLE_NAME ASC";

        /// <summary>
        /// Returns one row per foreign-key column in the schema. PARENT_TABLE and REF_KEYCOL are
        /// the referencing table and column; CHILD_TABLE and FKEY_COL are the table and column they
        /// reference.
        /// </summary>
        private const string CONSTRAINTS_LIST = "SELECT K.TABLE_NAME AS PARENT_TABLE, K.REFERENCED_TABLE_NAME AS CHILD_TABLE, K.CONSTRAINT_NAME AS FKEY_NAME,\r\n" + 
                                                        "                                                    K.REFERENCED_COLUMN_NAME AS FKEY_COL,K.COLUMN_NAME AS REF_KEYCOL\r\n" + 
                                                        "                                                    FROM information_schema.KEY_COLUMN_USAGE K\r\n" + 
                                                        "                                                    WHERE K.CONSTRAINT_NAME IN (SELECT DISTINCT C.CONSTRAINT_NAME FROM\r\n" + 
                                                        "                                                    information_schema.table_constraints C\r\n" + 
                                                        "                                                    WHERE C.constraint_type LIKE 'foreign key')\r\n" + 
                                                        "                                                    AND K.TABLE_SCHEMA = ?";

        /// <summary>
        /// Returns every column of the schema with nullable, primary-key (COLUMN_KEY = PRI) and
        /// foreign-key flags as booleans. A column counts as a foreign key when a key usage row for
        /// the same schema, table and column has a referenced table.
        /// </summary>
        private const string SELECT_COLUMNS = "SELECT C.TABLE_NAME AS TABLENAME, C.COLUMN_NAME AS 'COLUMN', C.DATA_TYPE AS TYPE,\r\n" + 
                                        "                                                CASE WHEN C.IS_NULLABLE = 'YES' THEN TRUE ELSE FALSE END AS 'ISNULLABLE',\r\n" + 
                                        "                                                CASE WHEN C.COLUMN_KEY = 'PRI' THEN TRUE ELSE FALSE END AS 'ISPRIMARYKEY',\r\n" + 
                                        "                                                CASE WHEN EXISTS (SELECT 1 FROM information_schema.KEY_COLUMN_USAGE K WHERE K.TABLE_SCHEMA = C.TABLE_SCHEMA\r\n" +
                                        "                                                AND K.TABLE_NAME = C.TABLE_NAME AND K.COLUMN_NAME = C.COLUMN_NAME AND K.REFERENCED_TABLE_NAME IS NOT NULL)\r\n" +
                                        "                                                THEN TRUE ELSE FALSE END AS 'ISFOREIGNKEY'\r\n" +
                                        "                                                FROM information_schema.`COLUMNS` C\r\n" +
                                        "                                                WHERE C.TABLE_SCHEMA = ?";
        #endregion

        #region Member Variables

        private IMetaDataManager _metaDataManager;

        #endregion

        #region Constructors/Destructors

        public MySQLDataManager(ConnectionModel model)
            : base(model)
        {
            _metaDataManager = new MetaDataManager();
        }

        #endregion

        #region Methods: PUBLIC

        /// <summary>
        /// Follows the same contract as DSNDataManager.ExecuteQuery: the caller owns the returned
        /// reader, and a failing command is cancelled and disposed before the exception is
        /// rethrown.
        /// </summary>
        public override IDataReader ExecuteQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException("Query is null or empty");
            }

            var cmd = new OdbcCommand(query, Connection as OdbcConnection);

            try
            {
                var reader = cmd.ExecuteReader();
                return reader;
            }
            catch
            {
                cmd.Cancel();
                cmd.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Reads the schema list on the shared Connection, which must already be open; any error
        /// reaches the caller unchanged.
        /// </summary>
        public override List<string> GetDataBaseNames()
        {
            try
            {
                var names = new List<string>();
                var command = new OdbcCommand(SELECT_DATABASE_LIST, Connection as OdbcConnection);

                using(var reader = command.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        names.Add(reader["Name"].ToString());
                    }
                }

                return names;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Tables are sorted by name once loaded, and then columns, constraints and metadata are
        /// applied in that order, all changing the same DataBaseEntity.
        /// </summary>
        public override DataBaseEntity GetDataBase(string dataBaseName)
        {
            if (string.IsNullOrEmpty(dataBaseName))
            {
                throw new ArgumentException("Database name is empty");
            }

            var dataBase = new DataBaseEntity { Name = dataBaseName };            
            dataBase.Tables = GetTables(dataBase).OrderBy(x => x.Name).ToList();

            FillDataBaseWithColumns(dataBase);
            SetConstraints(dataBase);

            _metaDataManager.LoadMetaData(dataBase);
            return dataBase;
        }

        #endregion

        #region Methods: PRIVATE

        /// <summary>
        /// Returns an empty list without querying when the shared connection is not open. Catalog,
        /// name, schema and type are upper-cased, and each table points back to its database.
        /// </summary>
        private List<TableEntity> GetTables(DataBaseEntity dataBase)
        {
            var tables = new List<TableEntity>();

            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }

            if (string.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }

            if (Connection.State != ConnectionState.Open)
            {
                return tables;
            }

            using (var execcommand = new OdbcCommand (SELECT_TABLES, Connection as OdbcConnection))
            {
                execcommand.Parameters.AddWithValue("@schema", dataBase.Name);
                execcommand.ExecuteNonQuery();
            }

            using (var command = new OdbcCommand(SELECT_TABLES, Connection as OdbcConnection))
            {
                // The database name fills the single ? placeholder, so only that schema's tables
                // are returned.
                command.Parameters.AddWithValue("@schema", dataBase.Name);

                using(var reader = command.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        var table = new TableEntity 
                        { 
                            TableCatalog = reader["TABLE_CATALOG"].ToString().ToUpper(), 
                            Name = reader["TABLE_NAME"].ToString().ToUpper(), 
                            TableSchema = reader ["TABLE_SCHEMA"].ToString().ToUpper(), 
                            TableType = reader ["TABLE_TYPE"].ToString().ToUpper(), 
                            DataBase = dataBase
                        };
                        tables.Add(table);
                    }
                }
            }

            return tables;
        }

        /// <summary>
        /// Adds one ColumnEntity per SELECT_COLUMNS row to the matching table and returns the newly
        /// added columns. A row that names a column already present (compared case-insensitively)
        /// only merges its key flags.
        /// </summary>
        private List<ColumnEntity> FillDataBaseWithColumns(DataBaseEntity dataBase)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }

            if (string.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }

            var columns = new List<ColumnEntity>();

            if (Connection.State != ConnectionState.Open)
            {
                return columns;
            }

            var command = new OdbcCommand(SELECT_COLUMNS, Connection as OdbcConnection);
            command.Parameters.AddWithValue("@schema", dataBase.Name);

            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var tableName = reader["TableName"].ToString().ToUpper();
                    var table = new TableEntity();

                    // Linear search by upper-cased name. A match breaks out of the loop with that
                    // table, while each mismatch sets table to null, so table ends as null when
                    // nothing in a non-empty list matches.
                    foreach(var dbTable in dataBase.Tables)
                    {
                        if(dbTable.Name.ToUpper() == tableName.ToUpper())
                        {
                            table = dbTable;
                            break;
                        }
                        else
                        {
                            table = null;
                        }
                    }

                    if (table.Columns == null)
                    {
                        table.Columns = new List<ColumnEntity>();
                    }

                    // The flags come from the query's CASE expressions and are read with
                    // Convert.ToBoolean.
                    var column = new ColumnEntity
                    {
                        Name = reader["Column"].ToString().ToUpper(),
                        DataType = reader["Type"].ToString().ToUpper(),
                        IsNullable = Convert.ToBoolean(reader["IsNullable"]),
                        IsPrimaryKey = Convert.ToBoolean(reader["IsPrimaryKey"]),
                        IsForeignKey = Convert.ToBoolean(reader["IsForeignKey"])
                    };

                    var currentColumn = table.Columns.Where(x => x.Name.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    // Duplicate rows merge by OR, so a flag that is true stays true; for example,
                    // an existing IsPrimaryKey of true plus a row with false still gives true.
                    if (currentColumn != null)
                    {
                        //update column
                        currentColumn.IsForeignKey = column.IsForeignKey || currentColumn.IsForeignKey;
                        currentColumn.IsPrimaryKey = column.IsPrimaryKey || currentColumn.IsPrimaryKey;
                    }
                    else
                    {
                        // A new column points back to its table and is recorded both on the table
                        // and in the returned list.
                        column.Table = table;
                        table.Columns.Add(column);
                        columns.Add(column);
                    }                    
                }
            }

            return columns;
        }


        /// <summary>
        /// Links each foreign-key column to the column it references, in both directions, using the
        /// tables and columns already loaded. Nothing happens when the connection is not open.
        /// </summary>
        private void SetConstraints(DataBaseEntity dataBase)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }

            if (string.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }

            if (Connection.State != ConnectionState.Open)
            {
                return;
            }

            var command = new OdbcCommand(CONSTRAINTS_LIST, Connection as OdbcConnection);
            command.Parameters.AddWithValue("@schema", dataBase.Name);

            using(var reader = command.ExecuteReader())
            {
                while(reader.Read())
                {
                    // PARENT_TABLE is the table that holds the foreign key, as aliased in
                    // CONSTRAINTS_LIST.
                    var tableName = reader["Parent_Table"].ToString().ToUpper();
                    var table = new TableEntity();

                    foreach(var dbTable in dataBase.Tables)
                    {
                        if(dbTable.Name.ToUpper() == tableName.ToUpper())
                        {
                            table = dbTable;
                            break;
                        }
                        else
                        {
                            table = null;
                        }
                    }
                  
                    var columnName = reader["Ref_KeyCol"].ToString().ToUpper();
                    // Stays a new, unattached ColumnEntity when no loaded table matches.
                    var parentColumn = new ColumnEntity();

                    // First requires that the column is already on the table, which
                    // FillDataBaseWithColumns has to have added.
                    if(table != null)
                    {
                        parentColumn = table.Columns.Where(t => t.Name.ToUpper() == columnName.ToUpper()).First();
                    }

                    // The same search then finds the referenced table (CHILD_TABLE) and, below,
                    // its referenced column FKEY_COL.
                    tableName = reader["Child_Table"].ToString().ToUpper();
                    var refTable = new TableEntity();

                    foreach(var dbTable in dataBase.Tables)
                    {
                        if(dbTable.Name.ToUpper() == tableName.ToUpper())
                        {
                            refTable = dbTable;
                            break;
                        }
                        else
                        {
                            refTable = null;
                        }
                    }                    

                    columnName = reader["FKey_Col"].ToString().ToUpper();
                    var refColumn = new ColumnEntity();

                    if(refTable != null)
                    {
                        refColumn = refTable.Columns.Where(t => t.Name.ToUpper() == columnName.ToUpper()).First();
                    }

                    // Each side points at the other; for example, ORDERS.CUSTOMER_ID and
                    // CUSTOMERS.ID end up referencing each other through RefColumn.
                    parentColumn .RefColumn = refColumn;
                    refColumn.RefColumn = parentColumn;
                }
            }
        }

        #endregion
    }
}
