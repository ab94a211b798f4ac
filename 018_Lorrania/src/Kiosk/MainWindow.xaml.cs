/*
 * Kiosk navigation window. Initialize loads the connection string, refuses to run without a kiosk
 * license, starts background calls on several managers, and sets the title. MainPage.Login calls
 * SetUserInfo, which builds a LorraniaUserContext with a chosen division, fills the header's user
 * label and division combo box, and publishes the context to UIManager and CachedData. The
 * Navigated handler adapts the header to each page: on MainPage it hides user controls, blocks
 * navigation, drops the newest back entry and clears the maintenance permission, and only MenuPage
 * allows changing division or entering a password. The password button reloads the maintenance
 * permission after authentication.
 */
namespace Lorrania.Kiosk
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using System.Threading;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Utilities;
    using Lorrania.Client;
    using Lorrania.Client.Util;
    using Lorrania.Client.Security;
    using Lorrania.Client.UIManager;
    using Lorrania.Controls;
    using CysaVio;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Kiosk.UIManager;
    using PriveVik;
    using Lorrania.Resources;
    #endregion

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : LorraniaNavigationWindow
    {
        /// <summary>
        /// Assigned in Initialize; SetUserInfo and the default background actions need it, so
        /// Initialize must run before them.
        /// </summary>
        IDivisionManager _divisionManager;
        /// <summary>
        /// One MainPage instance, navigated to both on load and by HomeButton_Click.
        /// </summary>
        MainPage _mainPage = new MainPage();
        /// <summary>
        /// Last LorraniaPage reported by Navigated; ClosePage calls its OnClose when the window
        /// unloads or closes.
        /// </summary>
        public Page CurrentPage;
        /// <summary>
        /// True while SetUserInfo fills the division combo box, so
        /// DivisionComboBox_SelectionChanged ignores the selection changes that assigning
        /// ItemsSource and SelectedItem raise.
        /// </summary>
        private bool _isProcessing = false;

        #region Initialize

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize application data.
        /// </summary>
        public override void Initialize()
        {
            _divisionManager = ManagerFactory.GetInstance().GetManager<IDivisionManager>();

            // The loaded flag is reset before the connection string is read again from Config.
            Config.CONNECTION_STRING_LOADED = false;
            Config.CURRENT_CONNECTION_STRING = Config.GetDBConnectionString();

            LicenseTrak.ReloadTrakLicense();
            // With no kiosk license count, the app shows an error and shuts down; the return skips
            // the background actions and title setup.
            if (LicenseTrak.LIC_TRAK_KIOSK <= 0)
            {
                MessageBox.Show("Kiosk License not found!", "Error",
                                MessageBoxButton.OK, MessageBoxImage.Hand);

                System.Windows.Application.Current.Shutdown();
                return;
            }
            
            // Passing null makes ProcessActionList use the default list from CreateActionList.
            this.ProcessActionList(null);

            this.Cursor = Cursors.Arrow;
            InitScreen();
        }

        #endregion

        /// <summary>
        /// Starts the actions without blocking the caller. A background thread at below-normal
        /// priority queues each action as its own Task and does not wait for it, so the actions run
        /// concurrently in no fixed order and their results or exceptions never reach this method.
        /// </summary>
        public void ProcessActionList(List<Action> actionList)
        {
            if (actionList == null)
                actionList = CreateActionList();

            if (actionList != null)
            {
                ThreadStart threadStart = new ThreadStart(() =>
                {
                    int actionTotal = actionList.Count;
                    for (int i = 0; i < actionTotal; i++)
                    {
                        Action action = actionList[i];

                        System.Threading.Tasks.Task.Factory.StartNew(action);
                    }
                });

                 
                // IsBackground keeps this thread from holding the process open at shutdown.
                var t = new Thread(threadStart) { Priority = ThreadPriority.BelowNormal, IsBackground = true};
                t.Start();                
            }
        }

        /// <summary>
        /// Builds 7 actions that call the division, assembly, machine, work order and release
        /// managers, some with id -1 and some through CompileFunction with a method name. Every
        /// result is discarded.
        /// </summary>
        private List<Action> CreateActionList()
        {
            var actionList = new List<Action>();
            actionList.Add(new Action(() => _divisionManager.FindByUserId(-1, true)));
            actionList.Add(new Action(() => _divisionManager.FindDefaultDivisionByUserId(-1)));
            actionList.Add(new Action(() => ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>().FindLaborByIdFast(-1)));
            actionList.Add(new Action(() => ManagerFactory.GetInstance().GetManager<IMachineManager>().FindByWorkCenterId(-1)));
            actionList.Add(new Action(() => ManagerFactory.GetInstance().GetManager<IWorkOrderManager>().CompileFunction("FindById")));
            actionList.Add(new Action(() => ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>().CompileFunction("FindByWorkOrderId")));
            actionList.Add(new Action(() => ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>().CompileFunction("FindByWorkOrderId")));
            var LAB_OPER_TIMED = new User{ Id=-1 };
            return actionList;
        }

        private void InitScreen()
        {
            LorraniaUserContext ctx = Lorrania.Client.UIManager.UIManager.CurrentUserContext;

            var appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            this.Title = LorraniaGUILanguage.GetGUIText("Kios", "Title") +
                         " - " + LorraniaGUILanguage.GetGUIText("Common", "Version") + " " +
                         appVersion.Major.ToString() + "." + appVersion.Minor.ToString();

            // The division is added to the title only when the current user context has one.
            if (ctx.CurrentDivision != null)
            {
                string divName = ctx.CurrentDivision.Name;
                this.Title = this.Title +
                             " - " + LorraniaGUILanguage.GetGUIText("Common", "Division") + ":  " +
                             (divName);
            }
        }

        /// <summary>
        /// Returns null after an error message when KioskUtil.GetUser finds no user. Otherwise it
        /// builds and publishes the user's context and returns the user.
        /// </summary>
        public User SetUserInfo(int userId)
        {
            _isProcessing = true;

            User user = KioskUtil.GetUser(userId);
            if (user == null)
            {
                MessageBox.Show("User not found!", "Error",
                    
                                       MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }

            LorraniaUserContext userContext = new LorraniaUserContext(user);

            List<Division> divisions = _divisionManager.FindByUserId(userId, true);
            Division defDivision = _divisionManager.FindDefaultDivisionByUserId(userId);

            // Start from the default division, then prefer an object taken from the divisions list
            // so the combo box's SelectedItem is one of its ItemsSource items.
            userContext.CurrentDivision = defDivision;

            // No default but some divisions: the first division becomes current.
            if (divisions != null && divisions.Count > 0 && defDivision == null)
            {
                userContext.CurrentDivision = divisions[0];
            }
            else if (divisions != null && divisions.Count > 0 && defDivision != null)
            {
                // A default exists: use the list entry with the same Id. For example, with
                // divisions [A(1), B(2)] and default Id 2, B from the list is chosen. If no Id
                // matches, defDivision stays current.
                foreach (Division div in divisions)
                {
                    if (div.Id == defDivision.Id)
                    {
                        userContext.CurrentDivision = div;
                    }
                }
            }

            // Header controls come from the window template by name.
            TextBlock userLabel = GetTemplateChild("UserLabel") as TextBlock;
            userLabel.Text = userContext.CurrentUser.FullName;

            ComboBox divisionCB = (ComboBox)GetTemplateChild("DivisionComboBox");

            divisionCB.ItemsSource = divisions;
            divisionCB.DisplayMemberPath = "Name";
            divisionCB.Visibility = Visibility.Visible;
            divisionCB.SelectedItem = userContext.CurrentDivision;

            // The same context object is assigned to both holders, so a later division change
            // through either one is seen by both.
            Lorrania.Client.UIManager.UIManager.CurrentUserContext = userContext;
            CachedData.CurrentUserContext = userContext;

            _isProcessing = false;
            return user;
        }

        /// <summary>
        /// Shows the shared MainPage, starts the clock from the server date, and exposes this
        /// window's NavigationService through the kiosk UIManager.
        /// </summary>
        private void NavigationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Instantiate page, timer, and navigation
            this.Navigate(_mainPage);            
            LorraniaDigitalClock digitalClock = GetTemplateChild("digitalClock") as LorraniaDigitalClock;
            digitalClock.StartTimer = Util.GetServerDate();
            Lorrania.Kiosk.UIManager.UIManager.MainNavigationService = this.NavigationService;
        }

        /// <summary>
        /// Unloaded and Closing both stop the clock and call ClosePage, so the current page's
        /// OnClose may run once for each event.
        /// </summary>
        private void NavigationWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            LorraniaDigitalClock digitalClock = GetTemplateChild("digitalClock") as LorraniaDigitalClock;
            digitalClock.Stop();
            ClosePage( );
        }

        private void NavigationWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LorraniaDigitalClock digitalClock = GetTemplateChild("digitalClock") as LorraniaDigitalClock;
            digitalClock.Stop();
            ClosePage();
       }

        private void  ClosePage()
        {
            if (CurrentPage != null )
            {
                // CurrentPage is only ever set to a LorraniaPage by Navigated, so this cast
                // matches what is stored.
                LorraniaPage lorrania = (LorraniaPage )CurrentPage;
                if (lorrania != null)
                {
                    lorrania.OnClose();
                }
            }
        }

        /// <summary>
        /// Runs after each navigation to sync the header with the new page. Forward, back and the
        /// menu follow the journal, and the MainPage and MenuPage checks below override them.
        /// </summary>
        private void NavigationWindow_Navigated(object sender, NavigationEventArgs e)
        {
            TextBlock titleLabel = GetTemplateChild("TitleLabel") as TextBlock;

            LorraniaPage page = e.Content as LorraniaPage;
            if (page != null)
            {
                CurrentPage = page;
                titleLabel.Text = page.Title;
            }
            TextBlock userLabel = GetTemplateChild("UserLabel") as TextBlock;
            ComboBox divisionCB = (ComboBox)GetTemplateChild("DivisionComboBox");

            // manage forward button state
            Button forwardButton = GetTemplateChild("ForwardButton") as Button;
            forwardButton.IsEnabled = this.CanGoForward;
            // manage back button state
            Button backButton = GetTemplateChild("BackButton") as Button;
            backButton.IsEnabled = this.CanGoBack;
            // manage password button state
            Button passwordButton = (Button)GetTemplateChild("passwordButton");

            Menu navMenu = (Menu)GetTemplateChild("NavMenu");
            // The navigation menu is usable whenever there is any journal history in either
            // direction.
            navMenu.IsEnabled = this.CanGoForward || this.CanGoBack;

            // Returning to MainPage ends the session view: user controls are hidden and navigation
            // is disabled.
            if (page != null && page.GetType().Equals(typeof(MainPage)))
            {
                userLabel.Visibility = Visibility.Collapsed;
                divisionCB.Visibility = Visibility.Collapsed;
                passwordButton.Visibility = Visibility.Collapsed;
                forwardButton.IsEnabled = false;
                backButton.IsEnabled = false;
                navMenu.IsEnabled = false;
                // RemoveBackEntry removes the newest back entry from the journal.
                this.RemoveBackEntry();

                // Clearing the permission means the next user must authenticate again through the
                // password button.
                Lorrania.Kiosk.UIManager.UIManager.MaintenancePermission = null;
                
            }
            else
            {
                userLabel.Visibility = Visibility.Visible;
                divisionCB.Visibility = Visibility.Visible;
                passwordButton.Visibility = Visibility.Visible;
            }

            // Only MenuPage allows switching division or entering a password; every other page
            // disables both.
            if (page != null && page.GetType().Equals(typeof(MenuPage)))
            {
                divisionCB.IsEnabled = true;
                passwordButton.IsEnabled = true;
            }
            else
            {
                divisionCB.IsEnabled = false;
                passwordButton.IsEnabled = false;
            }
        }

        private void HomeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Navigate(_mainPage);
        }

        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections made while SetUserInfo runs are skipped; a user's own choice replaces the
            // current division of the shared context.
            if (!_isProcessing)
            {
                ComboBox division = sender as ComboBox;
                if (Lorrania.Client.UIManager.UIManager.CurrentUserContext != null)
                    Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentDivision = division.SelectedItem as Division;
            }
        }

        private void PasswordButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup is given the cached current user. When it reports success, permissions are
            // reloaded and the button is hidden until navigation makes it visible again.
            bool changedByAuth = Lorrania.Kiosk.UIManager.UIManager.ShowEnterPasswordPopUp(CachedData.CurrentUserContext.CurrentUser);
            if (changedByAuth)
            {
                LoadSecurityPermissions();

                Button passwordButton = (Button) GetTemplateChild("passwordButton");
                passwordButton.Visibility = Visibility.Collapsed;
            }
        }

        private void LoadSecurityPermissions()
        {
            var userCtx = CachedData.CurrentUserContext;

            // The permission is resolved for the current user and division, with the codes "013"
            // and "013001", and stored in the kiosk UIManager, where returning to MainPage clears
            // it.
            Lorrania.Kiosk.UIManager.UIManager.MaintenancePermission = Security.GetPermission(userCtx.CurrentUser, userCtx.CurrentDivision,
                                                                     "013",
                                                                     "013001");
        }

    }
}
