/*
 * Runs the maintenance application's session. Initialize runs company setup and logon through
 * LoadUserContext, checks the maintenance licence, then titles the window, hands the dock window
 * groups to UIManager and enables ribbon bars by licence. UIManager holds the shared state: the
 * current user context, the main window and the dock groups that ConfirmCloseWindows inspects.
 * Logout, exit and window closing all go through ConfirmCloseWindows first, so open work windows
 * are not dropped without a Yes from the user.
 */
using System;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Windows;
using Lorrania.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Services.Maintenance.Service;
using CysaVio;
using System.Reflection;

namespace Lorrania.PreventiveMaintenanceMain
{
    /// <summary>
    /// Interaction logic for PreventiveMaintenanceMain.xaml
    /// </summary>
    public partial class PreventiveMaintenanceMain : LorraniaRibbonWindow
    {
        public PreventiveMaintenanceMain() 
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();

            // A null window means LoadUserContext leaves the title alone; Initialize sets it below
            // once the licence is confirmed. If setup or logon is cancelled here, ShutdownApp's
            // check returns true at once while UIManager.DockWindowGroup is still null.
            LoadUserContext(null, true);

            LorraniaUserContext currentUserContext = UIManager.CurrentUserContext;
            if (currentUserContext == null)
                return;

            Version currentAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

            // An invalid licence warns the user, resets the product to the free licence and shuts
            // down; the return skips the title, dock groups and menu setup.
            if (!LicenseMaintenance.ReloadMaintenanceLicense())
            {
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("License", "InvalidLicenseData"));
                LicenseUtil.ResetToFreeLicense(LicenseProduct.MAINTENANCE, "FREE_LICENSE_DATA_PLACEHOLDER");
                Application.Current.Shutdown();
                return;
            }

            this.Title = LorraniaGUILanguage.GetGUIText("PreventiveMaintenanceMain", "Title");

            // A division named North gives the title, six spaces, the Division label, a colon, two
            // spaces and North.
            if (currentUserContext.CurrentDivision != null)
            {
                String divisionName = currentUserContext.CurrentDivision.Name;
                this.Title += "      " + LorraniaGUILanguage.GetGUIText("Common", "Division") + ":  " + divisionName;
            }
            
            // ConfirmCloseWindows reads UIManager.DockWindowGroup, so close prompts only see work
            // windows once these assignments are made.
            UIManager.MainWindow = this;

            UIManager.DockWindowGroup = mainDockWindowGroup;

            UIManager.RightTopDockWindowGroup = rightTopDockWindowGroup;

            LorraniaUI.PlaceRibbonBars(this);

            // Set the status of the control now that we have the license available
            SetMenuStatus();

            // Subscribed last, so close attempts are only checked after setup is complete; the
            // XAML also wires ribbonWindow_Closing to the same event.
            this.Closing += new System.ComponentModel.CancelEventHandler(PreventiveMaintenanceMain_Closing);
        }

        void PreventiveMaintenanceMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ConfirmCloseWindows())
            {
                // Cancelling keeps the main window open when the user answers No to closing the
                // work windows.
                e.Cancel = true;
                return;
            }
        }

        #region Static Methods

        /// <summary>
        /// Called for cancelled setup, cancelled logon and Exit; if the user declines to close open
        /// dock windows, the application keeps running.
        /// </summary>
        public static void ShutdownApp()
        {
            if (!ConfirmCloseWindows())
                return;

            Application.Current.Shutdown();
        }

        /// <summary>
        /// This is the important method to set the status of the ribbon bars
        /// </summary>
        private void SetMenuStatus()
        {
            // A bar is enabled only for a positive licence count: with
            // LIC_MAINTENANCE_ADDED_INVENTORY at 2 and LIC_MAINTENANCE_ADDED_PO at 0, the item bar
            // is enabled and the PO bar disabled.
            this.lorraniaMaintenanceItemMenuRibbonBar.IsEnabled = (LicenseMaintenance.LIC_MAINTENANCE_ADDED_INVENTORY > 0);
            this.lorraniaMaintenancePOMenuRibbonBar.IsEnabled = (LicenseMaintenance.LIC_MAINTENANCE_ADDED_PO > 0);
        }

        private static void LoadUserContext(PreventiveMaintenanceMain window, Boolean showAboutBox)
        {
            LorraniaUserContext userContext = null;
            // The loaded flag is cleared and the connection string re-read on every run, at start
            // and on logout, before the company setup popup appears.
            Config.CONNECTION_STRING_LOADED = false;
            Config.CURRENT_CONNECTION_STRING = Config.GetDBConnectionString();
            System.Windows.Forms.DialogResult resultDialog = UIManager.ShowCompanyInfoSetupPopup(ProjectType.MAINTENANCE, true);
            if (resultDialog == System.Windows.Forms.DialogResult.Cancel)
            {
                ShutdownApp();
                return;
            }
            // In production mode the licence is reloaded and the user must log on, and a null
            // context from the logon dialog shuts down. Otherwise the context is built from the
            // division and user with id 1, without a logon, and is also stored in CachedData.
            if (ZalteVex.PRODUCTION_MODE)
            {
                LicenseMaintenance.ReloadMaintenanceLicense();
                if (showAboutBox)
                {
                    UIManager.ShowAboutDialog(true, 2011.1018.ToString(), LicenseMaintenance.LIC_CUSTOMER);
                }

                userContext = UIManager.ShowLogonDialog(ProjectType.MAINTENANCE);

                if (userContext == null)
                {
                    ShutdownApp();
                    return;
                }
            }
            else
            {
                DivisionManager divisionManager = (DivisionManager)ManagerFactory.GetInstance().GetManager<IDivisionManager>();
                Division divisionFromDB = divisionManager.FindById(1);

                UserManager userManager = (UserManager)ManagerFactory.GetInstance().GetManager<IUserManager>();
                User user = userManager.FindById(1);

                userContext = new LorraniaUserContext();
                userContext.CurrentUser = user;
                userContext.CurrentDivision = divisionFromDB;
                userContext.Project = ProjectType.MAINTENANCE;

                UIManager.CurrentUserContext = userContext;
                CachedData.CurrentUserContext = userContext;
            }

            // Set after both branches; in production mode this is the only place the logon result
            // reaches UIManager.
            UIManager.CurrentUserContext = userContext;

            // set app title from the selected division
            if (window != null)
            {
                if (userContext.CurrentDivision != null)
                {
                    String divisionName = userContext.CurrentDivision.Name;
                    window.Title = LorraniaGUILanguage.GetGUIText("PreventiveMaintenanceMain", "Title") + "      " + LorraniaGUILanguage.GetGUIText("Common", "Division") + ":  " + divisionName;
                }
                else
                {
                    window.Title = LorraniaGUILanguage.GetGUIText("PreventiveMaintenanceMain", "Title");
                }
            }
        }

        /// <summary>
        /// Returns true when closing may go ahead. Only visible dock windows count: with none
        /// visible it returns true without asking.
        /// </summary>
        public static Boolean ConfirmCloseWindows()
        {
            if (UIManager.DockWindowGroup == null)
                return true;
            Int32 openedWindows = 0;

            Int32 itemCounts = UIManager.DockWindowGroup.Items.Count;
            for (Int32 i = 0; i < itemCounts; i++)
            {
                LorraniaDockWindow dockWindow = UIManager.DockWindowGroup.Items[i] as LorraniaDockWindow;
                if (dockWindow.Visibility == Visibility.Visible)
                    openedWindows++;
            }

            if (openedWindows > 0)
            {
                // The prompt defaults to No. Yes closes every item, hidden ones included: with
                // three items of which one is visible, the user is asked once and all three are
                // closed.
                MessageBoxResult result = System.Windows.MessageBox.Show("Close all existing Windows ?", "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
                if (result == MessageBoxResult.Yes)
                {
                    // Indices run from last to first, so if Close removes an item from Items, the
                    // indices still to visit stay valid.
                    while (--itemCounts >= 0)
                    {
                        LorraniaDockWindow dockWindow = UIManager.DockWindowGroup.Items[itemCounts] as LorraniaDockWindow;
                        dockWindow.Close();
                    }
                }
                else
                {
                    // No leaves every window open and tells the caller to stop.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stops if the user keeps the dock windows open. The about box is not shown again, and the
        /// window is passed so that its title follows the newly chosen division.
        /// </summary>
        public static void Logout(PreventiveMaintenanceMain window)
        {
            if (!ConfirmCloseWindows())
                return;

            LicenseUtil.RemoveUserFromConcurrentUserList();

            LoadUserContext(window, false);
        }

        /// <summary>
        /// Wired in XAML, so it runs on every close attempt of this window.
        /// </summary>
        private void ribbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LicenseUtil.RemoveUserFromConcurrentUserList();
        }
        #endregion

        private void menuStartLogoutButton_Click(object sender, RoutedEventArgs e)
        {
            Logout(this);
        }

        private void menuStartAboutButton_Click(object sender, RoutedEventArgs e)
        {
            Version currentAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Passes false and reads the customer from LicenseQuoteIt, while the startup call in
            // LoadUserContext passes true and reads LicenseMaintenance.
            UIManager.ShowAboutDialog(false, 2011.1018.ToString(), LicenseQuoteIt.LIC_CUSTOMER);
        }

        private void menuStartExitButton_Click(object sender, RoutedEventArgs e)
        {
            // When work windows are open, Exit asks twice: first this general confirmation, then
            // the close-windows prompt inside ShutdownApp.
            if (!UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ExitAppConfirmationMessage")))
                return;
            ShutdownApp();
        }
    }
}
