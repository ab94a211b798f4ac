/*
 * The logon of a program (project 1 Trak, 2 Quoting, 8 Preventive Maintenance): the user picks a
 * division and gives a user code and password. A user that may log on to that division with that
 * password must then take a place among the concurrent users the program's licence allows. The
 * dialog closes with DialogResult OK and UserContext holding the user, the division and the
 * project, which CachedData shares with the screens.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.CommonDialogs
{
    public partial class Logon : LorraniaMaintenanceDialogUserControl
    {
        private readonly int _project;
        private User _user;

        public Logon(int project)
        {
            _project = project;
            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            divisionLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Division");
            userCodeLabel.Content = LorraniaGUILanguage.GetGUIText("Logon", "UserCode");
            passwordLabel.Content = LorraniaGUILanguage.GetGUIText("Logon", "Password");
            divisionComboBox.ItemsSource = ManagerFactory.GetInstance().GetManager<IDivisionManager>().FindAll();
            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.SelectedIndex = 0;
        }

        protected override void SetupControls()
        {
            userCodeTextBox.Focus();
        }

        protected override bool ValidateSaveData()
        {
            Division division = divisionComboBox.SelectedItem as Division;
            _user = ManagerFactory.GetInstance().GetManager<IUserManager>().Verify(userCodeTextBox.Text.Trim(), passwordBox.Password, division);
            if (_user == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Logon", "InvalidLogonDialogMessage"));
                passwordBox.Clear();
                passwordBox.Focus();
                return false;
            }

            return LicenseUtil.CheckConcurrentUsersLimit(_user.Id, ConcurrentUsersLimit());
        }

        /// <summary>
        /// The concurrent users the project's licence allows (0 or less: no limit).
        /// </summary>
        private double ConcurrentUsersLimit()
        {
            switch (_project)
            {
                case ProjectType.Quoting:
                    LicenseQuoteIt.ReloadQuoteItLicense();
                    return LicenseQuoteIt.LIC_QUOTEIT_CONCURRENT_USERS;
                case ProjectType.PreventiveMaintenance:
                    LicenseMaintenance.ReloadMaintenanceLicense();
                    return LicenseMaintenance.LIC_MAINTENANCE_CONCURRENT_USERS;
                default:
                    LicenseTrak.ReloadTrakLicense();
                    return LicenseTrak.LIC_TRAK_CONCURRENT_USERS;
            }
        }

        protected override bool SaveData()
        {
            Division division = ManagerFactory.GetInstance().GetManager<IDivisionManager>().FindById(((Division)divisionComboBox.SelectedItem).Id);
            UserContext = new LorraniaUserContext { CurrentUser = _user, CurrentDivision = division, Project = _project };
            CachedData.CurrentUserContext = UserContext;
            return base.SaveData();
        }
    }
}
