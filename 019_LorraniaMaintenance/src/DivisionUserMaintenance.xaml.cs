/*
 * Edits one user division in a maintenance dialog by overriding hooks of
 * LorraniaMaintenanceDialogUserControl. The constructor stores the record as EditData, and
 * Initialize gets the user division manager. The overrides fill the user and security group combo
 * boxes from cached lists and bind them and two check boxes to the working UserDivision. GetData
 * hands back an unsaved record as it is and reads an existing one again by Id.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Dialog of DivisionMaintenance that picks the user, security group and flags of a user division;
    /// the division screen sets the division and saves it.
    /// </summary>
    public partial class DivisionUserMaintenance : LorraniaMaintenanceDialogUserControl
    {
        private IUserDivisionManager _userDivisionManager;

        /// <summary>
        /// Typed view of the base's WorkingData; the getter gives null when the working data is
        /// some other type.
        /// </summary>
        private UserDivision UserDivision
        {
            get { return WorkingData as UserDivision; }
            set { WorkingData = value; }
        }

        public DivisionUserMaintenance(UserDivision currentUserDivision)
        {
            EditData = currentUserDivision;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Assigned before base.Initialize so the field is set before any base setup runs;
            // GetData dereferences it for records that are not new.
            _userDivisionManager = ManagerFactory.GetInstance().GetManager<IUserDivisionManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            IsProcessing = true;
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserList, userComboBox.ComboBox);
            // The sort is applied to the combo box's item view, not the cached list, and FullName
            // is both the sort key and the text shown.
            userComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            userComboBox.DisplayMemberPath = "FullName";
            GenericUtil<SecurityGroup>.LoadComboBoxCachedData(CachedData.SecurityGroupList, securityGroupComboBox.ComboBox);
            securityGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            securityGroupComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
            base.LoadControlsData();
        }

        protected override void CreateData()
        {
            UserDivision = new UserDivision();
        }

        protected override void SetBinding()
        {
            userComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
            securityGroupComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "SecurityGroup");
            enabledCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Enabled");
            // If the binding leaves the three-state IsChecked null, for example from a null source
            // value, it is forced to false so the box shows unchecked rather than indeterminate.
            if (!enabledCheckBox.IsChecked.HasValue)
            {
                enabledCheckBox.IsChecked = false;
            }
            defaultCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsDefault");
            if (!defaultCheckBox.IsChecked.HasValue)
            {
                defaultCheckBox.IsChecked = false;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            userComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Only Reset is set here, and it is enabled only for an existing record (IsEdit).
            resetButton.IsEnabled = IsEdit;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            UserDivision userDivision = existData as UserDivision;
            if (userDivision == null)
            {
                return null;
            }
            // A new record has no stored row to load, so it is used as given; an existing one is
            // fetched through the manager by its Id.
            return userDivision.IsNew ? userDivision : _userDivisionManager.FindById(userDivision.Id);
        }

        protected override void SetupControlsForOpenExist()
        {
            userComboBox.Focus();
            base.SetupControlsForOpenExist();
        }
    }
}
