/*
 * Maintains user code categories and the ordered list of code items in each one. Categories come
 * from a cached list into the main list view. When a category becomes the working data,
 * CategoryChanged reloads its items from the item manager, sorted by OrderIndex, and rebuilds the
 * category's item collection. Items are then added, removed and reordered in memory.
 * UpdateOrderIndex renumbers them by list position, and SaveData writes every item back.
 * IsProcessing is raised during programmatic updates so text-change events do not mark the record
 * as edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Client.Setup;
using Lorrania.Services;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for UserCodeMaintenance.xaml
    /// </summary>
    public partial class UserCodeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Category manager, set in Initialize; GetData uses it to reload a category, and it acts
        /// as a guard in load, save and delete.
        /// </summary>
        private IUserCodeCategoryManager _userCodeCategoryManager;
        /// <summary>
        /// Item manager, set in Initialize; CategoryChanged uses it to fetch items, SaveData to
        /// write them and DeleteData to remove one.
        /// </summary>
        private IUserCodeItemManager _userCodeItemManager;
        /// <summary>
        /// Backing field for SelectedItem; null means no item is selected, which disables the up,
        /// down and remove buttons.
        /// </summary>
        private UserCodeItem _userCodeItem;

        /// <summary>
        /// Typed view of the base WorkingData; the setter stores the category and then reloads its
        /// items through CategoryChanged.
        /// </summary>
        private UserCodeCategory UserCodeCategory
        {
            get { return WorkingData as UserCodeCategory; }
            set
            {
                WorkingData = value;
                CategoryChanged();
            }
        }

        /// <summary>
        /// The setter always runs UserCodeItemChanged, so button states and the item detail
        /// bindings follow every selection change.
        /// </summary>
        private UserCodeItem SelectedItem
        {
            get { return _userCodeItem; }
            set
            {
                _userCodeItem = value;
                UserCodeItemChanged();
            }
        }

        public UserCodeMaintenance()
        {
            InitializeComponent();
            // Only the item list columns are built here; the managers stay unset until Initialize
            // runs.
            SetupItemListControl();
        }

        public override void Initialize()
        {
            _userCodeCategoryManager = ManagerFactory.GetInstance().GetManager<IUserCodeCategoryManager>();
            _userCodeItemManager = ManagerFactory.GetInstance().GetManager<IUserCodeItemManager>();

            // Module and permission codes and the main list are assigned before base.Initialize so
            // they are in place when it runs.
            MaintenanceModuleCode = "412";
            MaintenanceModulePermissionCode = "412001";
            MainListControl = usercodeCategoryListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            if (_userCodeCategoryManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Fills the category list from the cached category data rather than querying the
                // manager.
                GenericUtil<UserCodeCategory>.LoadListViewCachedData(Lorrania.Services.Cache.CachedData.UserCodeCategoryList, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
            // Clears the flag again so it is reset even when the guard above skips loading.
            IsProcessing = false;
        }

        protected override void SetupMainListControl()
        {
            // The category list shows Code and Description columns that the user may reorder.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridColumn = Setup.AddListViewTextColumn(ColumnMode.Auto,
                LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code",
                TextAlignment.Left, null);
            gridView.Columns.Insert(0, gridColumn);

            gridColumn = Setup.AddListViewTextColumn(ColumnMode.Auto,
                LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description",
                TextAlignment.Left, null);
            gridView.Columns.Insert(1, gridColumn);

            usercodeCategoryListListView.View = gridView;
        }

        private void SetupItemListControl()
        {
            // The item list shows only a Code column, with reordering turned off.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = false;
            gridView.Columns.Clear();

            GridViewColumn gridColumn = Setup.AddListViewTextColumn(ColumnMode.Auto,
                LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code",
                TextAlignment.Left, null);
            gridView.Columns.Insert(0, gridColumn);
            itemListView.View = gridView;
        }

        private void CreateItem()
        {
            // The three checks run in order and stop at the first failure: the text box must not
            // be blank, the currently selected item must not have an empty code, and the typed
            // code must not already be in the list.
            if (CheckItemCodeBlank() == false)
                return;
            if (CheckValidItemCode() == false)
                return;
            if (CheckDupItemCode() == false)
                return;

            UserCodeItem userCodeItem = new UserCodeItem();
            userCodeItem.Code = itemCodeTextBox.TextBox.Text.Trim();
            // A new item starts with the trimmed typed code and a localized default description.
            userCodeItem.Description = LorraniaGUILanguage.GetGUIText("UserCodeMaintenance", "DefaultItemDescription");

            userCodeItem.UserCodeCategory = UserCodeCategory;

            UserCodeCategory.AddUserCodeItem(userCodeItem);
            SetBinding();

            SelectedItem = userCodeItem;
            itemListView.Focus();

            // Renumbers so the new item's OrderIndex matches its position in the list.
            UpdateOrderIndex();
        }

        private void RemoveItem()
        {
            // An item not yet stored (IsNew) is only dropped from the list; a stored item must
            // first be deleted through DeleteData, and if that returns false the item stays.
            if (SelectedItem.IsNew == false && DeleteData() == false)
                return;
            UserCodeCategory.DeleteUserCodeItem(SelectedItem);
            SelectedItem = null;
            SetBinding();

            // Closes the gap left by the removed item, e.g. [A0, B1, C2] without B becomes [A0,
            // C1].
            UpdateOrderIndex();
            ChangeEditStatus();
        }

        // Checking for blank 
        private bool CheckValidItemCode()
        {
            // Passes when nothing is selected. When it fails, the item controls are rebound to the
            // selected item and an error is shown.
            if (SelectedItem != null && SelectedItem.Code.Length == 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("UserCodeMaintenance", "InvalidItemCode"));
                SetItemBinding();
                return false;
            }
            return true;
        }

        // Check duplicate codes.
        private bool CheckDupItemCode()
        {
            if (itemListView != null)
            {
                ObservableCollection<UserCodeItem> oItemList = itemListView.ItemsSource as ObservableCollection<UserCodeItem>;
                // The comparison trims the typed text and ignores case, so " ab " matches an
                // existing "AB".
                var ret = (from c in oItemList where c.Code.ToString().ToLower() == itemCodeTextBox.TextBox.Text.Trim().ToLower() select c).ToList();
                if (ret.Count > 0)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("UserCodeMaintenance", "DuplicateItemCode"));
                    return false;
                }
            }
            return true;
        }

        // Check Blank Code.
        private bool CheckItemCodeBlank()
        {
            // Whitespace-only input counts as blank because the text is trimmed first.
            if (itemCodeTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                return false;
            }
            return true;
        }

        // Set Binding.
        protected override void SetBinding()
        {
            // With no category loaded there is nothing to bind.
            if (UserCodeCategory == null)
                return;

            nameTextBox.SetBinding(TextBox.TextProperty, "Code");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

            // Clearing ItemsSource before reassigning it makes the list view re-read the
            // collection even when the same instance is set again.
            itemListView.ItemsSource = null;
            itemListView.ItemsSource = UserCodeCategory.UserCodeItemList;

            this.SetItemBinding();
        }

        private void SetItemBinding()
        {
            // When SelectedItem is null the item text boxes have no source and show nothing.
            gridItems.DataContext = SelectedItem;
            itemCodeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            itemDescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
        }

        protected override void WorkingDataChanged()
        {
            // Any change of working data from the base class goes through the same item reload as
            // setting the property.
            CategoryChanged();
        }

        private void CategoryChanged()
        {
            // The selection is cleared first so the detail controls never point at an item from
            // the previous category.
            SelectedItem = null;

            if (WorkingData == null)
                addButton.IsEnabled = false;
            else
            {
                // Items are fetched fresh by category Id and sorted ascending by OrderIndex;
                // stored indexes 2, 0, 1 load in the order 0, 1, 2.
                List<UserCodeItem> oItemList = _userCodeItemManager.FindByUserCodeCategory(UserCodeCategory.Id);
                oItemList.Sort(delegate(UserCodeItem i1, UserCodeItem i2)
                {
                    return i1.OrderIndex.CompareTo(i2.OrderIndex);
                });

                // Replaces the category's in-memory items with the fetched list, discarding
                // unsaved additions.
                UserCodeCategory.UserCodeItemList.Clear();
                foreach (UserCodeItem item in oItemList)
                {
                    UserCodeCategory.AddUserCodeItem(item);
                }
                addButton.IsEnabled = true;
            }
            SetItemBinding();
        }

        private void UserCodeItemChanged()
        {
            bool isEnabled = SelectedItem != null;

            upButton.IsEnabled = isEnabled;
            downButton.IsEnabled = isEnabled;
            removeButton.IsEnabled = isEnabled;

            SetItemBinding();
        }

        protected override void SetControlsStatus()
        {
            // The window closes unless AccessPrivilege is exactly true, so both false and null
            // close it.
            if (this.MaintenancePermission.AccessPrivilege != true || this.MaintenancePermission.AccessPrivilege == null)
            {
                this.CloseWindow();
                return;
            }
            // The details grid is enabled or disabled according to SecurityUtil's result for this
            // record and permission.
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, this.MaintenancePermission);
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset are enabled only while editing. A new record then needs AddPrivilege
            // and an existing one needs ModifyPrivilege, with null counting as no privilege.
            if (IsNew)
            {
                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
            }
            else
            {
                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            nameTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override bool ValidateSaveData()
        {
            // The name box must hold more than whitespace, and the selected item must not have an
            // empty code.
            if (nameTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationErrorMessage"));
                nameTextBox.Focus();
                return false;
            }

            if (SelectedItem != null && SelectedItem.Code.Length == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("UserCodeMaintenance", "InvalidItemCode"));
                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase dataObject = null;

            UserCodeCategory data = existData as UserCodeCategory;
            // Returns null when existData is not a category or no manager is available; otherwise
            // it reloads the category by Id.
            if (data != null && _userCodeCategoryManager != null)
                dataObject = _userCodeCategoryManager.FindById(data.Id);

            return dataObject;
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            // Renumbering first makes each saved OrderIndex equal the item's position in the list.
            UpdateOrderIndex();
            if (UserCodeCategory != null && _userCodeCategoryManager != null && _userCodeItemManager != null)
            {
                IsProcessing = true;
                try
                {
                    foreach (UserCodeItem item in UserCodeCategory.UserCodeItemList)
                    {
                        // Every item is flagged as changed and passed to the item manager, whether
                        // or not it was edited.
                        item.IsChanged = true;
                        _userCodeItemManager.Save(item);
                    }
                    
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // On failure the exception text is shown, the processing flag is cleared and
                    // false is returned; the method returns true when the guard skips saving.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        protected override bool DeleteData()
        {
            if (UserCodeCategory != null && _userCodeCategoryManager != null && _userCodeItemManager != null)
            {
                IsProcessing = true;
                try
                {
                    // Only the selected item is deleted here; a false return keeps RemoveItem from
                    // dropping it from the list.
                    if (SelectedItem != null)
                        _userCodeItemManager.Delete(SelectedItem);

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void UpdateOrderIndex()
        {
            if (UserCodeCategory != null)
            {
                // Assigns 0 to n-1 by list position, e.g. [X, Y, Z] get 0, 1, 2.
                int index = 0;
                foreach (UserCodeItem item in UserCodeCategory.UserCodeItemList)
                {
                    item.OrderIndex = index;
                    index++;
                }
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            // Renumbers first so the selected item's OrderIndex is its current position.
            UpdateOrderIndex();

            if (SelectedItem.OrderIndex != 0)
            {
                // Moves the previous item below the selected one. With [A, B, C] and B selected,
                // index is 0: A is removed, giving [B, C], then reinserted at 1, giving [B, A, C],
                // and index 0 (B) is reselected. The first item does nothing.
                int index = SelectedItem.OrderIndex - 1;
                UserCodeItem previous = UserCodeCategory.UserCodeItemList[index];
                UserCodeCategory.UserCodeItemList.Remove(previous);
                UserCodeCategory.UserCodeItemList.Insert(index + 1, previous);

                UpdateOrderIndex();

                this.SetBinding();
                itemListView.SelectedIndex = index;
                ChangeEditStatus();
            }
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }

            UpdateOrderIndex();

            // The last item does nothing. With [A, B, C] and B selected, B is removed, giving [A,
            // C], then reinserted at 2, giving [A, C, B], and index 2 is reselected.
            if (SelectedItem.OrderIndex != UserCodeCategory.UserCodeItemList.Count - 1)
            {
                int index = SelectedItem.OrderIndex;
                UserCodeCategory.UserCodeItemList.Remove(SelectedItem);
                UserCodeCategory.UserCodeItemList.Insert(index + 1, SelectedItem);

                UpdateOrderIndex();

                this.SetBinding();
                itemListView.SelectedIndex = index + 1;
                ChangeEditStatus();
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            CreateItem();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // The item is removed only after the user confirms.
            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteItemConfirmationDialogMessage")) == true)
            {
                RemoveItem();
            }
        }

        private void itemListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Raising IsProcessing keeps rebinding of the text boxes from marking the record as
            // edited.
            IsProcessing = true;

            // While the current item has an empty code, SelectedItem keeps pointing at it instead
            // of following the list.
            if (CheckValidItemCode() == false)
            {
                IsProcessing = false;
                return;
            }

            SelectedItem = (UserCodeItem)itemListView.SelectedItem;

            IsProcessing = false;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only user typing flags an edit; changes made while IsProcessing is set are ignored.
            if (!IsProcessing)
            {
                ChangeEditStatus();
            }
        }

        private void AdvTextBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Applies the same IsProcessing rule to changes from the advanced text box.
            if (!IsProcessing)
            {
                ChangeEditStatus();
            }
        }
    }
}
