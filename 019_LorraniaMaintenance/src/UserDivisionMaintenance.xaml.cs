/*
 * Provides a WPF maintenance dialog for one UserDivision record, where the user picks a division
 * and a security group and sets enabled and default flags. The overrides are hooks for the base
 * dialog: Initialize obtains the user-division manager, LoadControlsData fills the division list,
 * CreateData or GetData supplies the working entity, and SetBinding fills the security group list
 * and binds each control to one of its properties. Both combo boxes are filled from cached lists
 * sorted by Name, with IsProcessing held true so the division selection handler ignores changes
 * the loading raises. GetData needs Initialize to have run first, because it returns null for
 * saved records while the manager is unset.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;


namespace Lorrania.Maintenance
{
    public partial class UserDivisionMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Set only in Initialize; until then GetData cannot reload saved records.
        /// </summary>
        private IUserDivisionManager _userDivisionManager;

        /// <summary>
        /// Typed view of the base WorkingData; the getter yields null when WorkingData holds
        /// anything other than a UserDivision.
        /// </summary>
        private UserDivision UserDivision
        {
            get { return WorkingData as UserDivision; }
            set { WorkingData = value; }
        }


        public UserDivisionMaintenance(UserDivision currentUserDivision)
        {
            this.EditData = currentUserDivision;
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            _userDivisionManager = ManagerFactory.GetInstance().GetManager<IUserDivisionManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            this.LoadDivisionComboBoxData();

            base.LoadControlsData();
        }

        private void LoadDivisionComboBoxData()
        {
            // IsProcessing stays true while the list is filled, so
            // DivisionComboBox_SelectionChanged returns early for selection changes caused by the
            // load.
            this.IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(
                CachedData.DivisionList, this.divisionComboBox.ComboBox);

            // Sorting is applied to the items view, so the divisions show ordered by Name whatever
            // order the cache holds them in.
            this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(
                "Name", System.ComponentModel.ListSortDirection.Ascending));

            this.divisionComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        #region Data Binding
        protected override void CreateData()
        {
            this.UserDivision = new UserDivision();
        }

        protected override void SetBinding()
        {
            this.divisionComboBox.ComboBox.SetBinding(
                ComboBox.SelectedItemProperty,
                "Division"
                );

            // The security group items are loaded before the SelectedItem binding is set, so the
            // bound SecurityGroup has a list to be selected from.
            this.LoadSecurityGroupComboBoxData();

            this.securityGroupComboBox.ComboBox.SetBinding(
                ComboBox.SelectedItemProperty,
                "SecurityGroup"
                );


            this.enabledCheckBox.SetBinding(
                CheckBox.IsCheckedProperty,
                "Enabled"
                );

            // A null Enabled value would leave the box indeterminate; it is shown as unchecked
            // instead.
            if (!this.enabledCheckBox.IsChecked.HasValue)
            {
                this.enabledCheckBox.IsChecked = false;
            }


            this.defaultCheckBox.SetBinding(
                CheckBox.IsCheckedProperty,
                "IsDefault"
                );

            // Same rule for IsDefault: null is shown as unchecked.
            if (!this.defaultCheckBox.IsChecked.HasValue)
            {
                this.defaultCheckBox.IsChecked = false;
            }
        }
        #endregion


        private void LoadSecurityGroupComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<SecurityGroup>.LoadComboBoxCachedData(
                CachedData.SecurityGroupList, this.securityGroupComboBox.ComboBox);

            this.securityGroupComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(
                "Name", System.ComponentModel.ListSortDirection.Ascending));

            this.securityGroupComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        protected override void SetupControlsForCreateNew()
        {
            this.divisionComboBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while IsEdit is true.
            if (!this.IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }

        //Get Data from database
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when existData is null or not a UserDivision, or when the manager is
            // unset.
            BusinessEntityBase tmpData = null;

            UserDivision userDivision = existData as UserDivision;
            if (userDivision != null)
            {
                // A new record cannot be looked up, so a fresh UserDivision is filled from it and
                // returned.
                if (userDivision.IsNew)
                {
                    UserDivision tmp = new UserDivision();

                    tmp.CopyIncludeChildrenFrom(userDivision); 

                    tmpData = tmp;
                }
                else
                {
                    if (_userDivisionManager != null)
                    {
                        // A saved record is reloaded by Id, so the dialog works on what the
                        // manager returns rather than on the passed instance.
                        tmpData = _userDivisionManager.FindById(userDivision.Id);
                    }
                }
            }

            return tmpData;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.divisionComboBox.Focus();

            base.SetupControlsForOpenExist();
        }

        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selection changes raised while either combo box is being filled.
            if (IsProcessing)
                return;

            // A division change refills the security group list and then calls ChangeEditStatus.
            LoadSecurityGroupComboBoxData();

            ChangeEditStatus();
        }

    }
}
