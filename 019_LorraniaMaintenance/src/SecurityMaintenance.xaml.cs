#region

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Controls.Utilities;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

#endregion

namespace Lorrania.Maintenance
{
    /// <summary>
    ///     Interaction logic for SecurityMaintenance.xaml
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class SecurityMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Attribute

        private ISecurityGroupManager _securityGroupManager;
        private ISecurityGroupModuleManager _securityGroupModuleManager;
        private ISecurityGroupModulePermissionManager _securityGroupModulePermissionManager;
        private int _moduleListIndex = -1;
        private SecurityGroupModule _securityGroupModule;
        private SecurityGroupModule _originalSecurityGroupModule;
        #endregion

        #region Properties

        private SecurityGroup SecurityGroup
        {
            get { return WorkingData as SecurityGroup; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// SecurityMaintenance constructor
        /// </summary>
        public SecurityMaintenance()
        {
            InitializeComponent();
        }
        #endregion

        #region Initial Custom Component

        /// <summary>
        /// Initialize Logic Component.
        /// </summary>
        public override void Initialize()
        {
            _securityGroupManager = ManagerFactory.GetInstance().GetManager<ISecurityGroupManager>();
            _securityGroupModuleManager = ManagerFactory.GetInstance().GetManager<ISecurityGroupModuleManager>();
            _securityGroupModulePermissionManager = ManagerFactory.GetInstance().GetManager<ISecurityGroupModulePermissionManager>();
            permissionListListView.ItemContainerGenerator.StatusChanged += PermissionItemContainerGenerator_StatusChanged;

            MaintenanceModuleCode = "009";
            MaintenanceModulePermissionCode = "009001";
            MainListControl = groupListListView;
            base.Initialize();
        }

        /// <summary>
        /// PermissionItemContainerGenerator_StatusChanged event
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void PermissionItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            var generator = (ItemContainerGenerator)sender;
            if (generator.Status == GeneratorStatus.ContainersGenerated)
            {
                SetPermissionListStatus();
            }
        }

        /// <summary>
        /// Set Permission List Status.
        /// </summary>
        private void SetPermissionListStatus()
        {
            for (int i = 0; i < permissionListListView.Items.Count; i++)
            {
                var item = permissionListListView.Items[i] as SecurityGroupModulePermission;
                var listViewItem = permissionListListView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                var controlList = LorraniaControlUtil.FindVisualChilds<ContentPresenter>(listViewItem);
                if (controlList.Count < 5)
                    continue;
                var checkBox1 = VisualTreeHelper.GetChild(controlList[2], 0) as LorraniaCheckBox;
                var checkBox2 = VisualTreeHelper.GetChild(controlList[3], 0) as LorraniaCheckBox;
                var checkBox3 = VisualTreeHelper.GetChild(controlList[4], 0) as LorraniaCheckBox;
                if (checkBox1 != null)
                {
                    if (item.ModulePermission.MultiPrivilege == true)
                    {
                        checkBox1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        checkBox1.Visibility = Visibility.Hidden;
                    }

                    if (checkBox1.Visibility == Visibility.Visible)
                    {
                        checkBox1.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    }
                }

                if (checkBox2 != null)
                {
                    if (item.ModulePermission.MultiPrivilege == true)
                    {
                        checkBox2.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        checkBox2.Visibility = Visibility.Hidden;
                    }

                    if (checkBox2.Visibility == Visibility.Visible)
                    {
                        checkBox2.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    }
                }

                if (checkBox3 != null)
                {
                    if (item.ModulePermission.MultiPrivilege == true)
                    {
                        checkBox3.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        checkBox3.Visibility = Visibility.Hidden;
                    }

                    if (checkBox3.Visibility == Visibility.Visible)
                    {
                        checkBox3.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    }
                }
            }
        }

        /// <summary>
        /// Load Logic Component Main List Control Data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            groupListListView.ItemsSource = null;
            if (_securityGroupManager != null)
            {
                groupListListView.ItemsSource = CachedData.SecurityGroupList;
            }

            base.LoadMainListControlData();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup Logic Component Main List Control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            var view = new GridView();

            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            var column = Setup.AddListViewTextColumn(ColumnMode.Read,
                                                     LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                     TextAlignment.Center,
                                                     "Name",
                                                     TextAlignment.Left,
                                                     null,
                                                     double.NaN);
            view.Columns.Insert(0, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Read,
                                                    LorraniaGUILanguage.GetGUIText("Common", "Enabled"),
                                                    TextAlignment.Center,
                                                    "Enabled",
                                                    null,
                                                    null,
                                                    double.NaN);
            view.Columns.Insert(1, column);

            groupListListView.View = view;
        }

        /// <summary>
        /// Create Logic Component Data.
        /// </summary>
        protected override void CreateData()
        {
            // Assign new business object to WorkingData property.
            SecurityGroup = new SecurityGroup();
            SecurityGroup.Enabled = false;
        }

        /// <summary>
        /// Set the Logic Component Binding.
        /// </summary>
        protected override void SetBinding()
        {
            nameTextBox.SetBinding(TextBox.TextProperty, "Name");
            enabledCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Enabled");
        }

        /// <summary>
        /// Load Controls Data for Create New.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadModuleListListViewData();

            IsProcessing = true;
            moduleListListView.SelectedIndex = -1;
            _securityGroupModule = null;
            _moduleListIndex = -1;
            IsProcessing = false;
            LoadPermissionListListViewData();

            base.LoadControlsDataForCreateNew();
        }

        /// <summary>
        /// Setup Controls For CreateNew.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            permissionListListView.SelectedIndex = -1;

            IsProcessing = false;

            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Set the Controls Status by the User Control Permission.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();

                return;
            }

            if (IsNew)
            {
                nameTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                enabledCheckBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                nameTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                enabledCheckBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
        }

        /// <summary>
        /// Set the Logic Component Main Buttons Status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }

                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
            }
        }

        /// <summary>
        /// Validate the Logic Component save data.
        /// </summary>
        /// <returns>True if valid data. False if invalid.</returns>
        /// <exception cref="ArgumentNullException" />
        protected override bool ValidateSaveData()
        {
            if (nameTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();

                return false;
            }

            return true;
        }

        #endregion

        #region Get The Data Method

        /// <summary>
        /// Get the Logic Component Data by ID.
        /// </summary>
        /// <param name="existData">The existing data.</param>
        /// <returns>Busienss Entity Base.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingData = null;
            var existSecurityGroup = existData as SecurityGroup;

            if (existSecurityGroup != null && _securityGroupManager != null && _securityGroupModuleManager != null)
            {
                // Get Information
                SecurityGroup securityGroup = _securityGroupManager.FindById(existSecurityGroup.Id);
                List<SecurityGroupModule> securityGroupModuleList = _securityGroupModuleManager.FindBySecurityGroupIdAndProject(securityGroup.Id, UserContext.Project);
                if (securityGroupModuleList != null)
                {
                    securityGroup.SecurityGroupModuleList = new ObservableCollection<SecurityGroupModule>(securityGroupModuleList);
                    foreach (SecurityGroupModule securityGroupModule in securityGroup.SecurityGroupModuleList)
                    {
                        List<SecurityGroupModulePermission> securityGroupModulePermissionList = _securityGroupModulePermissionManager.FindBySecurityGroupModuleId(securityGroupModule.Id);
                        if (_securityGroupModulePermissionManager != null)
                        {
                            if (securityGroupModulePermissionList != null)
                            {
                                securityGroupModule.SecurityGroupModulePermissionList = new ObservableCollection<SecurityGroupModulePermission>(securityGroupModulePermissionList);
                            }
                            else
                            {
                                securityGroupModule.SecurityGroupModulePermissionList = null;
                            }
                        }
                    }
                }
                else
                {
                    securityGroup.SecurityGroupModuleList = null;
                }

                // Return working data
                workingData = securityGroup;
            }

            return workingData;
        }

        #endregion

        #region Open Data Method

        /// <summary>
        /// Correct Logic Component Open data.
        /// </summary>
        /// <exception cref="ArgumentNullException" />
        protected override void CorrectOpenData()
        {
            if (SecurityGroup.Enabled == null)
            {
                SecurityGroup.Enabled = false;
            }
        }

        /// <summary>
        /// Load Logic Component Controls Data for Open Exist
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadModuleListListViewData();

            IsProcessing = true;

            if (moduleListListView.Items.Count > 0 && _moduleListIndex == -1)
            {
                _moduleListIndex = 0;
            }
            moduleListListView.SelectedIndex = _moduleListIndex;
            if (_moduleListIndex != -1)
            {
                _securityGroupModule = moduleListListView.Items.GetItemAt(_moduleListIndex) as SecurityGroupModule;
                _originalSecurityGroupModule = moduleListListView.Items.GetItemAt(_moduleListIndex) as SecurityGroupModule;
            }
            else
            {
                _securityGroupModule = null;
                _originalSecurityGroupModule = null;
            }

            IsProcessing = false;

            LoadPermissionListListViewData();
        }

        /// <summary>
        /// Load module listview data.
        /// </summary>
        private void LoadModuleListListViewData()
        {
            IsProcessing = true;

            moduleListListView.ItemsSource = null;
            if (SecurityGroup != null)
            {
                moduleListListView.ItemsSource = SecurityGroup.SecurityGroupModuleList;

                moduleListListView.Sort("Module.Name", ListSortDirection.Ascending);
            }
            SetupModuleListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup module listview.
        /// </summary>
        private void SetupModuleListView()
        {
            var view = new GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            var column = Setup.AddListViewTextColumn(ColumnMode.Read,
                                                     LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                     TextAlignment.Center,
                                                     "Module.Name",
                                                     TextAlignment.Left,
                                                     null,
                                                     double.NaN);
            view.Columns.Insert(0, column);

            moduleListListView.View = view;
        }

        /// <summary>
        /// Load permission list listview data.
        /// </summary>
        private void LoadPermissionListListViewData()
        {
            IsProcessing = true;

            permissionListListView.ItemsSource = null;
            if (_securityGroupModule != null)
            {
                permissionListListView.ItemsSource = _securityGroupModule.SecurityGroupModulePermissionList;

                permissionListListView.Sort("ModulePermission.Name", ListSortDirection.Ascending);
            }
            SetupPermissionListListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup permission list listview.
        /// </summary>
        private void SetupPermissionListListView()
        {
            var view = new GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            var column = Setup.AddListViewTextColumn(ColumnMode.Read,
                                                     LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                     TextAlignment.Center,
                                                     "ModulePermission.Name",
                                                     TextAlignment.Left,
                                                     null,
                                                     200);
            view.Columns.Insert(0, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Edit,
                                                    LorraniaGUILanguage.GetGUIText("SecurityMaintenance", "AccessPrivilegeListViewColumnHeader"),
                                                    TextAlignment.Center,
                                                    "AccessPrivilege",
                                                    PermissionListViewCheckBox_Checked,
                                                    PermissionListViewCheckBox_Unchecked,
                                                    double.NaN);
            view.Columns.Insert(1, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Edit,
                                                    LorraniaGUILanguage.GetGUIText("SecurityMaintenance", "AddPrivilegeListViewColumnHeader"),
                                                    TextAlignment.Center,
                                                    "AddPrivilege",
                                                    PermissionListViewCheckBox_Checked,
                                                    PermissionListViewCheckBox_Unchecked,
                                                    double.NaN);
            view.Columns.Insert(2, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Edit,
                                                    LorraniaGUILanguage.GetGUIText("SecurityMaintenance", "ModifyPrivilegeListViewColumnHeader"),
                                                    TextAlignment.Center,
                                                    "ModifyPrivilege",
                                                    PermissionListViewCheckBox_Checked,
                                                    PermissionListViewCheckBox_Unchecked,
                                                    double.NaN);
            view.Columns.Insert(3, column);

            column = Setup.AddListViewBooleanColumn(ColumnMode.Edit,
                                                    LorraniaGUILanguage.GetGUIText("SecurityMaintenance", "DeletePrivilegeListViewColumnHeader"),
                                                    TextAlignment.Center,
                                                    "DeletePrivilege",
                                                    PermissionListViewCheckBox_Checked,
                                                    PermissionListViewCheckBox_Unchecked,
                                                    double.NaN);
            view.Columns.Insert(4, column);

            permissionListListView.View = view;
        }

        /// <summary>
        /// PermissionListViewCheckBox_Checked event.
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void PermissionListViewCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as LorraniaCheckBox;
            if (checkBox.IsFocused)
            {
                var listViewItem = permissionListListView.ContainerFromElement(checkBox) as ListViewItem;
                if (listViewItem != null)
                {
                    var securityGroupModulePermission = listViewItem.Content as SecurityGroupModulePermission;
                    if (securityGroupModulePermission != null)
                    {
                        securityGroupModulePermission.IsChanged = true;
                    }
                }

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// PermissionListViewCheckBox_Unchecked event.
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void PermissionListViewCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as LorraniaCheckBox;
            if (checkBox.IsFocused)
            {
                var listViewItem = permissionListListView.ContainerFromElement(checkBox) as ListViewItem;
                if (listViewItem != null)
                {
                    var securityGroupModulePermission = listViewItem.Content as SecurityGroupModulePermission;
                    if (securityGroupModulePermission != null)
                    {
                        securityGroupModulePermission.IsChanged = true;
                    }
                }

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Setup Controls For Open Exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            int newIndex = -1;
            if (permissionListListView.Items.Count > 0)
            {
                newIndex = 0;
            }
            permissionListListView.SelectedIndex = newIndex;

            IsProcessing = false;

            nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Save & Delete Data Method

        /// <summary>
        /// Save the Logic Component Data.
        /// </summary>
        /// <returns>True if success. False if failure.</returns>
        /// <exception cref="ArgumentNullException" />
        protected override bool SaveData()
        {
            if (SecurityGroup != null && _securityGroupManager != null)
            {
                var moduleManager = ManagerFactory.GetInstance().GetManager<IModuleManager>();
                var modulePermissionManager = ManagerFactory.GetInstance().GetManager<IModulePermissionManager>();
                if (moduleManager != null && modulePermissionManager != null)
                {
                    IsProcessing = true;

                    try
                    {
                        if (IsNew)
                        {
                            // Create Security Group Module.
                            List<Module> moduleList = moduleManager.FindAll();
                            List<ModulePermission> modulePermissionList = modulePermissionManager.FindAll();
                            int totalCount = moduleList.Count;
                            for (int i = 0; i < totalCount; i++)
                            {
                                Module currentModule = moduleList[i];
                                var securityGroupModule = new SecurityGroupModule();
                                securityGroupModule.SecurityGroup = SecurityGroup;
                                securityGroupModule.Module = currentModule;
                                SecurityGroup.AddSecurityGroupModule(securityGroupModule);

                                List<ModulePermission> selectedModulePermissionList = modulePermissionList.FindAll(modulePermission1 =>
                                                                                                                   modulePermission1.ModuleFK == currentModule.Id).ToList();
                                int totalPermissionCount = selectedModulePermissionList.Count;
                                for (int j = 0; j < totalPermissionCount; j++)
                                {
                                    ModulePermission currentModulePermission = selectedModulePermissionList[j];
                                    var securityGroupModulePermission = new SecurityGroupModulePermission();
                                    securityGroupModulePermission.SecurityGroupModule = securityGroupModule;
                                    securityGroupModulePermission.ModulePermission = currentModulePermission;
                                    securityGroupModulePermission.AccessPrivilege = false;
                                    securityGroupModulePermission.AddPrivilege = false;
                                    securityGroupModulePermission.ModifyPrivilege = false;
                                    securityGroupModulePermission.DeletePrivilege = false;
                                    securityGroupModule.AddSecurityGroupModulePermission(securityGroupModulePermission);
                                }
                            }
                        }

                        _securityGroupManager.Save(SecurityGroup);

                        IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(
                            LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                        IsProcessing = false;

                        return false;
                    }

                    IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// End the Save Data.
        /// </summary>
        protected override void EndSaveData()
        {
            IsProcessing = true;

            // Update data in cache.
            _moduleListIndex = moduleListListView.SelectedIndex;
            CachedData.LoadSecurityGroupList();

            IsProcessing = false;

            base.EndSaveData();
        }

        /// <summary>
        /// Delete the Logic Component Data.
        /// </summary>
        /// <returns>True if success. False if failure.</returns>
        /// <exception cref="ArgumentNullException" />
        protected override bool DeleteData()
        {
            if (SecurityGroup != null && _securityGroupManager != null)
            {
                IsProcessing = true;

                try
                {
                    _securityGroupManager.Delete(SecurityGroup);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// End the Delete Data.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Update data in cache.
            CachedData.LoadSecurityGroupList();

            base.EndDeleteData();
        }

        #endregion

        private void OpenExistModule(SecurityGroupModule existSecurityGroupModule)
        {
            _securityGroupModule = existSecurityGroupModule;
            _originalSecurityGroupModule = existSecurityGroupModule;

            LoadPermissionListListViewData();
            IsProcessing = true;

            int newIndex = -1;
            if (permissionListListView.Items.Count > 0)
            {
                newIndex = 0;
            }
            permissionListListView.SelectedIndex = newIndex;

            IsProcessing = false;
        }

        #region Events

        /// <summary>
        /// ModuleListListView_SelectionChanged event
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void ModuleListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            var securityGroupModule = moduleListListView.SelectedItem as SecurityGroupModule;
            OpenExistModule(securityGroupModule);
        }

        /// <summary>
        /// SelectAllButton_Click event
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            if (_securityGroupModule == null)
            {
                return;
            }

            _moduleListIndex = moduleListListView.Items.IndexOf(_securityGroupModule);
            foreach (SecurityGroupModulePermission securityGroupModulePermission in _securityGroupModule.SecurityGroupModulePermissionList)
            {
                if (securityGroupModulePermission.ModulePermission.MultiPrivilege == true)
                {
                    securityGroupModulePermission.AddPrivilege = true;
                    securityGroupModulePermission.DeletePrivilege = true;
                    securityGroupModulePermission.AccessPrivilege = true;
                    securityGroupModulePermission.ModifyPrivilege = true;

                    securityGroupModulePermission.IsChanged = true;
                }
                else
                {
                    securityGroupModulePermission.AccessPrivilege = true;

                    securityGroupModulePermission.IsChanged = true;
                }
            }

            if (_originalSecurityGroupModule != null)
            {
                SecurityGroup.ReplaceSecurityGroupModule(_originalSecurityGroupModule, _securityGroupModule);
            }

            ChangeEditStatus();
            moduleListListView.SelectedIndex = _moduleListIndex;
        }

        /// <summary>
        /// SelectAllModulesButton_Click event
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void SelectAllModulesButton_Click(object sender, RoutedEventArgs e)
        {
            if (SecurityGroup == null)
            {
                return;
            }

            var selectedSecurityGroupModule = moduleListListView.SelectedItem as SecurityGroupModule;
            var selectedSecurityGroupModulePermission = permissionListListView.SelectedItem as SecurityGroupModulePermission;
            for (int i = 0; i < SecurityGroup.SecurityGroupModuleList.Count; i ++)
            {
                SecurityGroupModule securityGroupModule = SecurityGroup.SecurityGroupModuleList[i];
                for (int j = 0; j < securityGroupModule.SecurityGroupModulePermissionList.Count; j ++)
                {
                    var securityGroupModulePermission = securityGroupModule.SecurityGroupModulePermissionList[j];
                    if (securityGroupModulePermission.ModulePermission.MultiPrivilege == true)
                    {
                        securityGroupModulePermission.AddPrivilege = true;
                        securityGroupModulePermission.DeletePrivilege = true;
                        securityGroupModulePermission.AccessPrivilege = true;
                        securityGroupModulePermission.ModifyPrivilege = true;

                        securityGroupModulePermission.IsChanged = true;
                    }
                    else
                    {
                        securityGroupModulePermission.AccessPrivilege = true;

                        securityGroupModulePermission.IsChanged = true;
                    }

                    securityGroupModule.SecurityGroupModulePermissionList.RemoveAt(j);
                    securityGroupModule.SecurityGroupModulePermissionList.Insert(j, securityGroupModulePermission);
                }

                SecurityGroup.SecurityGroupModuleList.RemoveAt(i);
                SecurityGroup.SecurityGroupModuleList.Insert(i, securityGroupModule);
            }

            ChangeEditStatus();
            moduleListListView.SelectedItem = selectedSecurityGroupModule;
            permissionListListView.SelectedItem = selectedSecurityGroupModulePermission;
        }

        /// <summary>
        /// UnselectAllButton_Click event
        /// </summary>
        /// <param name="sender">The object multicast the event.</param>
        /// <param name="e">The event data.</param>
        private void UnselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            if (SecurityGroup == null)
            {
                return;
            }

            var selectedSecurityGroupModule = moduleListListView.SelectedItem as SecurityGroupModule;
            var selectedSecurityGroupModulePermission = permissionListListView.SelectedItem as SecurityGroupModulePermission;
            for (int i = 0; i < SecurityGroup.SecurityGroupModuleList.Count; i ++)
            {
                SecurityGroupModule securityGroupModule = SecurityGroup.SecurityGroupModuleList[i];
                for (int j = 0; j < securityGroupModule.SecurityGroupModulePermissionList.Count; j ++)
                {
                    var securityGroupModulePermission = securityGroupModule.SecurityGroupModulePermissionList[j];
                    if (securityGroupModulePermission.ModulePermission.MultiPrivilege == true)
                    {
                        securityGroupModulePermission.AddPrivilege = false;
                        securityGroupModulePermission.DeletePrivilege = false;
                        securityGroupModulePermission.AccessPrivilege = false;
                        securityGroupModulePermission.ModifyPrivilege = false;

                        securityGroupModulePermission.IsChanged = true;
                    }
                    else
                    {
                        securityGroupModulePermission.AccessPrivilege = false;

                        securityGroupModulePermission.IsChanged = true;
                    }

                    securityGroupModule.SecurityGroupModulePermissionList.RemoveAt(j);
                    securityGroupModule.SecurityGroupModulePermissionList.Insert(j, securityGroupModulePermission);
                }

                SecurityGroup.SecurityGroupModuleList.RemoveAt(i);
                SecurityGroup.SecurityGroupModuleList.Insert(i, securityGroupModule);
            }

            ChangeEditStatus();
            moduleListListView.SelectedItem = selectedSecurityGroupModule;
            permissionListListView.SelectedItem = selectedSecurityGroupModulePermission;
        }

        #endregion
    }
}
