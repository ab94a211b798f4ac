/*
 * Provides a WPF maintenance screen for general ledger accounts, built on the base maintenance
 * control whose overridden hooks it fills in. It reads accounts from CachedData and shows them as
 * a tree of top-level accounts with their sub-accounts nested under them. Picking a tree node
 * opens that account in the edit controls, which bind to the working record held in WorkingData.
 * For an open account, a grid lists ledger detail rows fetched through the detail manager, using a
 * reused criteria object filled from a filter combo box and a date range. Saves and deletes go
 * through the account manager, and the account caches are reloaded afterwards. The IsProcessing
 * flag is raised while controls are changed in code, so the change handlers skip work during those
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Linq;

using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using Lorrania.Maintenance.UIManager;

namespace Lorrania.Maintenance
{
    public partial class GeneralLedgerAccountMaintenance : Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Resolved in Initialize. GetData, SaveData, DeleteData and LoadTransactionsDataGridData
        /// check these for null and then do nothing with the manager.
        /// </summary>
        private IGeneralLedgerAccountManager _generalLedgerAccountManager;
        private IGeneralLedgerDetailManager _generalLedgerDetailManager;

        /// <summary>
        /// Top-level accounts (no SubAccountOfFK) that the tree shows as roots.
        /// LoadMainListControlData fills this list and SetupMainListControl reads it, so the load
        /// must run before the setup.
        /// </summary>
        private List<GeneralLedgerAccount> _parentAccounts;
        /// <summary>
        /// Every cached account that has a parent, taken from the full cached list whatever the
        /// division toggle says. SetChildAccounts searches this list.
        /// </summary>
        private List<GeneralLedgerAccount> _childAccounts;

        #region Private Properties

        /// <summary>
        /// Typed view of the base class's WorkingData. It yields null when WorkingData holds
        /// something other than a GeneralLedgerAccount.
        /// </summary>
        private GeneralLedgerAccount GeneralLedgerAccount
        {
            get { return WorkingData as GeneralLedgerAccount; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// A single criteria instance reused for every transaction search.
        /// CorrectSearchTransactionData resets it and fills it again each time.
        /// </summary>
        GeneralLedgerDetailSearchCriteria _criteria = new GeneralLedgerDetailSearchCriteria();
        #endregion

        #region Public Methods

        public GeneralLedgerAccountMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The managers and module codes are assigned before base.Initialize runs, so they are
            // already set during base initialization.
            _generalLedgerAccountManager = Services.ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>();
            _generalLedgerDetailManager = Services.ManagerFactory.GetInstance().GetManager<IGeneralLedgerDetailManager>();

            MaintenanceModuleCode = "014";
            MaintenanceModulePermissionCode = "014001";
            base.Initialize();
        }

        /// <summary>
        /// The URI source is set between BeginInit and EndInit. A BitmapImage only takes its source
        /// settings inside that pair. The path is resolved as a relative URI.
        /// </summary>
        public BitmapImage CreateBitmapImage(string fileName)
        {
            BitmapImage bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(fileName, UriKind.Relative);
            bitmapImage.EndInit();

            return bitmapImage;
        }

        /// <summary>
        /// Fills the three lookup combo boxes before handing on to the base loader. The sub-account
        /// combo is filled later, from SetBinding and SetupControlsForCreateNew, because its
        /// contents depend on which account is open.
        /// </summary>
        protected override void  LoadControlsData()
        {
            LoadAccountTypeComboBox();
            LoadDivisionComboBoxData();
            LoadFilterByComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// The items are sorted by Code through the items view, while Description is shown. The
        /// list order can therefore differ from the display text order.
        /// </summary>
        private void LoadAccountTypeComboBox()
        {
            IsProcessing = true;

            GenericUtil<GeneralLedgerAccountType>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountTypeList,
                                                                              accountTypeComboBox.ComboBox);

            accountTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            accountTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the division combo box from the cached division list and sorts it by Name, which
        /// is also the displayed text.
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList,
                                                                              divisionComboBox.ComboBox);

            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }
        /// <summary>
        /// Builds the candidate parent list for the sub-account combo box. It copies the cached
        /// list so the Remove below does not alter the cache. For an existing account, List.Remove
        /// drops the first entry equal to the account being edited, so that entry is not offered as
        /// a parent. A new account is not in the cache, so nothing is removed.
        /// </summary>
        private void LoadGeneralLedgerAccountComboBoxesData()
        {
            IsProcessing = true;

            List<GeneralLedgerAccount> glList = CachedData.GeneralLedgerAccountList.ToList();
            if (!GeneralLedgerAccount.IsNew)
            {
                glList.Remove(GeneralLedgerAccount);
            }

            ObservableCollection<GeneralLedgerAccount> colGlList = new ObservableCollection<GeneralLedgerAccount>(glList);

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(colGlList, new LorraniaMultiColumnComboBox[] { subAccountOfComboBox });

            SetupGeneralLedgerComboBox();

            IsProcessing = false;
        }
        /// <summary>
        /// Sorts the candidates by AccountNumber, shows AccountNumberAndDescription in the closed
        /// box, and rebuilds the drop-down with two columns: number, then description. Clearing the
        /// columns first keeps repeated calls from stacking extra columns.
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            subAccountOfComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            subAccountOfComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            subAccountOfComboBox.Columns.Clear();
            int columnIndex = 0;
            subAccountOfComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("AccountNumber"),
              Width=System.Windows.Controls.DataGridLength.Auto });
            columnIndex += 1;

            subAccountOfComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.StringDataColumn,
                Binding = new Binding("Description"),
                Width=System.Windows.Controls.DataGridLength.Auto
            });
            columnIndex += 1;
        }
        /// <summary>
        /// In WPF, assigning ItemsSource while the Items collection holds directly added items
        /// throws an exception. Any items added directly are therefore cleared first.
        /// </summary>
        private void LoadFilterByComboBoxData()
        {
            IsProcessing = true;

            if (filterByComboBox.ItemsSource == null && filterByComboBox.Items.Count>0)
            {
                filterByComboBox.Items.Clear();
            }

            filterByComboBox.ItemsSource = null;
            // Entries are key/value pairs: Value is displayed and Key becomes SelectedValue, which
            // CorrectSearchTransactionData copies into the criteria's FilterBy.
            filterByComboBox.ItemsSource = Client.Dictionary.GeneralLedgerDetailDictionary.GeneralLedgerDetailFilterBy;
            filterByComboBox.DisplayMemberPath = "Value";
            filterByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the account hierarchy in memory; SetupMainListControl turns it into tree view
        /// items. It returns at once while the tree view field is not yet set.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (generalLedgerAccountListTreeView == null)
            {
                return;
            }

            _parentAccounts = null;
            _childAccounts = null;
            // The radio button picks the source of top-level accounts: the whole cached list, or
            // only the current division's list.
            if (showAllGlAccountsRadioButton.IsChecked == true)
            {
                _parentAccounts = CachedData.GeneralLedgerAccountList.Where(gl => gl.SubAccountOfFK == null).ToList();
            }
            else
            {
                _parentAccounts = CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generalLedgerAccount1 => generalLedgerAccount1.SubAccountOfFK == null).ToList();
            }

            int count = _parentAccounts.Count;

            if (_parentAccounts != null)
            {
                // The second OrderBy replaces the first as the main key. LINQ ordering is stable,
                // so accounts with the same type code keep account-number order. Example: (type 2,
                // "100"), (type 1, "300"), (type 1, "200") become "100", "200", "300" after the
                // first sort, then "200", "300", "100" after the second.
                _parentAccounts = _parentAccounts.OrderBy(generalLedgerAccount1 => generalLedgerAccount1.AccountNumber).
                                                  OrderBy(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code).
                                                  ToList();
            }

            _childAccounts = CachedData.GeneralLedgerAccountList.Where(generalLedgerAccount1 => generalLedgerAccount1.SubAccountOfFK != null).ToList();

            count = _childAccounts.Count;

            // The sub-account lists are rebuilt only when there are both parents and children.
            // Otherwise the parents keep whatever sub-account lists they already had.
            if (_parentAccounts != null && _parentAccounts.Count > 0 &&
                _childAccounts != null && _childAccounts.Count > 0)
            {
                count = _parentAccounts.Count;

                for (int i = 0; i < count; i++)
                {
                    GeneralLedgerAccount generalLedgerAccount = _parentAccounts[i];

                    // The account objects come from the cache and are shared between loads. Each
                    // parent is given a new, empty sub-account list before SetChildAccounts
                    // attaches children, so a reload does not add onto the previous tree.
                    generalLedgerAccount.GeneralLedgerSubAccountList = new ObservableCollection<GeneralLedgerAccount>();
                    SetChildAccounts(generalLedgerAccount);

                    if (generalLedgerAccount.GeneralLedgerSubAccountList.Count > 0)
                    {
                        _parentAccounts.RemoveAt(i);
                        _parentAccounts.Insert(i, generalLedgerAccount);
                    }
                }
            }

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Recursively attaches sub-accounts, depth first. The direct children of the given account
        /// are found in _childAccounts by SubAccountOfFK == Id and sorted by AccountNumber. Each
        /// child's own subtree is built before the child is added to its parent.
        /// </summary>
        private void SetChildAccounts(GeneralLedgerAccount parentGeneralLedgerAccount)
        {
            List<GeneralLedgerAccount> childAccountList = _childAccounts.Where(generalLedgerAccount1 => generalLedgerAccount1.SubAccountOfFK == parentGeneralLedgerAccount.Id &&
                                                                                                        generalLedgerAccount1.SubAccountOfFK != null).ToList(); 

            if (childAccountList != null && childAccountList.Count > 0)
            {
                childAccountList = childAccountList.OrderBy(generalLedgerAccount1 => generalLedgerAccount1.AccountNumber).ToList();

                int count = childAccountList.Count;

                for (int i = 0; i < count; i++)
                {
                    GeneralLedgerAccount childGeneralLedgerAccount = childAccountList[i];

                    // Reset for the same reason as the top-level parents: the child objects are
                    // shared cached instances that may still hold an earlier tree.
                    childGeneralLedgerAccount.GeneralLedgerSubAccountList = new ObservableCollection<GeneralLedgerAccount>();
                    SetChildAccounts(childGeneralLedgerAccount);

                    parentGeneralLedgerAccount.AddGeneralLedgerAccount(childGeneralLedgerAccount);
                }
            }
        }

        /// <summary>
        /// Rebuilds the four tree columns and then the items. Only the first column carries the
        /// expander. Each top-level account becomes an expanded root item. Its descendants are
        /// added collapsed, because false is passed for expand.
        /// </summary>
        protected override void SetupMainListControl()
        {
            IsProcessing = true;

            generalLedgerAccountListTreeView.Columns.Clear();

            int columnIndex =0;

            generalLedgerAccountListTreeView.Columns.Insert(columnIndex, new LorraniaListTreeViewTextColumn() 
            { ContainExpander = true,
                Header=LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"), Binding = new Binding("AccountNumber")
            });
            columnIndex += 1;
            
            generalLedgerAccountListTreeView.Columns.Insert(columnIndex, new LorraniaListTreeViewTextColumn()
            {
                Header = LorraniaGUILanguage.GetGUIText("Common", "Description"),
                Binding = new Binding("Description")
            });
            columnIndex += 1;

            generalLedgerAccountListTreeView.Columns.Insert(columnIndex, new LorraniaListTreeViewTextColumn()
            {
                Header=LorraniaGUILanguage.GetGUIText("Common", "Type"), Binding = new Binding("GeneralLedgerAccountType.Description")
            });
            columnIndex += 1;

            generalLedgerAccountListTreeView.Columns.Insert(columnIndex, new LorraniaListTreeViewStandardCurrencyColumn()
            {
                Header=LorraniaGUILanguage.GetGUIText("Common", "BalanceTotal"), Binding = new Binding("BalanceTotal") 
            });

            // Existing items are cleared so a rebuild does not duplicate the roots. This loop
            // reads _parentAccounts and needs LoadMainListControlData to have filled it.
            generalLedgerAccountListTreeView.Items.Clear();

            int count = _parentAccounts.Count;

            for (int i = 0; i < count; i++)
            {
                GeneralLedgerAccount generalLedgerAccount = _parentAccounts[i];

                TreeViewItem parentTreeViewItem = new TreeViewItem();

                parentTreeViewItem.IsExpanded=true;
                // The header holds the account object itself. The column bindings resolve against
                // it, and the mouse handler reads the account back from it.
                parentTreeViewItem.Header = generalLedgerAccount;
                generalLedgerAccountListTreeView.Items.Add(parentTreeViewItem);

                LoadGeneralLedgerAccountTreeViewItemData(parentTreeViewItem, false);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Recursively creates a tree item for each sub-account of the account in the given item's
        /// header and applies the same expanded state at every depth. A child's own children are
        /// added before the child is attached to its parent. Headers that are not accounts are
        /// skipped.
        /// </summary>
        private void LoadGeneralLedgerAccountTreeViewItemData(TreeViewItem parentTreeViewItem, bool expand)
        {
            GeneralLedgerAccount parentGeneralLedgerAccount = parentTreeViewItem.Header as GeneralLedgerAccount;

            if (parentGeneralLedgerAccount != null)
            {
                int count = parentGeneralLedgerAccount.GeneralLedgerSubAccountList.Count;

                for (int i = 0; i < count; i++)
                {
                    GeneralLedgerAccount generalLedgerAccount = parentGeneralLedgerAccount.GeneralLedgerSubAccountList[i];

                    TreeViewItem childTreeViewItem = new TreeViewItem();

                    childTreeViewItem.IsExpanded = expand;
                    childTreeViewItem.Header = generalLedgerAccount;

                    LoadGeneralLedgerAccountTreeViewItemData(childTreeViewItem, expand);

                    parentTreeViewItem.Items.Add(childTreeViewItem);
                }
            }
        }
        #endregion
        /// <summary>
        /// Opens the clicked account. If the current record has unsaved edits and the user agrees
        /// to save, it runs the same steps as a save: validate, correct, save, end save. A failed
        /// validation or save stops here, so the edits stay on screen. If the user declines to
        /// save, the clicked account opens and the edits are not saved.
        /// </summary>
        private void GeneralLedgerAccountListTreeView_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // e.Source is checked as a TreeViewItem, so clicks that report a column or other
            // element as their source are ignored.
            TreeViewItem treeViewItem = e.Source as TreeViewItem;

            if (treeViewItem == null)
            {
                return;
            }

            GeneralLedgerAccount generalLedgerAccount = treeViewItem.Header as GeneralLedgerAccount;

            if (generalLedgerAccount == null)
            {
                return;
            }

            if (IsEdit)
            {
                if (ConfirmSave())
                {
                    if (ValidateSaveData())
                    {
                        CorrectSaveData();

                        if (SaveData())
                        {
                            EndSaveData();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }

            OpenExist(generalLedgerAccount);
        }

        /// <summary>
        /// Collapses every root item and, through the recursive helper, all of its descendants.
        /// </summary>
        private void CollapseAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int count = generalLedgerAccountListTreeView.Items.Count;

            for (int i = 0; i < count; i++)
            {
                TreeViewItem parentTreeViewItem = generalLedgerAccountListTreeView.Items[i] as TreeViewItem;

                CollapseTreeViewItemAndChild(parentTreeViewItem);
            }
        }

        /// <summary>
        /// Collapses the item and then recurses into its children. The null check covers items that
        /// the `as` cast could not turn into a TreeViewItem.
        /// </summary>
        private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = false;
                }

                int count = parentTreeViewItem.Items.Count;

                for (int i = 0; i < count; i++)
                {
                    TreeViewItem childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    CollapseTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Expands every root item and all of its descendants, mirroring the collapse handler.
        /// </summary>
        private void ExpandAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int count = generalLedgerAccountListTreeView.Items.Count;

            for (int i = 0; i < count; i++)
            {
                TreeViewItem parentTreeViewItem = generalLedgerAccountListTreeView.Items[i] as TreeViewItem;

                ExpandTreeViewItemAndChild(parentTreeViewItem);
            }
        }

        /// <summary>
        /// Expands the item and then recurses into its children. Null items from the cast are
        /// skipped, as in the collapse helper.
        /// </summary>
        private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (!parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = true;
                }

                int count = parentTreeViewItem.Items.Count;

                for (int i = 0; i < count; i++)
                {
                    TreeViewItem childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    ExpandTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }

        #region Data

        /// <summary>
        /// Starts a new account with a zero balance, enabled, in the user's current division when
        /// there is one. With no current division, Division stays unset and ValidateSaveData blocks
        /// the save until one is picked.
        /// </summary>
        protected override void CreateData()
        {
            GeneralLedgerAccount = new GeneralLedgerAccount();

            if (UserContext.CurrentDivision != null)
            {
                GeneralLedgerAccount.Division = UserContext.CurrentDivision;
            }

            GeneralLedgerAccount.BalanceTotal = 0.00M;
            GeneralLedgerAccount.Enabled = true;
        }

        protected override void LoadControlsDataForCreateNew()
        {
            IsProcessing = true;

            IsProcessing = false;
        }

        protected override void LoadControlsDataForOpenExist()
        {
        }

        #endregion

        #region Controls

        /// <summary>
        /// The path bindings have no explicit source, so they resolve against the controls' data
        /// context. The sub-account check box and balance label are assigned once here instead of
        /// bound, so they show the values as they were when the record was opened.
        /// </summary>
        protected override void SetBinding()
        {
            accountNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "AccountNumber");
            accountTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "GeneralLedgerAccountType");
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            divisionComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
            enabledCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Enabled");
            subAccountOfCheckBox.IsChecked = GeneralLedgerAccount.SubAccountOfFK.HasValue;
            balanceTotalLabel1.Content = GeneralLedgerAccount.BalanceTotal;

            // The candidate list is reloaded for each opened record, so the current account is
            // left out before the parent is selected below.
            LoadGeneralLedgerAccountComboBoxesData();
            if (GeneralLedgerAccount.SubAccountOfFK.HasValue)
            {
                // The parent is looked up in the cached list by Id. FirstOrDefault leaves the
                // selection empty if that Id is not cached.
                subAccountOfComboBox.SelectedItem = CachedData.GeneralLedgerAccountList.Where(g => g.Id == GeneralLedgerAccount.SubAccountOfFK.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Without access privilege the window closes and nothing else is set. Each privilege
        /// counts only when it equals true. New records are gated by AddPrivilege and existing ones
        /// by ModifyPrivilege. The transaction filter and grid are enabled only for an existing
        /// account.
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
                accountNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                enabledCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                filterByComboBox.IsEnabled = false;
                filterDateDateRangePicker.IsEnabled = false;
                transactionsDataGrid.IsEnabled = false;
            }
            else
            {
                accountNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                enabledCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                filterByComboBox.IsEnabled = true;
                filterDateDateRangePicker.IsEnabled = true;
                transactionsDataGrid.IsEnabled = true;
            }
        }

        /// <summary>
        /// New is disabled while a new record is showing. Save and Reset are enabled only while
        /// IsEdit is set and the matching privilege holds: Add for a new record, Modify for an
        /// existing one. Delete is available only for an existing record that has DeletePrivilege.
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
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// Prepares the screen for a new account. The parent candidates are loaded, the filter
        /// defaults to its first option (or -1 when empty), and the date range is set to the
        /// current calendar year. IsProcessing is raised so the filter and date handlers skip their
        /// searches, and one search runs explicitly afterwards.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            LoadGeneralLedgerAccountComboBoxesData();
            accountNumberTextBox.Focus();
            IsProcessing = true;

            int selectedIndex = -1;
            if (filterByComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            filterByComboBox.SelectedIndex = selectedIndex;
            DateTime firstDayInYear = DateTime.Today;

            // Moves back to the first day of the year. For example, DayOfYear 74 gives
            // AddDays(-73), which lands on day 1.
            firstDayInYear = firstDayInYear.AddDays(-firstDayInYear.DayOfYear + 1);

            filterDateDateRangePicker.StartDate = firstDayInYear;
            // One year after the first day, minus one day, is the last day of the same year.
            filterDateDateRangePicker.EndDate = firstDayInYear.AddYears(1).AddDays(-1);
            IsProcessing = false;

            SearchTransaction();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Checks the fields in order and stops at the first failure, showing a warning and
        /// returning false: account number, description, account type, division, then duplicates.
        /// An account number that is blank after trimming counts as empty.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle");
            string messageBoxText = string.Empty;

            if (accountNumberTextBox.TextBox.Text.Trim() == string.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("GeneralLedgerAccountMaintenance", "AccountNumberBlankValidationDialogMessage"));
                accountNumberTextBox.Focus();
                return false;
            }
            else if (descriptionTextBox.TextBox.Text.Trim() == string.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            else if (accountTypeComboBox.ComboBox.SelectedItem == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("GeneralLedgerAccountMaintenance", "AccountTypeBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            else if(divisionComboBox.ComboBox.SelectedItem == null)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDivisionDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            else
            {
                Division currentDivision = divisionComboBox.ComboBox.SelectedItem as Division;

                // A duplicate is another cached account with the same account number in the
                // selected division. When editing, the account itself is excluded by Id. The
                // number is compared as typed, untrimmed, with ordinal case-sensitive string
                // equality.
                var validateGL = from gl in CachedData.GeneralLedgerAccountList
                                 where (gl.AccountNumber == accountNumberTextBox.TextBox.Text &&
                                        gl.DivisionFK == currentDivision.DivisionPK &&
                                        (GeneralLedgerAccount.IsNew || gl.Id != GeneralLedgerAccount.Id))
                                                  select gl;
                List<GeneralLedgerAccount> cloneGLAccounList = validateGL.ToList();
                if (cloneGLAccounList != null && cloneGLAccounList.Count > 0)
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DuplicateGeneralLedgerAccountDialogMessage"));
                    accountNumberTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches a fresh copy of the account by Id from the manager. It returns null when the
        /// given entity is not an account or the manager was not resolved.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            GeneralLedgerAccount generalLedgerAccount = existData as GeneralLedgerAccount;

            if (generalLedgerAccount != null && _generalLedgerAccountManager != null)
            {
                data = _generalLedgerAccountManager.FindById(generalLedgerAccount.Id);
            }

            return data;
        }

        /// <summary>
        /// A missing balance is set to zero, so the balance label and the currency column have a
        /// value to show.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (!GeneralLedgerAccount.BalanceTotal.HasValue)
            {
                GeneralLedgerAccount.BalanceTotal = 0.00M;
            }
        }

        /// <summary>
        /// Runs the same filter and date setup as SetupControlsForCreateNew and then searches once.
        /// The sub-account list is not reloaded here, because SetBinding already does that for
        /// opened records.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            accountNumberTextBox.Focus();
            IsProcessing = true;

            int selectedIndex = -1;
            if (filterByComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            filterByComboBox.SelectedIndex = selectedIndex;
            DateTime firstDayInYear = DateTime.Today;
                                                  
            firstDayInYear = firstDayInYear.AddDays(-firstDayInYear.DayOfYear+1);

            filterDateDateRangePicker.StartDate = firstDayInYear;
            filterDateDateRangePicker.EndDate = firstDayInYear.AddYears(1).AddDays(-1);
            IsProcessing = false;

            SearchTransaction();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Each search first copies the control values into the criteria, then validates them, then
        /// queries. This keeps the query working from current control values.
        /// </summary>
        private void SearchTransaction()
        {
            CorrectSearchTransactionData();

            if (ValidateSearchTransactionData())
            {
                LoadTransactionsDataGridData();
            }
        }

        /// <summary>
        /// ResetAll clears the previous search first. When a picker has no date, that bound stays
        /// at whatever ResetAll leaves.
        /// </summary>
        protected virtual void CorrectSearchTransactionData()
        {
            _criteria.ResetAll();
            _criteria.GeneralLedgerAccount = GeneralLedgerAccount;
            _criteria.FilterBy = filterByComboBox.SelectedValue;

            if (filterDateDateRangePicker.StartDate != null)
            {
                _criteria.FromDate = filterDateDateRangePicker.StartDate.Value;
            }

            if (filterDateDateRangePicker.EndDate != null)
            {
                _criteria.ToDate = filterDateDateRangePicker.EndDate.Value;
            }

            // A reversed range is swapped. A start later than the end then queries the span
            // between them.
            if (_criteria.ToDate != null && _criteria.FromDate != null && _criteria.ToDate < _criteria.FromDate)
            {
                DateTime date = _criteria.ToDate.Value;
                _criteria.ToDate = _criteria.FromDate;
                _criteria.FromDate = date;
            }
        }

        /// <summary>
        /// Always passes here. It is virtual so a derived screen can add checks before the query
        /// runs.
        /// </summary>
        protected virtual bool ValidateSearchTransactionData()
        {
            return true;
        }

        /// <summary>
        /// Clearing ItemsSource first leaves the grid empty when there is no account, no manager,
        /// or no result list. The columns are rebuilt in every case.
        /// </summary>
        private void LoadTransactionsDataGridData()
        {
            IsProcessing = true;

            transactionsDataGrid.ItemsSource = null;

            if (GeneralLedgerAccount != null && _generalLedgerDetailManager != null)
            {
                List<GeneralLedgerDetail> gdList = _generalLedgerDetailManager.FindByCriteria(_criteria);

                if (gdList != null)
                {
                    int count = gdList.Count;

                    for (int i = 0; i < count; i++)
                    {
                        GeneralLedgerDetail generalLedgerDetail = gdList[i];

                        // Each detail row gets a display label from the first non-null foreign
                        // key, checked in this order: journal entry, bill payment, customer
                        // deposit, customer payment, purchase order receiving, invoice. A row
                        // matching none of them keeps its existing TransactionType.
                        if (generalLedgerDetail.GeneralJournalEntryFK != null)
                        {
                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntry");
                        }
                        else
                            if (generalLedgerDetail.BillPaymentFK != null)
                            {
                                generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "BillPayment");
                            }
                            else
                                if (generalLedgerDetail.CustomerDepositFK != null)
                                {
                                    generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerDeposit");
                                }
                                else
                                    if (generalLedgerDetail.CustomerPaymentFK != null)
                                    {
                                        CustomerPaymentType customerPaymentType = generalLedgerDetail.CustomerPaymentType;

                                        // A customer payment with no payment type gets no label.
                                        // Otherwise, one specific type code gets the
                                        // UnappliedPayment text and every other code gets the
                                        // CustomerPayment text.
                                        if (customerPaymentType != null)
                                        {
                                            if (customerPaymentType.Code == "002")
                                            {
                                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "UnappliedPayment");
                                            }
                                            else
                                            {
                                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "CustomerPayment");
                                            }
                                        }
                                    }
                                    else
                                        if (generalLedgerDetail.PurchaseOrderReceivingFK != null)
                                        {
                                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving");
                                        }
                                        else if (generalLedgerDetail.InvoiceFK != null)
                                        {
                                            generalLedgerDetail.TransactionType = LorraniaGUILanguage.GetGUIText("Common", "Invoice");
                                        }
                    }

                    transactionsDataGrid.ItemsSource = new ObservableCollection<GeneralLedgerDetail>(gdList);
                }
            }

            SetupTransactionsDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the seven transaction columns from scratch on each load. The columns bound to
        /// TransactionNumber, Account, Party.Name and Memo are one-way, so the grid never writes
        /// back to those properties.
        /// </summary>
        private void SetupTransactionsDataGrid()
        {
            transactionsDataGrid.Columns.Clear();

            int columnIndex = 0;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("TransactionType"),
              Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("TransactionNumber") { Mode = BindingMode.OneWay }, Width = System.Windows.Controls.DataGridLength.Auto });
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridDateColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("DateStamp"), Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Account")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("Account") { Mode = BindingMode.OneWay }, Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridStandardCurrencyColumn()
            {Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("Amount"), Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("Party.Name") { Mode = BindingMode.OneWay }, Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            transactionsDataGrid.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn()
            { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo")),
              ColumnMode = ColumnMode.StringDataColumn, Binding = new Binding("Memo") { Mode = BindingMode.OneWay }, Width = System.Windows.Controls.DataGridLength.Auto});
            columnIndex += 1;

            // Runs last, once all seven columns are in place.
            transactionsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// The parent link comes only from the sub-account combo selection. With no selection, the
        /// link is cleared to null whatever the sub-account check box shows.
        /// </summary>
        protected override void CorrectSaveData()
        {
            GeneralLedgerAccount glAccount = subAccountOfComboBox.SelectedItem as GeneralLedgerAccount;

            if (glAccount != null)
            {
                GeneralLedgerAccount.SubAccountOfFK = glAccount.Id;
            }
            else
            {
                GeneralLedgerAccount.SubAccountOfFK = null;
            }
        }

        /// <summary>
        /// On success, IsEdit is cleared. When the manager throws, the error text is shown,
        /// IsProcessing is released, and false is returned so callers stop before EndSaveData. With
        /// no account or no manager, it returns true without calling Save.
        /// </summary>
        protected override bool SaveData()
        {
            if (GeneralLedgerAccount != null && _generalLedgerAccountManager != null)
            {
                IsProcessing = true;

                try
                {
                    _generalLedgerAccountManager.Save(GeneralLedgerAccount);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Both account caches are reloaded after a save, so the tree, the parent candidates and
        /// the duplicate check all see the saved account.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadGeneralLedgerAccountList();
            CachedData.LoadGeneralLedgerAccountFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Follows the same pattern as SaveData: IsEdit is cleared on success, false is returned
        /// after an error message when the manager throws, and true is returned without deleting
        /// when there is no account or no manager.
        /// </summary>
        protected override bool DeleteData()
        {
            if (GeneralLedgerAccount != null && _generalLedgerAccountManager != null)
            {
                IsProcessing = true;

                try
                {
                    _generalLedgerAccountManager.Delete(GeneralLedgerAccount);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage",ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Reloads both account caches so the deleted account drops out of the tree and combo
        /// lists.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadGeneralLedgerAccountList();
            CachedData.LoadGeneralLedgerAccountFromCurrentDivisionList();

            base.EndDeleteData();
        }
        #endregion
        /// <summary>
        /// Rebuilds the parent and child lists when the division toggle changes. The change is
        /// ignored while IsProcessing is set.
        /// </summary>
        private void ShowRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            LoadMainListControlData();
        }

        /// <summary>
        /// Opens the import dialog, then reloads both account caches and runs the base post-delete
        /// step.
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            Client.UIManager.UIManager.ShowImportExportDialog("004", Client.ImportExport.IEMode.Import);

            CachedData.LoadGeneralLedgerAccountList();
            CachedData.LoadGeneralLedgerAccountFromCurrentDivisionList();

            base.EndDeleteData();
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (CachedData.GeneralLedgerAccountList != null)
            {
                // The dialog receives a copy of the cached list made by ToList, not the cached
                // collection itself.
                UIManager.UIManager.ShowGeneralLedgerExportDialog(CachedData.GeneralLedgerAccountList.ToList());
                base.EndDeleteData();
            }
        }

        /// <summary>
        /// This handler and the two date handlers skip work while IsProcessing is set. Code that
        /// sets the filter and dates programmatically therefore triggers only its own single
        /// SearchTransaction call.
        /// </summary>
        private void FilterByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }

        private void FilterDateDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }

        private void FilterDateDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            SearchTransaction();
        }

        /// <summary>
        /// Reloads the account list and the latest cached tables, then rebuilds the parent and
        /// child lists from the fresh cache before the base refresh runs.
        /// </summary>
        protected override void RefreshCachedControlsData()
        {
            CachedData.LoadGeneralLedgerAccountList();
            CachedData.LoadLatestCachedTableList();

            LoadMainListControlData();

            base.RefreshCachedControlsData();
        }
    }
}
