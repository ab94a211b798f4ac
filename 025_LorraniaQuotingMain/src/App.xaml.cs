/*
 * Starts the quoting application. Startup routes exceptions to one handler, initializes the client
 * libraries, loads the Normal theme as the application resources and configures log4net. It exits
 * if the user preferences file is missing; otherwise it creates a named mutex, checks the database
 * version, then shows and initializes the main window. Any exception from startup or later
 * UI-thread work ends in ProcessException, which reports it and closes the application.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using log4net.Config;

using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using CysaVio;
using log4net;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Lorrania.QuotingMain
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        public static IntPtr ipMutexAttr = new IntPtr(0);

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // Attached first, so exceptions that escape later UI-thread work also reach
            // ProcessException.
            DispatcherUnhandledException += App_DispatcherUnhandledException;

            try
            {
                ZalteVex.Initialize(true, e);
                LorraniaUI.Initialize();
                LorraniaUI.InitializeQuoteIt();

                #region Load Resource Dictionary

                // The theme is stored in UIManager and also replaces the application's whole
                // resource dictionary.
                UIManager.CurrentResourceDictionary =
                    (ResourceDictionary)Application.LoadComponent(
                    new Uri("/Lorrania.Client;component/Themes/Normal.xaml", UriKind.Relative)
                    );
                Resources = UIManager.CurrentResourceDictionary;

                #endregion

                // With no arguments, log4net reads its settings from the application configuration
                // file.
                XmlConfigurator.Configure();


                // When the file is missing, the program exits with code 0, so nothing after this
                // block runs.
                if (File.Exists(ZalteVex.FILE_USER_PREFERENCES_PATH) == false) //pref file missing
                {
                    Util.SetTrailConnectionSetup(2);
                    Environment.Exit(0);
                }
                 
                // The mutex is created without initial ownership, and the returned handle is not
                // kept.
                CreateMutex(ipMutexAttr, false, "LorraniaQuotingMutex");                  
                ZalteVexDataUtil.CheckDatabaseVersion(1);

                QuotingMain q = new QuotingMain();
                // The window is shown before Initialize runs.
                q.Show();
                q.Initialize();
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ProcessException(e.Exception);
            // ProcessException still closes the application afterwards.
            e.Handled = true; // stop bubbling up to the UI
        }

        private void ProcessException(Exception ex)
        {
            bool handled = false;

            // Only connection errors outside DEBUG get the setup offer; every other exception gets
            // the generic message.
            if (ZalteVex.DEBUG == false && ex.GetType() == typeof(SqlException))
            {
                SqlException sqlException = ex as SqlException;
                if (Lorrania.Client.Util.Util.IsConnectionError(sqlException))
                {
                    string details = ex.ToString();
                    // A 350-character text shows its first 200 characters followed by "...".
                    if (ex.ToString().Length > 200)
                    {
                        details = ex.ToString().Substring(0, 200) + "...";
                    }

                    MessageBox.Show("Cannot initialize program! \nDatabase connection error: \n\n" + details,
                        "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    RunDBSetupYesNoDialog();
                    handled = true;
                }
            }

            if (handled == false)
            {
                MessageBox.Show(string.Format("Exception: {0}", ex.ToString()),
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Runs on every path, so any exception that reaches here ends the application.
            UIManager.CloseApplication();
        }

        private void RunDBSetupYesNoDialog()
        {
            // No is the default answer.
            if (MessageBox.Show("Run Database Connection Setup?",
                "Setup", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)
                == MessageBoxResult.Yes)
            {
                ZalteVex.RunDBConnectionSetupApp();
            }
        }
    }
}
#pragma warning restore 1591
