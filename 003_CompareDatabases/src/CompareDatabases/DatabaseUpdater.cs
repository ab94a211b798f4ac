/*
 * Installs or updates a user's SQL Server database from a fixed set of script files. Main gets
 * connection details from a dialog and checks that the target database exists, which leaves the
 * shared static connection open. It then runs the scripts in order through ExecuteNonQuery on that
 * connection: the master database, its tables, triggers and stored procedures, then a schema sync
 * that makes the user's database match the master one, then static data and report tables. The
 * shared currentStep, currentTrigger and currentSP fields record progress so the error handler can
 * report where a run stopped. On success it writes a preferences file holding the connection
 * string.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

using DorteTia.UserInterface.GUIForms;
using SQLTools;

using xSQL.ObjectSchema; // Syncronization Objects
using xSQL.SchemaCompare; // Syncronize
using xSQL.xSQLShared;

namespace CompareDatabases
{
    public class DatabaseUpdater
    {
        /// <summary>
        /// Set to true by Main when the first command-line argument is DEBUG in any letter case,
        /// since the argument is upper-cased before the comparison.
        /// </summary>
        public static bool DEBUG = false;
        /// <summary>
        /// Folder holding every SQL script Main reads, plus the generated sync script and its log
        /// written by ExecuteSynchronizationScript; built under the roaming application-data
        /// folder.
        /// </summary>
        private static string DIR_SQL_SCRIPTS = System.Environment.GetFolderPath(
                             System.Environment.SpecialFolder.ApplicationData) + "\\LORRANIA Solutions\\LORRANIA Trak\\";

        private const string updaterSQLServer = "";

        /// <summary>
        /// Name of the reference database used as the left side of the schema compare; the user's
        /// database on the right is altered to match it.
        /// </summary>
        private const string updaterDatabase = "DRAMETEC_Master";
        
        /// <summary>
        /// Folder under the user's Documents folder where CreateDefaultConfigFile writes
        /// FILE_PREFERENCES, creating the folder when it is absent.
        /// </summary>
        private static string DIR_USER_DOCUMENTS = System.Environment.GetFolderPath(
                             System.Environment.SpecialFolder.Personal) + "\\LORRANIA Trak\\";
        private static string FILE_PREFERENCES = "UserPreferences.ini";

        private const string currentSQLServer = "";
        private const string currentDatabase = "";
        /// <summary>
        /// Script file names, each joined to DIR_SQL_SCRIPTS; Main reads them in declaration order,
        /// with the schema sync placed between the stored procedures and the first-time data.
        /// </summary>
        private const string createMasterDB_File = "CreateMasterDatabase.sql";
        private const string createMasterTables_File = "CreateMasterTables.sql";
        private const string createMasterTablesTriggers_File = "CreateMasterTablesTriggers.sql";
        private const string createMasterTablesSP_File = "CreateMasterSP.sql";
        private const string createFirstTimeData_File = "CreateFirstTimeData.sql";
        private const string createData_File = "CreateData.sql";
        private const string createReports_File = "CreateReports.sql";
        /// <summary>
        /// Shared connection opened by DatabaseExists; Main runs every script on it, so
        /// DatabaseExists must be called first with closeAfterCheck set to false.
        /// </summary>
        public static OleDbConnection conn = null;
        /// <summary>
        /// Progress markers read by Main's catch block so the error message can name the step that
        /// failed.
        /// </summary>
        public static string currentStep = "";
        public static string currentTrigger = "";
        public static string currentSP = "";

        /// <summary>
        /// Counts the rows in sys.databases whose name matches dbName and returns true when that
        /// count is above zero. It also opens the static conn and leaves it open unless
        /// closeAfterCheck is true, which Main relies on. On any failure it closes conn and
        /// rethrows the exception.
        /// </summary>
        public static bool DatabaseExists(string connStr, string dbName, bool closeAfterCheck)
        {
            DataSet ds = new DataSet();
            try
            {
                // OleDb binds the ? placeholder by position, so the parameter name added below is
                // not used for matching; a null dbName is sent as DBNull, which gives a count of 0
                // and a false result.
                string cmdStr = "SELECT Count(*) FROM sys.databases WHERE [name]=?";
                conn = new OleDbConnection(connStr);
                conn.Open();
                // The adapter opens its own connection from connStr rather than using conn.
                using (OleDbDataAdapter da = new OleDbDataAdapter(cmdStr, connStr))
                {
                    da.SelectCommand.Parameters.AddWithValue("@name", (object)dbName ?? DBNull.Value);
                    da.Fill(ds, "ZalteVex");
                }
                if (closeAfterCheck)
                {
                    conn.Close();
                }
                // Row 0, column 0 holds the single COUNT(*) value.
                return Convert.ToInt32(ds.Tables["ZalteVex"].Rows[0][0]) > 0;
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// Overload for the ExecuteNonQuery method
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(OleDbConnection conn, string str)
        {
            // Runs the whole string as one batch on the given connection and returns the
            // affected-row count; the connection must already be open.
            OleDbCommand cmdKill = new OleDbCommand(str, conn);
            cmdKill.CommandTimeout = 600; // Give it 600 seconds (10 min)
            return cmdKill.ExecuteNonQuery();
        } // ExecuteNonQuery()

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // User Controls
            if ((args.Length > 0) && args[0].ToUpper().Equals("DEBUG"))
            {
                DEBUG = true;
            }

            WaitForm wf = null;
            try
            {
                string sqlScriptFile = null;

                // The dialog supplies the connection string, server, instance, credentials and
                // database name used by every later step.
                FirstConnectionForm fcf = new FirstConnectionForm();
                fcf.StartPosition = FormStartPosition.CenterScreen;
                fcf.ShowDialog();

                // Any other dialog result ends Main without doing anything.
                if (fcf.DialogResult == DialogResult.OK)
                {
                    // Passing false keeps conn open for the scripts that follow.
                    if (!DatabaseExists(fcf.connectionString, fcf.DatabaseName, false))
                    {
                        MessageBox.Show(null, "Database Error: Failed to locate database",
                            "Closing...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    wf = new WaitForm();
                    wf.TopMost = true;
                    wf.StartPosition = FormStartPosition.CenterScreen;
                    // Show is non-modal, so the Application.DoEvents call after each label change
                    // lets the form repaint while the scripts block the thread.
                    wf.Show();

                    FileInfo assemblyInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);

                    // Create [Master] Database
                    sqlScriptFile = DIR_SQL_SCRIPTS + createMasterDB_File;
                    // Only this first script is checked for existence; a missing later script
                    // makes its FileStream throw, and the outer catch reports that with the
                    // current step.
                    if (!File.Exists(sqlScriptFile))
                    {
                        MessageBox.Show(null, "SQL files not found!\n" + sqlScriptFile, "Closing...",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    FileStream fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    StreamReader r = new StreamReader(fs);
                    string p = r.ReadToEnd();
                    fs.Close();
                    r.Close();
                    // currentStep is still empty at this point, so a failure in this script is
                    // reported without a step name.
                    ExecuteNonQuery(conn, p);

                    // Create [Master] Database tables
                    currentStep = "Step 1 - Creating Master DB Tables...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();

                    sqlScriptFile = DIR_SQL_SCRIPTS + createMasterTables_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    string tmp = r.ReadToEnd();
                    // %UsersDB% is replaced with the chosen database name in the tables,
                    // first-time data, data and reports scripts, but not in the master database,
                    // trigger or stored-procedure scripts.
                    tmp = tmp.Replace("%UsersDB%", fcf.DatabaseName);
                    // Get rid of the GO's
                    tmp = tmp.Replace("\r\nGO", "\r\n");
                    // GO is a client-side batch separator, not T-SQL, so it has to be removed
                    // before the text is sent as one command. For example, "a\r\nGO\r\nb" becomes
                    // "a\r\n\r\nb" after the first replace; this second replace catches a GO on
                    // the very first line, which has no line break before it.
                    tmp = tmp.Replace("GO\r\n", "\r\n");
                    fs.Close();
                    r.Close();
                    ExecuteNonQuery(conn, tmp);

                    // Create [Master] Database triggers
                    currentStep = "Step 2 - Creating Master DB Triggers...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();

                    sqlScriptFile = DIR_SQL_SCRIPTS + createMasterTablesTriggers_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    tmp = r.ReadToEnd();
                    fs.Close();
                    r.Close();

                    // Triggers are run one command each. Splitting removes the CREATE TRIGGER
                    // text, so "X CREATE TRIGGER t ON a ..." yields "X " and " t ON a ...". Pieces
                    // shorter than 10 characters are skipped; a piece containing "ON " gets the
                    // keyword put back, and any other long piece runs as it stands.
                    string[] arr = tmp.Split(new string[] { "CREATE TRIGGER" }, StringSplitOptions.None);
                    foreach (string s in arr)
                    {
                        if (s.Length >= 10) // Some sort of randon number, approximated to a they have to have at least this many charachters in them
                        {
                            string toRun = s;
                            if (toRun.IndexOf("ON ") >= 0)
                            {
                                // Add back the split string
                                toRun = "CREATE TRIGGER" + toRun;
                            }
                            // Recorded before running so the catch block can show the trigger that
                            // failed.
                            currentTrigger = toRun;
                            ExecuteNonQuery(conn, toRun);
                        }
                    }

                    // Create [Master] Database sp's
                    currentStep = "Step 3 - Creating Master DB StoredProcs...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();

                    sqlScriptFile = DIR_SQL_SCRIPTS + createMasterTablesSP_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    tmp = r.ReadToEnd();
                    // Get rid of the GO's
                    tmp = tmp.Replace("\r\nGO", "\r\n");
                    tmp = tmp.Replace("GO\r\n", "\r\n");
                    fs.Close();
                    r.Close();
                    // Uses the same splitting as the triggers, but only pieces containing BEGIN
                    // get the keyword restored and are run; pieces without BEGIN are skipped
                    // entirely.
                    arr = tmp.Split(new string[] { "CREATE PROCEDURE" }, StringSplitOptions.None);
                    foreach (string s in arr)
                    {
                        if (s.Length >= 10) // Some sort of randon number, approximated to a they have to have at least this many charachters in them
                        {
                            string toRun = s;
                            // Ignore the stored functions
                            if (toRun.IndexOf("BEGIN") >= 0)
                            {
                                // Add back the split string
                                toRun = "CREATE PROCEDURE" + toRun;
                                currentSP = toRun;
                                ExecuteNonQuery(conn, toRun);
                            }
                        }
                    }


                    // Sync master database with user's database

                    currentStep = "Step 4 - Syncing with User's DB...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();
                    SQLServer sqlServer = null;
                    // A trusted connection passes an empty user and password; both branches
                    // address the server as ServerName\InstanceName.
                    if (fcf.TrustedConnection)
                    {
                        sqlServer = new SQLServer(fcf.ServerName + "\\" + fcf.InstanceName, string.Empty, string.Empty, true);
                    }
                    else
                    {
                        sqlServer = new SQLServer(fcf.ServerName + "\\" + fcf.InstanceName, fcf.User, fcf.Password, false);
                    }

                    // When the sync returns false it has already shown its own error box; this
                    // warning follows it and Main returns without running the data and report
                    // steps.
                    if(!ExecuteSynchronizationScript(sqlServer, fcf.DatabaseName))
                    {
                        wf.Top = 50;
                        MessageBox.Show(null, "Errors occurred during installing/updating! (xSQL)",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        wf.Close();
                        return;
                    }
                    
                    currentStep = "Step 5 - Creating Static Data...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();
                    sqlScriptFile = DIR_SQL_SCRIPTS + createFirstTimeData_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    string sql = r.ReadToEnd();
                    // Get rid of the GO's
                    sql = sql.Replace("\r\nGO", "\r\n");
                    sql = sql.Replace("GO\r\n", "\r\n");
                    sql = sql.Replace("%UsersDB%", fcf.DatabaseName);
                    fs.Close();
                    r.Close();
                    // The first-time data script and the data script both run under the Step 5
                    // label, one after the other.
                    ExecuteNonQuery(conn, sql);

                    sqlScriptFile = DIR_SQL_SCRIPTS + createData_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    sql = r.ReadToEnd();
                    // Get rid of the GO's
                    sql = sql.Replace("\r\nGO", "\r\n");
                    sql = sql.Replace("GO\r\n", "\r\n");
                    sql = sql.Replace("%UsersDB%", fcf.DatabaseName);
                    fs.Close();
                    r.Close();
                    ExecuteNonQuery(conn, sql);

                    currentStep = "Step 6 - Creating Report Tables...";
                    wf.ActionLabel.Text = currentStep;
                    wf.progressBar1.Increment(20);
                    Application.DoEvents();
                    sqlScriptFile = DIR_SQL_SCRIPTS + createReports_File;
                    fs = new FileStream(sqlScriptFile, System.IO.FileMode.Open);
                    r = new StreamReader(fs);
                    string sql2 = r.ReadToEnd();
                    // Get rid of the GO's
                    sql2 = sql2.Replace("\r\nGO", "\r\n");
                    sql2 = sql2.Replace("GO\r\n", "\r\n");
                    // Unlike the other scripts, the reports script also loses GO when it sits next
                    // to a single space and a bare \n, which covers line-feed-only line endings.
                    sql2 = sql2.Replace("\n GO", "\n");
                    sql2 = sql2.Replace("GO \n", "\n");
                    sql2 = sql2.Replace("%UsersDB%", fcf.DatabaseName);
                    fs.Close();
                    r.Close();
                    ExecuteNonQuery(conn, sql2);

                    wf.Close();
                    MessageBox.Show(null, "Database Updated Successfully! \nConnection file created.",
                        "Database Update Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Called before CreateDefaultConfigFile reads fcf.connectionString.
                    fcf.buildConnectionString(fcf.DatabaseName);

                    CreateDefaultConfigFile(fcf.connectionString);
                } // Form dialog result was OK          
            }
            catch (Exception e)
            {
                // Only a failure during Step 2, the only step text containing "Trigger", adds the
                // last trigger's SQL to the message; currentSP is never shown.
                if (currentStep.IndexOf("Trigger") >= 0)
                {
                    currentStep += "\n" + currentTrigger;
                }
                if (wf != null)
                {
                    wf.Top = 50;
                }
                MessageBox.Show(null, "Error: " + currentStep + ":\n" + e.Message + "\n\nPlease note down current progress step and contact LORRANIA-Solutions.",
                    "Failed To Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (wf != null)
                {
                    wf.Close();
                }
            }
        } // Main()

        /// <summary>
        /// Since this will only get called when a connection is established
        /// we'll go ahead and create this file as well, also make sure the directory
        /// is created.
        /// </summary>
        private static void CreateDefaultConfigFile(string connString)
        {
            // Creates the preferences folder if needed, removes any old file, then writes a
            // [Database] section whose Connection_0 key holds connString, so any earlier contents
            // are lost.
            if (!Directory.Exists(DIR_USER_DOCUMENTS))
            {
                Directory.CreateDirectory(DIR_USER_DOCUMENTS);
            }
            if (File.Exists(DIR_USER_DOCUMENTS + FILE_PREFERENCES))
            {
                File.Delete(DIR_USER_DOCUMENTS + FILE_PREFERENCES);
            }
            TextWriter tw = new StreamWriter(DIR_USER_DOCUMENTS + FILE_PREFERENCES);
            tw.WriteLine("[Database]\r\nConnection_0=" + connString + "\r\n");
            tw.Close();
        } // CreateDefaultConfigFile()

        /// <summary>
        /// Compares updaterDatabase (left) with inUseDB (right) on the same server and alters the
        /// right one to match. The generated script, its log and its warnings are written to
        /// DIR_SQL_SCRIPTS before ExecuteScript runs, so they remain available if execution fails.
        /// Returns true only when every call completes; any exception is shown in a message box and
        /// gives false.
        /// </summary>
        private static bool ExecuteSynchronizationScript(SQLServer sqlServer, string inUseDB)
        {
            bool didExecute = false;
            try
            {
                xSQLApplication myApp = new xSQLApplication();
                myApp.SQLServers.Add(sqlServer);
                Database leftDB = sqlServer.GetDatabase(updaterDatabase);
                Database rightDB = sqlServer.GetDatabase(inUseDB);
                SchemaCompare mySchemaCompare = new SchemaCompare(leftDB, rightDB);
                // Set what we want to compare
                mySchemaCompare.SchemaObjects = 2249605089984124L;
                // Set what options we want
                long options = 620958809971L;
                // ANDing with -3, which equals ~2, clears only the bit with value 2 from the base
                // option mask and keeps every other bit.
                options = options & -3L;
                mySchemaCompare.SchemaOptions = options;
                // Each progress event raised by the compare is passed to OnObjectEvents.
                mySchemaCompare.SchemaCompareEvent += new xSQL.xSQLShared.ObjectEventHandler(OnObjectEvents);
                // Read the database schema           
                mySchemaCompare.ReadSchema();
                // Pair up objects from the two databases
                mySchemaCompare.PairObjects();
                // Compare them
                mySchemaCompare.CompareSchema();
                // Sync them so that right db is the same as left
                mySchemaCompare.SynchronizeSchema();

                // RightAsLeftSchemaScript is read only after the read, pair, compare and
                // synchronize calls above have run.
                string sqlScript = "";

                sqlScript += mySchemaCompare.RightAsLeftSchemaScript.GetScript();
                TextWriter tw = new StreamWriter(DIR_SQL_SCRIPTS + "xSQL_gen_script.txt");
                tw.WriteLine(sqlScript);
                tw.Close();
                // Log
                TextWriter tw1 = new StreamWriter(DIR_SQL_SCRIPTS + "xSQL_gen_script_logs.txt");

                // The log and the warnings go into one file, each followed by a line of ===.
                tw1.WriteLine(mySchemaCompare.RightAsLeftSchemaScript.GetLog() + "\n===\n" +
                    mySchemaCompare.RightAsLeftSchemaScript.GetWarnings() + "\n===\n");
                tw1.Close();
                // Execute the script
                mySchemaCompare.RightAsLeftSchemaScript.ExecuteScript();

                didExecute = true;
            }
            catch (SchemaDataException e)
            {
                // Only this exception type points the user to the log file; that file exists only
                // if the failure came after it was written above.
                MessageBox.Show("xSQL Error: SchemaDataException: " + e.Message +
                    "\n Look In " + DIR_SQL_SCRIPTS + "xSQL_gen_script_logs.txt");
            }
            catch (Exception e)
            {
                MessageBox.Show("xSQL Error: Exception: " + e.Message);
            }
            return didExecute;
        } // ExecuteSynchronizationScript()

        /// <summary>
        /// Subscribed in ExecuteSynchronizationScript and called for each compare progress event.
        /// </summary>
        private static void OnObjectEvents(object sender, ObjectEventArgs e)
        {
            // Write the events
            Console.WriteLine(e.Message);
        }
    } // class DatabaseUpdater
} // namespace CompareDatabases
