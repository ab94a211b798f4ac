/*
 * Main ribbon window of the Trak application. At startup it loads the connection string, builds a
 * user context and reloads the Trak license, then titles the window and hands its dock groups to
 * UIManager before showing the startup window. LoadUserContext must run before InitScreen, because
 * InitScreen reads UIManager.CurrentUserContext. State is shared through static UIManager and
 * CachedData properties rather than fields. Logout repeats both steps once open windows may close,
 * and both exit paths go through ConfirmCloseWindows.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevComponents.WpfDock;
using DevComponents.WpfRibbon;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.Trak
{
    /// <summary>
    /// Interaction logic for Trak.xaml
    /// </summary>
    public partial class Trak : LorraniaRibbonWindow
    {
        public Trak()
        {
            InitializeComponent();
        }
        #region Events

        /// <summary>
        /// Each failed check shuts the application down and returns before the ribbon bars and
        /// screen are set up.
        /// </summary>
        public override void Initialize()
        {
            this.Cursor = Cursors.Wait;
            Config.CONNECTION_STRING_LOADED = false;
            Config.CURRENT_CONNECTION_STRING = Config.GetDBConnectionString();

            LoadUserContext();
            // On a first run the context stays unset when company setup is cancelled or logon
            // returns nothing, so this check stops the application.
            if (UIManager.CurrentUserContext == null)
            {
                Application.Current.Shutdown();
                return;
            }

            // When the license cannot be reloaded, the user is warned and Trak is reset to the
            // free license before the application closes.
            if (LicenseTrak.ReloadTrakLicense() == false)
            {
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("License", "InvalidLicenseData"));
                LicenseUtil.ResetToFreeLicense(LicenseProduct.TRAK, "bFIz494BQ2Y82+k5TgN5qSL23wjz+XdxadrzgZYbiP5aSvv3e4KtFb6Gpg5/MRZdFrGDkcRGE7SnXUMBvpb/bLoCfDHEQPHBb47oHVnJh/+da5s7g9JVNViiF4+zlSnaJ035yLlehNqTMtdci+vopMe1opqeewEPU6fAvuMK0arHT1Co7XUw5R1SlusR3toiu5UgtB6wAbKgRzw2wAC3R4h4dBc0w6hs");
                Application.Current.Shutdown();
                return;
            }

            // The normal cursor comes back only on the success path; the shutdown paths leave the
            // wait cursor showing.
            this.Cursor = Cursors.Arrow;
            LorraniaUI.PlaceRibbonBars(this);
            InitScreen();
        }

        /// <summary>
        /// The company info popup runs first. In production mode the logon dialog supplies the
        /// context; otherwise a fixed user and division are loaded. Cancelling either dialog calls
        /// ShutdownApp and returns before UIManager.CurrentUserContext is assigned.
        /// </summary>
        void LoadUserContext()
        {
            LorraniaUserContext userContext = null;

            //get company info from database
            System.Windows.Forms.DialogResult dResult = UIManager.ShowCompanyInfoSetupPopup(1, true);
            if (dResult == System.Windows.Forms.DialogResult.Cancel)
            {
                ShutdownApp();
                return;
            }

            if (ZalteVex.PRODUCTION_MODE)
            {
                userContext = UIManager.ShowLogonDialog(1);
                if (userContext == null)
                {
                    ShutdownApp();
                    return;
                }
            }
            else
            {
                // Outside production mode no logon is shown: division 1 is used, or division 2
                // when 1 is not found, together with user 1 and project 1.
                DivisionManager divisionManager = (DivisionManager)ManagerFactory.GetInstance().GetManager<IDivisionManager>();
                Division division = divisionManager.FindById(1);
                if (division == null)
                    division = divisionManager.FindById(2);

                UserManager userManager = (UserManager)ManagerFactory.GetInstance().GetManager<IUserManager>();
                User user = userManager.FindById(1);

                userContext = new LorraniaUserContext() { CurrentUser = user, CurrentDivision = division, Project = 1 };
                UIManager.CurrentUserContext = userContext;
                // CachedData.CurrentUserContext is set only in this branch; in production mode
                // only UIManager receives the logon result.
                CachedData.CurrentUserContext = userContext;
            }

            UIManager.CurrentUserContext = userContext;

            // The currency format changes only when a division with parameters is present;
            // otherwise StandardCurrencyFormat keeps its earlier value.
            if (UIManager.CurrentUserContext != null 
                && UIManager.CurrentUserContext.CurrentDivision != null
                && UIManager.CurrentUserContext.CurrentDivision.DivisionParameter != null)
            {
                /* set up 1000 separator */
                CultureInfo ci = CultureInfo.CurrentCulture;
                NumberFormatInfo nfi = ci.NumberFormat;
                int numDigit = 2;
                if (UIManager.CurrentUserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits != null)
                {
                    numDigit = UIManager.CurrentUserContext.CurrentDivision.DivisionParameter.ExtendedAmountDecimalDigits.Value;
                }
                // With symbol "$" and the default 2 digits, ".".PadRight(3, '0') gives ".00", so
                // the format is "$#,##0.00"; with 0 digits, PadRight(1) leaves a bare ".".
                Lorrania.Controls.DefaultProperties.StandardCurrencyFormat = nfi.CurrencySymbol + "#,##0" + ".".PadRight(numDigit + 1, '0');
            }   
        }

        /// <summary>
        /// Precondition: UIManager.CurrentUserContext must be set, since CurrentDivision is read
        /// from it without a null check.
        /// </summary>
        void InitScreen()
        {
            LorraniaUserContext userContext = UIManager.CurrentUserContext;
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            //display only major, minor version , no build version
            this.Title = LorraniaGUILanguage.GetGUIText("Trak", "Title") + " - " + LorraniaGUILanguage.GetGUIText("Common", "Version") + " " + ver.Major + "." + ver.Minor;
            // The division name is appended only when a division is set; otherwise the title shows
            // just the product and the Major.Minor version, e.g. "3.4" for version 3.4.x.y.
            if (userContext.CurrentDivision != null)
            {
                string sys_desc = userContext.CurrentDivision.Name;
                this.Title += " - " + LorraniaGUILanguage.GetGUIText("Common", "Division") + ":  " + sys_desc;
            }
            // Until these groups are assigned here, ConfirmCloseWindows returns true without
            // prompting.
            UIManager.DockWindowGroup = this.mainDockWindowGroup;
            UIManager.RightTopDockWindowGroup = this.rightTopDockWindowGroup;
            
            /* Load Startup window */
            UIManager.ShowStartupWindow();
        }

        /// <summary>
        /// Removes the current user from the concurrent user list as the window closes; nothing
        /// here cancels the close.
        /// </summary>
        private void TrakRibbonWindow_Closing(object sender, CancelEventArgs e)
        {
            LicenseUtil.RemoveUserFromConcurrentUserList();
        }

        /// <summary>
        /// Stops if the user declines to close open windows. Otherwise it frees the concurrent-user
        /// slot and reruns the context and screen steps, so a new company and user can be chosen;
        /// the license is not checked again.
        /// </summary>
        void Logout()
        {
            if (!ConfirmCloseWindows())
                return;

            //remove current user from concurrent user list
            LicenseUtil.RemoveUserFromConcurrentUserList();

            LoadUserContext();
            InitScreen();
        }

        /// <summary>
        /// If the user keeps open windows, the application keeps running and the caller simply
        /// returns.
        /// </summary>
        public static void ShutdownApp()
        {
            if (!ConfirmCloseWindows())
                return;
 
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Returns true when no group is set, no window is visible or the user agrees to close
        /// everything, and false on No. The prompt appears only when at least one dock window is
        /// visible.
        /// </summary>
        public static bool ConfirmCloseWindows()
        {
            if (UIManager.DockWindowGroup == null)
                return true;

            int iCount = 0;
            // The count is taken once; the close loop below reuses it, walking backwards so lower
            // indexes stay valid if closing removes a window from Items.
            int i = UIManager.DockWindowGroup.Items.Count;
            for (int z = 0; z < i; z++)
            {
                LorraniaDockWindow window = UIManager.DockWindowGroup.Items[z] as LorraniaDockWindow;
                if (window.Visibility == Visibility.Visible)
                    iCount++;
            }

            if (iCount > 0)
            {
                // No is the default answer.
                if (MessageBox.Show("Close all existing Windows ?", "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // Every item is closed, including hidden windows that were not counted above.
                    while (--i >= 0)
                    {
                        LorraniaDockWindow window = UIManager.DockWindowGroup.Items[i] as LorraniaDockWindow;
                        window.Close();
                    }
                }
                else
                    return false;
            }

            return true;
        }



        /// <summary>
        /// Keeps the main dock group visible: whenever it becomes hidden, it is set back to
        /// Visible.
        /// </summary>
        private void MainDockWindowGroup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                LorraniaDockWindowGroup w = sender as LorraniaDockWindowGroup;
                w.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void btnLogout_Click(object sender, RoutedEventArgs e)
        {
            Logout();
        }
        #endregion

        private void menuStartAboutButton_Click(object sender, RoutedEventArgs e)
        {
            // The numeric literal is a double formatted with the current culture, so its decimal
            // separator may differ from ".".
            UIManager.ShowAboutDialog(false, 2011.0828.ToString(), LicenseTrak.LIC_CUSTOMER);
        }

        private void menuStartExitButton_Click(object sender, RoutedEventArgs e)
        {
            // ShutdownApp may then ask a second time if dock windows are visible.
            if (UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ExitAppConfirmationMessage")) == false)
                return;

            ShutdownApp();
        }

        private void menuStartLogoutButton_Click(object sender, RoutedEventArgs e)
        {
            Logout();
        }

    }
}
