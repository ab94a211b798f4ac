/*
 * Builds a database model from an ODBC data source. GetDataBase names it after the upper-cased
 * login, fills its tables from the ODBC Tables schema, then attaches columns from the Columns
 * schema by matching table names, and finally passes the result to the metadata manager. Schema
 * reads open their own short-lived connection from the DSN string, while ExecuteQuery runs queries
 * on the inherited Connection. Schema read failures are shown to the user, and the lists gathered
 * so far are returned instead of an exception. Columns are created with key flags false, and no
 * key links are read.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Model;

using Irony.Parsing;


#endregion

namespace VisualQueryBuilder.Managers
{
    public class DSNDataManager : DataManager
    {
        #region Fields

        public string mSelectedTable;
        private IMetaDataManager _metaDataManager;

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Each instance gets its own MetaDataManager, which GetDataBase uses as its last step.
        /// </summary>
        public DSNDataManager(ConnectionModel model)
            : base(model)
        {
            _metaDataManager = new MetaDataManager();   
        }

        #endregion

        #region Methods: PUBLIC

        /// <summary>
        /// Runs the query on the inherited Connection, cast to OdbcConnection, and returns the open
        /// reader; the caller owns the reader and must dispose it. Null or empty text is rejected
        /// before any command is built.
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
                // On failure the command is cancelled and disposed, then the original exception is
                // rethrown with its stack trace intact.
                cmd.Cancel();
                cmd.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Order matters: tables must be loaded before GetColumns, which only attaches columns to
        /// tables already in the list, and metadata is loaded last so it sees every table and
        /// column. A null or empty name throws ArgumentException.
        /// </summary>
        public override DataBaseEntity GetDataBase(string dataBaseName)
        {
            if (string.IsNullOrEmpty(dataBaseName))
            {
                throw new ArgumentException("Datasource name is empty");
            }

            var dataBase = new DataBaseEntity { Name = dataBaseName };

            dataBase.Tables = new List<TableEntity>();            

            // Replaces the empty list above. GetTables never returns null, so a failed schema read
            // still leaves an empty, sorted list.
            dataBase.Tables = GetTables();

            GetColumns(dataBase);
            // For ODBC sources SetConstraints only repeats the argument checks, so no key
            // relationships are set.
            SetConstraints(dataBase);
            _metaDataManager.LoadMetaData(dataBase);

            return dataBase;
        }

        #endregion

        #region Methods: PRIVATE

        /// <summary>
        /// The ODBC source exposes a single database, named after the upper-cased login of the
        /// connection held by MainWindow; for example, login app gives the list [APP].
        /// </summary>
        public override List<string> GetDataBaseNames()
        {
            return new List<string> { MainWindow.Connection.Login.ToUpper() };
        }

        /// <summary>
        /// Reads the Tables schema collection on a separate connection opened from the DSN string,
        /// which the using block closes before any rows are processed. Each row becomes a
        /// TableEntity of type BASE TABLE whose schema is the upper-cased login. The list is sorted
        /// by name on both the success path and the failure path.
        /// </summary>
        private List<TableEntity> GetTables()
        {
            var tables = new List<TableEntity>();

            try
            {
                DataTable schema;
                using (var conn = new OdbcConnection(ConnectionModel.DSN.ToString()))
                {
                    conn.Open();

                    schema = conn.GetSchema(OdbcMetaDataCollectionNames.Tables);
                }

                foreach (DataRow row in schema.Rows)
                {
                    try
                    {
                        string tableName = String.Empty;

                        // Names that contain $ are wrapped in double quotes after upper-casing, so
                        // Sheet1$ becomes "SHEET1$". GetColumns strips these quotes again when it
                        // matches rows to tables.
                        if (row["TABLE_NAME"].ToString().Contains("$"))
                        {
                            tableName = '"' + row["TABLE_NAME"].ToString().ToUpper() + '"';
                        }
                        else
                        {
                            tableName = row["TABLE_NAME"].ToString().ToUpper();
                        }

                        var table = new TableEntity
                        {
                            TableCatalog = row["TABLE_QUALIFIER"].ToString(),
                            Name = tableName,
                            TableSchema = MainWindow.Connection.Login.ToUpper(),
                            TableType = "BASE TABLE"
                        };

                        tables.Add(table);
                    }
                    catch
                    {
                        // Fallback when reading a row throws: the row is still added, with the
                        // upper-cased login used as its catalog in place of TABLE_QUALIFIER.
                        string tableName = String.Empty;

                        if (row["TABLE_NAME"].ToString().Contains("$"))
                        {
                            tableName = '"' + row["TABLE_NAME"].ToString().ToUpper() + '"';
                        }
                        else
                        {
                            tableName = row["TABLE_NAME"].ToString().ToUpper();
                        }

                        var table = new TableEntity
                        {
                            TableCatalog = MainWindow.Connection.Login.ToUpper(),
                            Name = tableName,
                            TableSchema = MainWindow.Connection.Login.ToUpper(),
                            TableType = "BASE TABLE"
                        };

                        tables.Add(table);                       
                    }
                }

                tables = tables.OrderBy(p => p.Name).ToList();
            }
            catch (Exception ex)
            {
                // A failure to open the connection or read the schema is shown in a message box.
                // The tables gathered so far are returned sorted, so callers never see this
                // exception.
                MessageBox.Show("Failed to open database schema." + '\n' + '\n' + "Message is: " + ex.Message);
                return tables = tables.OrderBy(p => p.Name).ToList();
            }

            return tables;

        }

        /// <summary>
        /// Reads the Columns schema collection on its own DSN connection and attaches each row to
        /// the table whose quote-stripped name equals the row's upper-cased TABLE_NAME. Rows for
        /// unknown tables are skipped. Returns a flat list of the added columns. A null database or
        /// an empty name throws, while schema errors are reported and the partial list is returned.
        /// </summary>
        private List<ColumnEntity> GetColumns(DataBaseEntity dataBase)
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
            
            // Gives every table a column list before the loop, so a table with no schema rows ends
            // up with an empty list rather than null.
            foreach (var table in dataBase.Tables)
            {
                if (table.Columns == null)
                {
                    table.Columns = new List<ColumnEntity>();
                }
            }

            try
            {
                DataTable schema;
                using (var conn = new OdbcConnection(ConnectionModel.DSN.ToString()))
                {
                    conn.Open();

                    schema = conn.GetSchema(OdbcMetaDataCollectionNames.Columns);
                }
                // Declared once outside the loop but reassigned for every matched row, so no value
                // carries over from one row to the next.
                var nullable = false;

                foreach (DataRow row in schema.Rows)
                {
                    var tableName = row["TABLE_NAME"].ToString().ToUpper();

                    try
                    {
                        // Quotes added by GetTables are removed before comparing, so the stored
                        // name "SHEET1$" matches a row whose table is SHEET1$.
                        if (dataBase.Tables.Count(t => t.Name.Replace("\"", "").ToString() == tableName) > 0)
                        {                           
                            var table = dataBase.Tables.Where(t => t.Name.Replace("\"", "").ToString() == tableName).First();

                            // The ODBC NULLABLE field is 1 for nullable columns; any other value
                            // is treated as not nullable.
                            if (row["NULLABLE"].ToString().Contains("1"))
                            {
                                nullable = true;
                            }
                            else
                            {
                                nullable = false;
                            }
                            

                            // The data type joins the type name and the length; for example,
                            // TYPE_NAME varchar and LENGTH 50 give VARCHAR 50.
                            var column = new ColumnEntity
                            {
                                Name = row["COLUMN_NAME"].ToString().ToUpper(),
                                DataType = row["TYPE_NAME"].ToString().ToUpper() + " " + row["LENGTH"].ToString().ToUpper(),
                                IsNullable = nullable,
                                IsPrimaryKey = false,
                                IsForeignKey = false
                            };

                            if (table.Columns == null)
                            {
                                table.Columns = new List<ColumnEntity>();
                            }

                            var currentColumn = table.Columns.Where(x => x.Name.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                            column.Table = table;
                            table.Columns.Add(column);
                            columns.Add(column);
                        }
                    }
                    catch
                    {
                        // Fallback when a field of the row cannot be read: the column is still
                        // added, but with only the type name (no length) and marked not nullable.
                        if (dataBase.Tables.Count(t => t.Name.Replace("\"", "").ToString() == tableName) > 0)
                        {
                            var table = dataBase.Tables.Where(t => t.Name.Replace("\"", "").ToString() == tableName).First();
                            nullable = false;
                            var column = new ColumnEntity
                            {
                                Name = row["COLUMN_NAME"].ToString().ToUpper(),
                                DataType = row["TYPE_NAME"].ToString().ToUpper(),
                                IsNullable = nullable,
                                IsPrimaryKey = false,
                                IsForeignKey = false
                            };

                            if (table.Columns == null)
                            {
                                table.Columns = new List<ColumnEntity>();
                            }

                            var currentColumn = table.Columns.Where(x => x.Name.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                            column.Table = table;
                            table.Columns.Add(column);
                            columns.Add(column);
                        }
                    }
                }
                // Columns are sorted by name within each table; a table with zero or one column is
                // left unchanged.
                foreach (var tabledata in dataBase.Tables)
                {
                    if (tabledata.Columns.Count > 1)
                    {
                        tabledata.Columns = tabledata.Columns.OrderBy(p => p.Name).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is raised through the application dispatcher, so the message is
                // created on the UI thread. The columns collected so far are still returned.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessagesManager.Create(MessageType.Error, "An error occured while retrieving service data.", ex);
                }));
            }
            return columns;
        }

        /// <summary>
        /// Validates the arguments only; this method gives an ODBC source no primary or foreign key
        /// links.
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
        }

        #endregion
    }
}
