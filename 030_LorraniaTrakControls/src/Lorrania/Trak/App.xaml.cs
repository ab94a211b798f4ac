/*
 * Starts the Trak WPF application and routes every startup or UI-thread failure to one error
 * handler. The startup handler initializes the systems and UI, installs the normal theme as the
 * application resources and configures log4net. If the user preferences file is missing, it marks
 * connection setup as incomplete and exits; otherwise it creates a named mutex, checks the
 * database version, shows the main window and may refresh the report cache. Exceptions from
 * startup, and unhandled ones on the dispatcher, reach ProcessException, which shows a message and
 * closes the application.
 */
using System.Windows.Threading;
using CysaVio;
using Lorrania.Controls;
using System.IO;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;

using System;
using System.Data.SqlClient;
using System.Windows;


namespace Lorrania.Trak
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	///
	public partial class App : Application
	{
        /// <summary>
        /// A zero pointer passed as CreateMutex's security attributes, so the mutex gets the
        /// default security descriptor.
        /// </summary>
        public static IntPtr ipMutexAttr = new IntPtr(0);

        /// <summary>
        /// Win32 CreateMutex; with SetLastError set, a failure code can be read with
        /// Marshal.GetLastWin32Error after the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(
               IntPtr lpMutexAttributes,
               bool bInitialOwner,
               string lpName);


        /// <summary>
        /// The handler is subscribed first so that errors thrown on the UI thread later in the
        /// session also reach ProcessException.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            //Start App
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;

            // Any exception from these steps ends in ProcessException, which closes the
            // application.
            try
            {
                // initialize systems
                ZalteVex.Initialize(finalization: true, eventArgs: e);    // initialize meSystem and all of its subsystems
                LorraniaUI.Initialize();     // initialize the whole UI system of trak
                LorraniaUI.InitializeTrak(); // initialize the UI of trak

                // load the normal theme and use it as the application resources
                UIManager.CurrentResourceDictionary = (ResourceDictionary)Application.LoadComponent(new Uri("/Lorrania.Client;component/Themes/Normal.xaml", UriKind.Relative));
                // The theme replaces the whole application resource dictionary rather than being
                // merged into it.
                this.Resources = UIManager.CurrentResourceDictionary;
                
                // configure the log4net
                log4net.Config.XmlConfigurator.Configure();

                // run trak if there is already an existing user preference
                if (!File.Exists(ZalteVex.FILE_USER_PREFERENCES_PATH))
                {
                    // Environment.Exit ends the process at once, so the mutex, database check and
                    // window below are never reached on this path.
                    Client.Util.Util.SetTrailConnectionSetup(State_ConnectionSetup.IncompleteGeneration);
                    
                    Environment.Exit(0);
                }
                 
                // named mutex that marks Trak as running
                CreateMutex(App.ipMutexAttr, false, "DrameTecMutex");

                // check the DB version
                Client.Util.ZalteVexDataUtil.CheckDatabaseVersion((int)ZalteVexData.Application.Trak);

                // The window is shown before Initialize is called on it.
                Trak w = new Trak();
                w.Show();
                w.Initialize();

                // refresh the report cache
                if (ZalteVex.REPORT_CACHING)
                {
                    LorraniaReport report = new LorraniaReport();
                    // These steps run only when report caching is on; msg and result receive the
                    // outcome but nothing here reads them.
                    Client.Report.Report.LoadReportFromBinary(report, null);
                    string msg = string.Empty;
                    int result = 0;
                    Client.Report.Report.ProcessReport(null, string.Empty, Client.Report.Report.ReportOutput.Export, Client.Report.Report.ReportAction.Refresh, true,
                        out msg, out result);
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Handles exceptions that escape on the dispatcher thread after startup.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // ProcessException still closes the application; Handled only stops WPF's default
            // unhandled-exception behaviour.
            ProcessException(e.Exception);
            
            // prevent the application from being closed unexpectally
            e.Handled = true;
        }

        private void ProcessException(Exception ex)
        {
            bool doNormal = true;
            // Only outside debug mode, and only when the exception is exactly a SqlException;
            // everything else shows the full exception text.
            if (!ZalteVex.DEBUG && ex.GetType() == typeof(SqlException))
            {
                SqlException sqlEx = ex as SqlException;

                if (Lorrania.Client.Util.Util.IsConnectionError(sqlEx)) // for database connectivity error
                {
                    string exString = ex.ToString();
                    // Long text is cut to fit the box: a 350-character text becomes its first 200
                    // characters plus "...", 203 in all.
                    if (ex.ToString().Length > 200)
                        exString = ex.ToString().Substring(0, 200) + "...";
                    
                    MessageBox.Show("Cannot initialize program! \nDatabase connection error: \n\n" + exString, "Error",MessageBoxButton.OK, MessageBoxImage.Error);
                   
                    // Clearing doNormal stops a second, generic error box after this one.
                    RunDBSetupYesNoDialog();
                    doNormal = false;
                }
            }

            if (doNormal) // else do normal
                MessageBox.Show(String.Format("Exception: {0}", ex.ToString()), "Error", MessageBoxButton.OK, MessageBoxImage.Error);

            // Reached on every path, so each handled exception ends the application.
            UIManager.CloseApplication();
        }

        private void RunDBSetupYesNoDialog()
        {
            MessageBoxResult result;

            // No is the default button, so pressing Enter does not start the setup.
            result = MessageBox.Show("Run Database Connection Setup?", "Setup", 
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

            if (result == MessageBoxResult.Yes)
            {
                ZalteVex.RunDBConnectionSetupApp();
            }
        }
    }
}
