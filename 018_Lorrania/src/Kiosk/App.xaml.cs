/*
 * Starts the kiosk WPF application. It loads the shared theme and the kiosk resources, configures
 * log4net, and checks for the user preferences file, offering a database connection setup if the
 * file is missing. It then creates, shows and initializes the main window. Any exception thrown
 * during startup, and any unhandled exception on the dispatcher, goes to ProcessException, which
 * reports the error and then closes the application.
 */
using System.Windows;
using Lorrania.Controls;
using System.Windows.Threading;
using Lorrania.Client.UIManager;
using Lorrania.Kiosk.UIManager;
using CysaVio;

namespace Lorrania.Kiosk
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Everything after this point is covered, so a failure while loading resources or
            // creating the window goes to ProcessException instead of escaping the handler.
            try
            {
                // Initialize at application start so that all classes will work
                CysaVio.ZalteVex.Initialize(true, e);

                // Load generic theme
                Lorrania.Client.UIManager.UIManager.CurrentResourceDictionary = Application.LoadComponent(
                    new System.Uri("/Lorrania.Client;component/Themes/Kios.xaml",
                        System.UriKind.Relative)) as ResourceDictionary;
                // Replaces the application's resource dictionary with the theme dictionary, so
                // later merges go into the theme dictionary.
                this.Resources = Lorrania.Client.UIManager.UIManager.CurrentResourceDictionary;

                // Kiosk-specific resources are merged into the theme dictionary, so one lookup
                // through Resources finds entries from both.
                ResourceDictionary dict = new ResourceDictionary();
                dict.Source = new System.Uri("../Resources/KioskResources.xaml", System.UriKind.Relative);
                this.Resources.MergedDictionaries.Add(dict);

                // Must be below Initialize
                log4net.Config.XmlConfigurator.Configure();

                // A missing preferences file leads to the setup prompt; if the file exists,
                // startup goes straight to creating the window.
                if (!System.IO.File.Exists(CysaVio.ZalteVex.FILE_USER_PREFERENCES_PATH))
                {
                    // Set when the user declines setup or when the setup tool reports failure; in
                    // either case no window is created.
                    bool willClose = false;
                    if (MessageBox.Show("Config file not found! \nRun Database Connection Setup?", "Setup",
                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        if (!CysaVio.ZalteVex.RunDBConnectionSetupApp())
                        {
                            willClose = true;
                        }
                    }
                    else
                    {
                        willClose = true;
                    }

                    if (willClose)
                    {
                        // Cannot use Environment.Exit as it will throw exception "Cannot access a disposed object."
                        Lorrania.Client.UIManager.UIManager.CloseApplication();

                        // End this applcation
                        return;
                    }
                }

                // Create the startup window
                MainWindow wnd = new MainWindow();

                // Show main windows
                wnd.Show();

                // Initialize 
                wnd.Initialize();
            }
            catch (System.Exception ex)
            {
                // The full exception text is shown here first, and ProcessException then shows its
                // own message, so a startup failure produces two dialogs before the application
                // closes.
                MessageBox.Show("Error: " + ex.ToString());
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Unhandled dispatcher exceptions get the same reporting and shutdown as startup failures.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            ProcessException(e.Exception);

            // Marking the exception handled stops WPF's default unhandled-exception handling;
            // shutdown is done by ProcessException instead.
            e.Handled = true;
        }

        /// <summary>
        /// Reports an exception and always closes the application at the end, whichever branch was
        /// taken.
        /// </summary>
        private void ProcessException(System.Exception ex)
        {
            bool hasProcessedException = false;

            // Only applies when not in DEBUG mode and the runtime type is exactly SqlException. In
            // DEBUG mode every exception falls through to the generic message with the full text.
            if (!CysaVio.ZalteVex.DEBUG && ex.GetType() == typeof(System.Data.SqlClient.SqlException))
            {
                System.Data.SqlClient.SqlException sqlEx = ex as System.Data.SqlClient.SqlException;

                if (Lorrania.Client.Util.Util.IsConnectionError(sqlEx))
                {
                    string exceptionMessage = ex.ToString();
                    // Long text is cut so the dialog stays readable. For example, a 350-character
                    // exception text shows its first 200 characters followed by "...".
                    if (ex.ToString().Length > 200)
                    {
                        exceptionMessage = ex.ToString().Substring(0, 200) + "...";
                    }

                    MessageBox.Show("Cannot initialize program! \nDatabase connection error: \n\n" + exceptionMessage, 
                        "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                                        
                    // The dialog defaults to No, so pressing Enter skips setup.
                    if (MessageBox.Show("Run Database Connection Setup?", "Setup",
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        // The setup result is not checked here, because the application closes on
                        // the next steps either way.
                        CysaVio.ZalteVex.RunDBConnectionSetupApp();
                    }

                    hasProcessedException = true;
                }
            }

            if (!hasProcessedException)
            {
                MessageBox.Show(string.Format("Exception: {0}", ex.ToString()), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            Lorrania.Client.UIManager.UIManager.CloseApplication();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // base.OnStartup raises the Startup event, and the controls dictionary is then merged
            // into whatever dictionary Resources holds at that point.
            base.OnStartup(e);

            //  Add generic controls resources to prevent framework error at startup.
            var uri = new System.Uri("Lorrania.Controls;component/Themes/Generic.xaml", System.UriKind.Relative);
            ResourceDictionary lorraniaControlsResources = Application.LoadComponent(uri) as ResourceDictionary;
            this.Resources.MergedDictionaries.Add(lorraniaControlsResources);
        }
    }
}
