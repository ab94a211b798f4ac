/*
 * Reads SQL Server catalog data over the connection owned by the ConnectionModel and builds a
 * DataBaseEntity from it. It loads the tables first, then their columns with key flags, then
 * cross-links the foreign-key columns, and finally hands the result to a MetaDataManager. Every
 * schema step first runs USE on the shared connection, so the connection stays switched to the
 * chosen database afterwards. Each step relies on the previous one's output, so they must run in
 * the order GetDataBase uses. Steps that find the connection closed return empty results silently,
 * and read errors show a message box and keep what was gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Model;
using System.Data.SqlClient;
using System.Windows;

namespace VisualQueryBuilder.Managers
{
    public class SqlServerDataManager : DataManager
    {
        /// <summary>
        /// Created per manager; GetDataBase passes it the finished database.
        /// </summary>
        private IMetaDataManager _metaDataManager;

        /*Queries*/
        private const string SELECT_DATABASE_LIST = @"SELECT Name FROM sys.databases ORDER BY Name";
        /// <summary>
        /// Lists the base tables and views of the current database, leaving out names that start
        /// with sys, dtproperties and the INFORMATION_SCHEMA schema.
        /// </summary>
        private const string SELECT_TABLES = @"SELECT T.* 
											FROM INFORMATION_SCHEMA.TABLES T
										    WHERE T.TABLE_NAME NOT LIKE 'sys%'
											AND T.TABLE_NAME <> 'dtproperties'
											AND T.TABLE_SCHEMA <> 'INFORMATION_SCHEMA' ORDER BY T.TABLE_NAME ASC";
        /// <summary>
        /// One row per column pair of each foreign key: the referenced parent table, the
        /// referencing child table, the key name, the child column and the parent column it points
        /// to, so a two-column key yields two rows.
        /// </summary>
        private const string CONSTRAINTS_LIST = @"SELECT 
                                                object_name(rkeyid) Parent_Table,
                                                object_schema_name(rkeyid) Parent_Schema,
                                                object_name(fkeyid) Child_Table,
                                                object_schema_name(fkeyid) Child_Schema,
                                                object_name(constid) FKey_Name,
                                                c1.name FKey_Col,
                                                c2.name Ref_KeyCol
                                                FROM
                                                sys.sysforeignkeys s
                                                INNER JOIN sys.syscolumns c1
                                                ON ( s.fkeyid = c1.id And s.fkey = c1.colid )
                                                INNER JOIN syscolumns c2
                                                ON ( s.rkeyid = c2.id And s.rkey = c2.colid )
                                                ORDER BY Parent_Table,Child_Table";
        /// <summary>
        /// One row per column and key usage: the LEFT JOIN keeps columns with no key once, with
        /// both flags 0, while a column in several constraints, such as a primary key that is also
        /// a foreign key, comes back once per constraint. Rows sort with key columns first, then by
        /// column name, and FillDataBaseWithColumns merges the repeats.
        /// </summary>
        private const string SELECT_COLUMNS = @"SELECT T.TABLE_NAME AS [TableName], T.TABLE_SCHEMA AS [TableSchema], C.COLUMN_NAME AS [Column], C.DATA_TYPE AS [Type],
		                                         CASE 
		                                          WHEN C.IS_NULLABLE = 'YES' THEN 1
                                                  ELSE 0
                                                 END AS [IsNullable],
		                                         CASE
                                                  WHEN U.CONSTRAINT_NAME IN (SELECT NAME
                                                  FROM   sys.objects WHERE  TYPE = 'PK') THEN 1
                                                  ELSE 0
                                                 END AS IsPrimaryKey,
                                                  CASE
                                                  WHEN U.CONSTRAINT_NAME IN (SELECT NAME
                                                  FROM   sys.objects WHERE  TYPE = 'F') THEN 1
                                                  ELSE 0
                                                 END AS IsForeignKey
                                                FROM INFORMATION_SCHEMA.TABLES T JOIN INFORMATION_SCHEMA.COLUMNS C ON T.TABLE_NAME = C.TABLE_NAME AND T.TABLE_SCHEMA = C.TABLE_SCHEMA AND T.TABLE_CATALOG = C.TABLE_CATALOG
                                                LEFT JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE U
                                                     ON C.TABLE_CATALOG = U.TABLE_CATALOG
                                                       AND C.TABLE_SCHEMA = U.TABLE_SCHEMA
                                                       AND C.TABLE_NAME = U.TABLE_NAME
                                                       AND C.COLUMN_NAME = U.COLUMN_NAME
                                                WHERE T.TABLE_NAME NOT LIKE 'sys%'
                                                AND T.TABLE_NAME <> 'dtproperties'
                                                AND T.TABLE_SCHEMA <> 'INFORMATION_SCHEMA'
                                                ORDER BY IsPrimaryKey DESC, C.COLUMN_NAME, C.ORDINAL_POSITION";

        #region Constructor
        /// <summary>
        /// Provides SqlServerDataManager instance
        /// </summary>
        /// <param name="model">instance of ConnectionModel</param>
        public SqlServerDataManager(ConnectionModel model)
            : base(model)
        {
            _metaDataManager = new MetaDataManager();
        }
        #endregion


        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public override IDataReader ExecuteQuery(string query)
        {
            if (String.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException("Query is null or empty");
            }
            try
            {
                // The adapter opens a closed connection for the fill and closes it again
                // afterwards, but it leaves an open connection open.
                using (var AdapterData = new SqlDataAdapter(query, Connection as SqlConnection))
                {
                    // Rows go into the main window's _currentData rather than being returned, so
                    // this call needs MainWindow to be the application's main window and must run
                    // on its UI thread.
                    AdapterData.Fill(((Application.Current.MainWindow as MainWindow)._currentData));
                }
                // Always null; callers read the rows from the main window.
                return null;
            }
            catch
            {
                throw;
            }

        }

        #region Methods
        /// <summary>
        /// Gets the data base names.
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDataBaseNames()
        {
            try
            {
                var dataBaseNames = new List<string>();
                // ExecuteReader runs on the connection directly, so the connection has to be open
                // already.
                var command = new SqlCommand(SELECT_DATABASE_LIST, Connection as SqlConnection);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        dataBaseNames.Add(reader["Name"].ToString());
                    }
                }
                return dataBaseNames;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the data base.
        /// </summary>
        /// <param name="dataBaseName">Name of the data base.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">Database name is empty</exception>
        public override DataBaseEntity GetDataBase(string dataBaseName)
        {
            if (String.IsNullOrEmpty(dataBaseName))
            {
                throw new ArgumentException("Database name is empty");
            }

            // Order matters: columns attach to tables found by name, and constraints look up both
            // tables and columns, so each step needs the results of the one before it.
            var dataBase = new DataBaseEntity { Name = dataBaseName };
            // Sorts the tables by name on top of the query's own ordering.
            dataBase.Tables = GetTables(dataBase).OrderBy(x => x.Name).ToList();
            FillDataBaseWithColumns(dataBase);
            SetConstraints(dataBase);

            _metaDataManager.LoadMetaData(dataBase);

            return dataBase;
        }

        /// <summary>
        /// Gets the tables.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">dataBase</exception>
        /// <exception cref="System.ArgumentException">Database name is empty</exception>
        private List<TableEntity> GetTables(DataBaseEntity dataBase)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }
            if (String.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }

            var tables = new List<TableEntity>();
            // A closed connection gives an empty list without an error.
            if (Connection.State != ConnectionState.Open)
            {
                return tables;
            }
            try
            {
                // Wraps the name in double quotes and doubles any quote inside it, so a"b becomes
                // USE "a""b"; this switches the shared connection's database for this and all
                // later commands.
                var cmd = new SqlCommand(@"USE """ + dataBase.Name.Replace("\"", "\"\"") + "\"", Connection as SqlConnection);
                cmd.ExecuteNonQuery();
                var command = new SqlCommand(SELECT_TABLES, Connection as SqlConnection);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var table = new TableEntity
                        {
                            TableCatalog = reader["TABLE_CATALOG"].ToString(),
                            Name = reader["TABLE_NAME"].ToString(),
                            TableSchema = reader["TABLE_SCHEMA"].ToString(),
                            TableType = reader["TABLE_TYPE"].ToString(),
                            DataBase = dataBase
                        };
                        tables.Add(table);
                    }
                }
            }
            catch (Exception excp)
            {
                // Shows the full exception to the user and returns the tables read before the
                // failure.
                MessageBox.Show(excp.ToString());
                return tables;
            }
            return tables;
        }

        /// <summary>
        /// Fills the data base with columns.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <exception cref="System.ArgumentNullException">dataBase</exception>
        /// <exception cref="System.ArgumentException">Database name is empty</exception>
        private List<ColumnEntity> FillDataBaseWithColumns(DataBaseEntity dataBase)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }
            if (String.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }

            // Collects only the columns newly added to tables, not the merged repeats.
            var columns = new List<ColumnEntity>();

            if (Connection.State != ConnectionState.Open)
            {
                return columns;
            }

            try
            {
                var cmd = new SqlCommand("USE \"" + dataBase.Name.Replace("\"", "\"\"") + "\"", Connection as SqlConnection);
                cmd.ExecuteNonQuery();
                var command = new SqlCommand(SELECT_COLUMNS, Connection as SqlConnection);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var tableName = reader["TableName"].ToString();
                        var tableSchema = reader["TableSchema"].ToString();
                        // First throws when a column's table is missing from dataBase.Tables, and
                        // the catch below then ends the whole pass.
                        var table =
                            dataBase.Tables.Where(t => t.Name == tableName && t.TableSchema == tableSchema).First();
                        var column = new ColumnEntity
                        {
                            Name = reader["Column"].ToString(),
                            DataType = reader["Type"].ToString(),
                            IsNullable = Convert.ToBoolean(reader["IsNullable"]),
                            IsPrimaryKey = Convert.ToBoolean(reader["IsPrimaryKey"]),
                            IsForeignKey = Convert.ToBoolean(reader["IsForeignKey"])
                        };

                        // The Columns list is created when the table's first column row arrives.
                        if (table.Columns == null)
                        {
                            table.Columns = new List<ColumnEntity>();
                        }

                        // A repeat row for the same name, matched case-insensitively, only ORs its
                        // key flags into the existing entry; for example, rows Id with PK and Id
                        // with FK merge into one Id with both flags true.
                        var fd = table.Columns.Where(x => x.Name.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (fd != null)
                        {
                            fd.IsForeignKey = column.IsForeignKey || fd.IsForeignKey;
                            fd.IsPrimaryKey = column.IsPrimaryKey || fd.IsPrimaryKey;
                            continue;
                        }
                        column.Table = table;
                        table.Columns.Add(column);
                        columns.Add(column);
                    }
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.ToString());
                return columns;
            }
            return columns;
        }

        /// <summary>
        /// Sets the constraints.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <exception cref="System.ArgumentNullException">dataBase</exception>
        /// <exception cref="System.ArgumentException">Database name is empty</exception>
        private void SetConstraints(DataBaseEntity dataBase)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }
            if (String.IsNullOrEmpty(dataBase.Name))
            {
                throw new ArgumentException("Database name is empty");
            }
            if (Connection.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                var cmd = new SqlCommand("USE \"" + dataBase.Name.Replace("\"", "\"\"") + "\"", Connection as SqlConnection);
                cmd.ExecuteNonQuery();
                var command = new SqlCommand(CONSTRAINTS_LIST, Connection as SqlConnection);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var parentTableName = reader["Parent_Table"].ToString();
                        // The loop leaves parentTable as the matching table, or null once a table
                        // has been passed without a match; break keeps a match from being
                        // overwritten.
                        var parentTable = new TableEntity();

                        foreach (TableEntity t in dataBase.Tables)
                        {
                            if (t.Name == parentTableName && t.TableSchema == reader["Parent_Schema"].ToString())
                            {
                                parentTable = t;
                                break;
                            }
                            parentTable = null;
                        }
                        var rColumn = reader["Ref_KeyCol"].ToString();
                        var refColumn = new ColumnEntity();
                        // When the parent table is not found, refColumn stays a new ColumnEntity
                        // that belongs to no table, so the link below only reaches the child side.
                        if (parentTable != null)
                        {
                            // First throws if the table has no column with that name, and the
                            // catch then ends the whole pass.
                            refColumn = parentTable.Columns.Where(t => t.Name == rColumn).First();
                        }
                        var cTableName = reader["Child_Table"].ToString();
                        var childTable = new TableEntity();

                        foreach (TableEntity t in dataBase.Tables)
                        {
                            if (t.Name == cTableName && t.TableSchema == reader["Child_Schema"].ToString())
                            {
                                childTable = t;
                                break;
                            }
                            childTable = null;
                        }
                        var fkCol = reader["FKey_Col"].ToString();
                        var fkColumn = new ColumnEntity();
                        if (childTable != null)
                        {
                            fkColumn = childTable.Columns.Where(t => t.Name == fkCol).First();
                        }
                        // Links the two columns both ways; a column holds one RefColumn, so when
                        // it is part of several keys, the last row read wins.
                        refColumn.RefColumn = fkColumn; 
                        fkColumn.RefColumn = refColumn;
                    }
                }
            }
            catch (Exception excp)
            {
                // Shows the exception and keeps any links made before it.
                MessageBox.Show(excp.ToString());
                return;
            }
        }
        #endregion
    }
}
