/*
 * Hosts the main quoting window and drives the session around it. Initialize runs the login pass,
 * checks the licence, sets the title and hands the dock groups to UIManager as shared state for
 * opening work windows. Logout and ShutdownApp both call ConfirmCloseWindows first, so open work
 * windows are closed or the action is abandoned. The static members are also called from child
 * controls such as the ribbon logout button.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Automation;

using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Services.Cache;
using Lorrania.QuotingMain;
using Lorrania.QuotingMain.Controls.Ribbons.RibbonBars;
using Lorrania.QuotingMain.Controls.Buttons;
using DevComponents.WpfDock;
using System.Windows.Threading;
using Lorrania.Client.Util;

namespace Lorrania.QuotingMain
{
    /// <summary>
    /// Interaction logic for QuotingMain.xaml
    /// </summary>
    public partial class QuotingMain : LorraniaRibbonWindow
    {
        #region Constructor

        public QuotingMain()
        {
            InitializeComponent();
        }

        #endregion

        #region Event

        #region Initialize

        /// <summary>
        /// Runs the first login pass, then the licence check, then sets the title and publishes the
        /// dock groups; a failure before the title shuts the application down.
        /// </summary>
        public override void Initialize()
        {
            Cursor currentCursor = Cursor;
            this.Cursor = Cursors.Wait;

            // Passing null makes LoadUserContext skip its own title update, because the title
            // written below also carries the version.
            LoadUserContext(null);

            // A missing context or user means the login pass did not finish, so the application
            // ends instead of opening without a user.
            if (UIManager.CurrentUserContext == null
                || UIManager.CurrentUserContext.CurrentUser == null)
            {
                Application.Current.Shutdown();
                return;
            }

            LorraniaUserContext userContext = UIManager.CurrentUserContext;
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            //Load QuoteIt License File Data
            if (!LicenseQuoteIt.ReloadQuoteItLicense())
            {
                // When the licence data cannot be reloaded, the user is warned,
                // LicenseUtil.ResetToFreeLicense runs for LicenseProduct.LorraniaQuote and the
                // application stops before the title and dock groups are set.
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("License", "InvalidLicenseData"));
                LicenseUtil.ResetToFreeLicense(LicenseProduct.LorraniaQuote, "FREE_LICENSE_DATA_PLACEHOLDER");
                Application.Current.Shutdown();
                return;
            }

            if (userContext.CurrentDivision != null)
            {
                string divisionName = userContext.CurrentDivision.Name;

                this.Title = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title")
                                    + " - "
                                    + LorraniaGUILanguage.GetGUIText("Common", "Version")
                                    + " "
                                    + version.Major + "." + version.Minor
                                    + "      "
                                    + LorraniaGUILanguage.GetGUIText("Common", "Division")
                                    + ":  "
                                    + divisionName;
            }
            else
            {
                this.Title = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title")
                                    + " - "
                                    + LorraniaGUILanguage.GetGUIText("Common", "Version")
                                    + " "
                                    + version.Major + "." + version.Minor;
            }

            LorraniaUI.PlaceRibbonBars(this);

            // UIManager keeps these groups for opening work windows; while DockWindowGroup is
            // null, ConfirmCloseWindows returns true without prompting.
            UIManager.DockWindowGroup = this.mainDockWindowGroup;
            UIManager.RightTopDockWindowGroup = this.rightTopDockWindowGroup;

            this.Cursor = currentCursor;
        }

        /// <summary>
        /// When the group becomes hidden (NewValue false), it is set back to Visible, so it stays
        /// shown whatever hid it.
        /// </summary>
        private void MainDockWindowGroup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((bool)e.NewValue))
            {
                LorraniaDockWindowGroup mainDockWindowGroup = sender as LorraniaDockWindowGroup;
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Shutdown App 

        /// <summary>
        /// If the user refuses to close the open work windows, the application keeps running and
        /// the caller just returns.
        /// </summary>
        public static void ShutdownApp()
        {
            if (!ConfirmCloseWindows())
                return;

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Returns true when no work window is visible or the user agreed to close them all; hidden
        /// windows alone never prompt. With three windows of which one is visible, count is 1, the
        /// prompt appears, and Yes closes all three.
        /// </summary>
        public static bool ConfirmCloseWindows()
        {
            if (UIManager.DockWindowGroup == null)
                return true;

            int count = 0;
            int totalItems = UIManager.DockWindowGroup.Items.Count;

            for (int i = 0; i < totalItems; i++)
            {
                LorraniaDockWindow window = UIManager.DockWindowGroup.Items[i] as LorraniaDockWindow;
                if (window.Visibility == Visibility.Visible)
                    count++;
            }

            if (count > 0)
            {
                if (MessageBox.Show("Close all existing Windows ?",
                                     "Confirm",
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Warning,
                                     MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // Closes from the last index down, so if a closed window leaves Items, the
                    // indices not yet visited still point at the right windows.
                    for (int i = totalItems - 1; i >= 0; i--)
                    {
                        LorraniaDockWindow window = UIManager.DockWindowGroup.Items[i] as LorraniaDockWindow;
                        window.Close();
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Logout

        /// <summary>
        /// The concurrent-user entry is removed only once the windows are closed, so declining
        /// leaves the session untouched; the login pass then gets this window so its title is
        /// refreshed.
        /// </summary>
        public static void Logout(QuotingMain window)
        {
            if (!ConfirmCloseWindows())
                return;

            LicenseUtil.RemoveUserFromConcurrentUserList();
            LoadUserContext(window);
        }

        /// <summary>
        /// Performs one login pass: reload the connection string, show the company setup popup, get
        /// a user context and publish it to UIManager. Cancel or a failed logon goes to
        /// ShutdownApp; if that is declined, the method returns before CurrentUserContext is
        /// assigned.
        /// </summary>
        private static void LoadUserContext(QuotingMain window)
        {
            LorraniaUserContext userContext = null;

            // Each pass, including one after logout, re-reads the connection string instead of
            // keeping the one from the previous pass.
            Config.CONNECTION_STRING_LOADED = false;
            Config.CURRENT_CONNECTION_STRING = Config.GetDBConnectionString();

            System.Windows.Forms.DialogResult result = UIManager.ShowCompanyInfoSetupPopup(ProjectType.Quoting, true);

            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                ShutdownApp();
                return;
            }

            if (ZalteVex.PRODUCTION_MODE)
            {
                userContext = UIManager.ShowLogonDialog(ProjectType.Quoting);

                if (userContext == null)
                {
                    ShutdownApp();
                    return;
                }
            }
            else
            {
                // Outside production mode no logon dialog appears; the division and user with id 1
                // are loaded directly, and the context is also stored in CachedData.
                DivisionManager divisionManager = (DivisionManager)ManagerFactory.GetInstance().GetManager<IDivisionManager>();
                Division division = divisionManager.FindById(1);

                UserManager userManager = (UserManager)ManagerFactory.GetInstance().GetManager<IUserManager>();
                User user = userManager.FindById(1);

                userContext = new LorraniaUserContext();
                userContext.CurrentUser = user;
                userContext.CurrentDivision = division;
                userContext.Project = ProjectType.Quoting;
                UIManager.CurrentUserContext = userContext;
                CachedData.CurrentUserContext = userContext;
            }

            UIManager.CurrentUserContext = userContext;

            // This title has no version part, unlike the one Initialize writes; with a null window
            // the title is left alone.
            if (window != null)
            {
                if (userContext.CurrentDivision != null)
                {
                    string divisionName = userContext.CurrentDivision.Name;

                    window.Title = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title")
                                        + "      "
                                        + LorraniaGUILanguage.GetGUIText("Common", "Division")
                                        + ":  "
                                        + divisionName;
                }
                else
                {
                    window.Title = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title");
                }
            }
        }
        #endregion

        #region ribbonWindow_Closing

        private void menuAbout_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Lorrania.Quoting.UIManager.UIManager.ShowSplashScreen(false, LicenseQuoteIt.LIC_CUSTOMER);
        }

        /// <summary>
        /// Every close of the main window removes the current user from the concurrent-user list,
        /// the same step Logout takes before logging in again.
        /// </summary>
        private void ribbonWindow_Closing(object sender, CancelEventArgs e)
        {
            LicenseUtil.RemoveUserFromConcurrentUserList();
        }

        private void menuStartLogoutButton_Click(object sender, RoutedEventArgs e)
        {
            QuotingMain.Logout(this);
        }

        private void menuStartAboutButton_Click(object sender, RoutedEventArgs e)
        {
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // The numeric literal is formatted with the invariant culture, so its decimal
            // separator is a dot on every locale.
            UIManager.ShowAboutDialog(false, 2011.1018.ToString(CultureInfo.InvariantCulture), LicenseQuoteIt.LIC_CUSTOMER);
        }

        private void menuStartExitButton_Click(object sender, RoutedEventArgs e)
        {
            // Exit asks for confirmation first; ShutdownApp may then ask again if work windows are
            // open.
            if (!UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ExitAppConfirmationMessage")))
                return;

            QuotingMain.ShutdownApp();
        }

        #endregion

        #endregion
    }
}
