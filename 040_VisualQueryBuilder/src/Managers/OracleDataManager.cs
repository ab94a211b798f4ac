/*
 * Loads an Oracle schema into a DataBaseEntity model and runs ad hoc queries over the shared OLE
 * DB connection. GetDataBase fills the model in a fixed order: GetTables builds the table list,
 * GetColumns attaches columns to those tables by name, and SetConstraints links foreign-key
 * columns to the columns they reference. Each of those steps needs the step before it, because it
 * looks up tables or columns that only exist once that step has run. All three dictionary queries
 * filter on the connection login in upper case as the owner. Column and constraint failures are
 * caught and shown as error dialogs on the UI thread, so the caller gets a partly filled model
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Model;

namespace VisualQueryBuilder.Managers
{
    public class OracleDataManager : DataManager
    {
        /// <summary>
        /// Lists both tables and views owned by one user, marking each with a TABLE_TYPE; the two
        /// positional ? placeholders must each be given the owner.
        /// </summary>
        const string SELECT_TABLES = @"(SELECT OWNER, TABLE_NAME,'BASE TABLE' as TABLE_TYPE 
                                                FROM all_tables WHERE owner = ? 
                                                UNION SELECT OWNER, VIEW_NAME, 'VIEW' as TABLE_TYPE 
                                                FROM all_views WHERE owner = ?) 
                                                ORDER BY TABLE_NAME ASC";

        /// <summary>
        /// Returns one row per column and constraint it belongs to; the LEFT JOIN keeps columns
        /// with no constraint, so a column in both a primary and a foreign key comes back as two
        /// rows that GetColumns merges.
        /// </summary>
        const string SELECT_COLUMNS = @"SELECT DISTINCT T.TABLE_NAME, CL.COLUMN_NAME, CL.DATA_LENGTH, CL.DATA_TYPE,
                                                    CASE 
                                                       WHEN CL.NULLABLE = 'Y' THEN 1
                                                       ELSE 0
                                                     END AS ""IsNullable"",
                                                    CASE
                                                       WHEN CC.CONSTRAINT_NAME IN (SELECT CONSTRAINT_NAME
                                                                                FROM   all_constraints
                                                                                WHERE  CONSTRAINT_TYPE = 'P') THEN 1
                                                       ELSE 0
                                                     END AS ""IsPrimaryKey"",
                                                     CASE
                                                       WHEN CC.CONSTRAINT_NAME IN (SELECT CONSTRAINT_NAME
                                                                                FROM   all_constraints
                                                                                WHERE  CONSTRAINT_TYPE = 'R') THEN 1
                                                       ELSE 0
                                                     END AS ""IsForeignKey""
                                                    FROM all_tables T JOIN all_tab_columns CL ON T.TABLE_NAME = CL.TABLE_NAME
                                                    LEFT JOIN ALL_CONS_COLUMNS CC
                                                       ON CL.OWNER = CC.OWNER
                                                          AND CL.TABLE_NAME = CC.TABLE_NAME
                                                          AND CL.COLUMN_NAME = CC.COLUMN_NAME
                                                    WHERE CL.owner = ?
                                                    UNION
                                                    SELECT DISTINCT T.VIEW_NAME as TABLE_NAME, CL.COLUMN_NAME, CL.DATA_LENGTH, CL.DATA_TYPE,
                                                    CASE 
                                                       WHEN CL.NULLABLE = 'Y' THEN 1
                                                       ELSE 0
                                                     END AS ""IsNullable"",
                                                    CASE
                                                       WHEN CC.CONSTRAINT_NAME IN (SELECT  CONSTRAINT_NAME
                                                                                FROM   all_constraints
                                                                                WHERE  CONSTRAINT_TYPE = 'P') THEN 1
                                                       ELSE 0
                                                     END AS ""IsPrimaryKey"",
                                                     CASE
                                                       WHEN CC.CONSTRAINT_NAME IN (SELECT  CONSTRAINT_NAME
                                                                                FROM   all_constraints
                                                                                WHERE  CONSTRAINT_TYPE = 'R') THEN 1
                                                       ELSE 0
                                                     END AS ""IsForeignKey""
                                                    FROM all_views T JOIN all_tab_columns CL ON T.VIEW_NAME = CL.TABLE_NAME
                                                    LEFT JOIN ALL_CONS_COLUMNS CC
                                                       ON CL.OWNER = CC.OWNER
                                                          AND CL.TABLE_NAME = CC.TABLE_NAME
                                                          AND CL.COLUMN_NAME = CC.COLUMN_NAME
                                                     WHERE CL.owner = ?";

        /// <summary>
        /// Pairs each foreign-key column with the column it references; joining on position keeps
        /// the columns of a composite key matched in order, e.g. (A,B) referencing (X,Y) gives A-X
        /// and B-Y.
        /// </summary>
        const string CONSTRAINTS_LIST = @"SELECT
                                                    col.table_name as foreign_table,
                                                    col.column_name as foreign_column,
                                                    rel.table_name as ref_table,
                                                    rel.column_name as ref_column
                                                FROM
                                                    user_tab_columns col
                                                    join user_cons_columns con 
                                                      on col.table_name = con.table_name 
                                                     and col.column_name = con.column_name
                                                    join user_constraints cc 
                                                      on con.constraint_name = cc.constraint_name
                                                    join user_cons_columns rel 
                                                      on cc.r_constraint_name = rel.constraint_name 
                                                     and con.position = rel.position
                                                WHERE
                                                  cc.constraint_type = 'R' and cc.owner = ?";

        /// <summary>
        /// Loads the editable descriptions into the finished model as the last step of GetDataBase.
        /// </summary>
        private IMetaDataManager _metaDataManager;

        public OracleDataManager(ConnectionModel model):base(model) 
        {
            _metaDataManager = new MetaDataManager();
        }

        /// <summary>
        /// Returns an open reader on the shared connection; the caller owns it and must close it.
        /// </summary>
        public override IDataReader ExecuteQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException("Query is null or empty");
            }

            OleDbCommand cmd = new OleDbCommand(query, Connection as OleDbConnection);

            // On failure the command is cancelled and disposed before the original exception is
            // rethrown; on success the command stays alive behind the returned reader.
            try
            {
                OleDbDataReader reader = cmd.ExecuteReader();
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
        /// Throws on an empty name; the name is only stored on the model, and the objects loaded
        /// are always those owned by the login.
        /// </summary>
        public override VisualQueryBuilder.Entities.DataBaseEntity GetDataBase(string dataBaseName)
        {
            if (string.IsNullOrEmpty(dataBaseName))
            {
                throw new ArgumentException("Datasource name is empty");
            }

            DataBaseEntity dbModel = new DataBaseEntity() { Name = dataBaseName };
    
            dbModel.Tables = new List<TableEntity>();
            // Columns and constraints are looked up inside this list, so it must be filled first.
            dbModel.Tables = GetTables();
            GetColumns(dbModel);
            SetConstraints(dbModel);
    
            _metaDataManager.LoadMetaData(dbModel);
            return dbModel;
        }

        public override List<string> GetDataBaseNames()
        {
            List<string> listOfDataBases = new List<string>();
            OleDbCommand cmd = new OleDbCommand("SELECT USER AS NAME FROM DUAL", Connection as OleDbConnection);
            using (OleDbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    listOfDataBases.Add(reader["Name"].ToString());
                }
            }
            return listOfDataBases;
        }

        private List<TableEntity> GetTables()
        {
            List<TableEntity> listOfTables = new List<TableEntity>();
            // Oracle keeps unquoted object names in upper case, so the owner filter needs the
            // login upper-cased to match.
            string owner = MainWindow.Connection.Login.ToUpper();
            OleDbDataAdapter adapter = new OleDbDataAdapter(SELECT_TABLES, Connection as OleDbConnection);
            // OLE DB binds ? placeholders by position, so these names carry no meaning and only
            // the order of the two calls matters.
            adapter.SelectCommand.Parameters.AddWithValue("owner1", owner);
            adapter.SelectCommand.Parameters.AddWithValue("owner2", owner);
            DataTable tableData = new DataTable();
            adapter.Fill(tableData);

            foreach (DataRow row in tableData.Rows)
            {
                TableEntity table = new TableEntity()
                {
                    TableCatalog = row["OWNER"].ToString(),
                    Name = row["TABLE_NAME"].ToString().ToUpper(),
                    TableSchema = MainWindow.Connection.Login.ToUpper(),
                    TableType = row["TABLE_TYPE"].ToString()
                };

                listOfTables.Add(table);
            }

            // Sorted again after upper-casing so the list order follows the stored Name.
            return listOfTables.OrderBy(p => p.Name).ToList();
        }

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

            List<ColumnEntity> listOfColumns = new List<ColumnEntity>();

            // Gives every table an empty list up front, so tables with no column rows still end
            // with a usable list.
            foreach (TableEntity table in dataBase.Tables)
            {
                if (table.Columns == null)
                {
                    table.Columns = new List<ColumnEntity>();
                }
            }

            try
            {
                string owner = MainWindow.Connection.Login.ToUpper();
                OleDbDataAdapter adapter = new OleDbDataAdapter(SELECT_COLUMNS, Connection as OleDbConnection);
                adapter.SelectCommand.Parameters.AddWithValue("owner1", owner);
                adapter.SelectCommand.Parameters.AddWithValue("owner2", owner);
                DataTable tableColumns = new DataTable();
                adapter.Fill(tableColumns);

                foreach (DataRow column in tableColumns.Rows)
                {
                    string tableName = column["TABLE_NAME"].ToString().ToUpper();
                    // First throws when no table has this name; the catch below then shows the
                    // error and the remaining rows are not read.
                    TableEntity table = dataBase.Tables.Where(t => t.Name == tableName).First();

                    ColumnEntity currentColumn = new ColumnEntity()
                    {
                        Name = column["COLUMN_NAME"].ToString().ToUpper(),
                        DataType = column["DATA_TYPE"].ToString().ToUpper() + " " + column["DATA_LENGTH"].ToString().ToUpper(),
                        IsNullable = Convert.ToBoolean(column["IsNullable"]),
                        IsPrimaryKey = Convert.ToBoolean(column["IsPrimaryKey"]),
                        IsForeignKey = Convert.ToBoolean(column["IsForeignKey"]),
                    };

                    if (table.Columns == null)
                    {
                        table.Columns = new List<ColumnEntity>();
                    }

                    // A column seen before on this table came from another constraint row; the
                    // match ignores case.
                    var findResult = table.Columns.Where(x => x.Name.Equals(currentColumn.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    // Merges the key flags with OR: rows (PK 1, FK 0) and (PK 0, FK 1) for the
                    // same column leave it marked as both.
                    if (findResult != null)
                    {
                        findResult.IsForeignKey = (currentColumn.IsForeignKey || findResult.IsForeignKey);
                        findResult.IsPrimaryKey = (currentColumn.IsPrimaryKey || findResult.IsPrimaryKey);
                    }
                    else
                    {
                        currentColumn.Table = table;
                        table.Columns.Add(currentColumn);
                        // Only first sightings are returned, so each column appears once in the
                        // result.
                        listOfColumns.Add(currentColumn);
                    }
                }

                foreach (TableEntity table in dataBase.Tables)
                {
                    // Sorts each table's columns by name once all rows are merged.
                    if (table.Columns.Count > 1)
                    {
                        table.Columns = table.Columns.OrderBy(p => p.Name).ToList();
                    }
                }
            }
            catch(Exception ex)
            {
                // Reports through the application dispatcher so the dialog opens on the UI thread
                // even when loading runs elsewhere; whatever columns were added before the failure
                // are kept.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => { MessagesManager.Create(MessageType.Error, "An error occured while retrieving service data.", ex); }));
            }
            return listOfColumns;
        }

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

            try
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter(CONSTRAINTS_LIST, Connection as OleDbConnection);
                adapter.SelectCommand.Parameters.AddWithValue("owner", MainWindow.Connection.Login.ToUpper());
                DataTable tableColumns = new DataTable();
                adapter.Fill(tableColumns);

                foreach (DataRow row in tableColumns.Rows)
                {
                    // DataRow lookup by column name ignores case, so this mixed-case name matches
                    // the FOREIGN_TABLE column the query returns.
                    string tableName = row["Foreign_Table"].ToString();

                    TableEntity foreignTable = new TableEntity();

                    // Each table that does not match sets the result to null, so the loop ends
                    // with either the matching table or null.
                    foreach (TableEntity table in dataBase.Tables)
                    {
                        if (table.Name.ToUpper() == tableName.ToUpper())
                        {
                            foreignTable = table;
                            break;
                        }
                        else
                        {
                            foreignTable = null;
                        }
                    }

                    string columnName = row["Foreign_Column"].ToString();
                    ColumnEntity foreignColumn = new ColumnEntity();

                    if (foreignTable != null)
                    {
                        // First throws when the table has no column of that name, which ends the
                        // loop through the catch below.
                        foreignColumn = foreignTable.Columns.Where(t => t.Name.ToUpper() == columnName.ToUpper()).First(); 
                    }

                    string columnForeignRefName = row["Ref_Table"].ToString();

                    TableEntity foreignRefTable = new TableEntity();

                    foreach (TableEntity table in dataBase.Tables)
                    {
                        if (table.Name.ToUpper() == columnForeignRefName.ToUpper())
                        {
                            foreignRefTable = table;
                            break;
                        }
                        else
                        {
                            foreignRefTable = null;
                        }
                    }

                    columnName = row["Ref_Column"].ToString();
                    ColumnEntity foreignRefColumn = new ColumnEntity();

                    if (foreignRefTable != null)
                    {
                        foreignRefColumn = foreignRefTable.Columns.Where(t => t.Name.ToUpper() == columnName.ToUpper()).First();
                    }

                    // The link is set in both directions, so either side of a relation can reach
                    // the other.
                    foreignColumn.RefColumn = foreignRefColumn;
                    foreignRefColumn.RefColumn = foreignColumn;
                }
            }
            catch (Exception ex)
            {
                // Constraints linked before the failure stay in place.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => { MessagesManager.Create(MessageType.Error, "An error occured while retrieving service data.", ex); }));
            }
        }
    }
}
