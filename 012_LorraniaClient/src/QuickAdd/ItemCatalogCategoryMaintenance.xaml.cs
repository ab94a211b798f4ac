/*
 * Code-behind for a dialog that assigns a catalog category to a stock item, working through hooks
 * of a shared maintenance dialog base. The catalog combo box is filled from cached data, and
 * picking a catalog triggers CatalogComboBox_Changed. That handler refills the category combo box
 * with only that catalog's categories. Only the category combo box is bound to the working item,
 * so the catalog choice acts purely as a filter. New items start blank, while saved items are
 * reloaded through the item catalog category manager before editing.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;

namespace Lorrania.Client.QuickAdd
{
    /// <summary>
    /// Allows maintaining <see cref="ItemCatalogCategory"/> objects.
    /// </summary>
    public partial class ItemCatalogCategoryMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Fields

        /// <summary>
        /// The itemCatalogCategory manager.
        /// </summary>
        private IItemCatalogCategoryManager _itemCatalogCategoryMananger;

        #endregion

        #region Private Properties

        /// <summary>
        /// Retrieves or sets the itemCatalog category object.
        /// </summary>
        private ItemCatalogCategory ItemCatalogCategory
        {
            get
            {
                // Yields null whenever WorkingData holds anything other than an
                // ItemCatalogCategory.
                return WorkingData as ItemCatalogCategory;
            }

            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="currentItemCatalogCategory">Represents the current itemCatalog category object.</param>
        public ItemCatalogCategoryMaintenance(ItemCatalogCategory currentItemCatalogCategory)
        {
            EditData = currentItemCatalogCategory;

            InitializeComponent();
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Initializes the itemCatalog category management user control.
        /// </summary>
        public override void Initialize()
        {
            // The manager is resolved here because GetData depends on it to reload saved items by
            // Id.
            _itemCatalogCategoryMananger = ManagerFactory.GetInstance().GetManager<IItemCatalogCategoryManager>();

            base.Initialize();
        }

        /// <summary>
        /// Loads the controls' data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Only catalogs are loaded up front; the category list stays unfilled until a catalog
            // is selected.
            LoadCatalogComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the catalog combo box data.
        /// </summary>
        private void LoadCatalogComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Catalog>.LoadComboBoxCachedData(CachedData.CatalogList, catalogComboBox.ComboBox);
            // Items are shown in ascending order of their Name property, which DisplayMemberPath
            // also displays.
            catalogComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            catalogComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Changed event when selection changes.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Routed property changed event argument.</param>
        private void CatalogComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Catalog selectedCatalog = catalogComboBox.ComboBox.SelectedItem as Catalog;
            // Starts as an empty list, so clearing the catalog selection leaves the category combo
            // box empty rather than stale.
            var selectedCatalogCategories = new System.Collections.Generic.List<CatalogCategory>();

            if (selectedCatalog != null)
            {
                // For example, a selected catalog with Id 7 keeps only the cached categories whose
                // CatalogFK is 7.
                selectedCatalogCategories = CachedData.CatalogCategoryList.Where(cc => cc.CatalogFK == selectedCatalog.Id).ToList();
            }

            // A fresh collection is passed on every change, which replaces the category choices
            // wholesale.
            LoadCatalogCategoryComboBoxData(new ObservableCollection<CatalogCategory>(selectedCatalogCategories));
        }

        /// <summary>
        /// Loads the catalog category combo box data.
        /// </summary>
        /// <param name="collection">the catalog category collection.</param>
        private void LoadCatalogCategoryComboBoxData(ObservableCollection<CatalogCategory> collection)
        {
            IsProcessing = true;

            GenericUtil<CatalogCategory>.LoadComboBoxCachedData(collection, catalogCategoryComboBox.ComboBox);
            catalogCategoryComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            catalogCategoryComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Create the data.
        /// </summary>
        protected override void CreateData()
        {
            // Create mode works on a new, blank ItemCatalogCategory.
            ItemCatalogCategory = new ItemCatalogCategory();
        }

        /// <summary>
        /// Sets the data binding.
        /// </summary>
        protected override void SetBinding()
        {
            // This is the only binding, to the CatalogCategory property of the data context. The
            // value saved is therefore whatever category is selected here.
            this.catalogCategoryComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "CatalogCategory");
        }

        /// <summary>
        /// Setup the control for create new function
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // -1 means no selection. When the current category list has any items, the first one
            // is preselected instead, so a new item starts with the first category in Name order.
            int selectedIndex = -1;

            if (catalogCategoryComboBox.ComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            catalogCategoryComboBox.ComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            catalogCategoryComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Reset is available only when editing an existing item. It stays disabled while
            // creating a new one.
            if (!IsEdit)
            {
                this.resetButton.IsEnabled = false;
                return;
            }

            this.resetButton.IsEnabled = true;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">exist itemCatalog category data.</param>
        /// <returns>The itemCatalog category.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase itemCatalogCategory = null;
            ItemCatalogCategory category = existData as ItemCatalogCategory;

            if (category != null)
            {
                // An unsaved item is returned as a copy. A saved one is fetched again by Id through
                // the manager, so editing starts from the stored state. Null or
                // non-ItemCatalogCategory input yields null.
                if (category.IsNew)
                {
                    var itemCatalogCategoryToCopy = new ItemCatalogCategory();

                    itemCatalogCategoryToCopy.CopyIncludeChildrenFrom(category);

                    itemCatalogCategory = itemCatalogCategoryToCopy;
                }
                else
                {
                    itemCatalogCategory = this._itemCatalogCategoryMananger.FindById(category.Id);
                }
            }

            return itemCatalogCategory;
        }

        /// <summary>
        /// Setup the controls for open exist function.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            if (ItemCatalogCategory != null)
            {
                var catalogCategory = ItemCatalogCategory.CatalogCategory;

                // This step requires CatalogCategory to be set. Selecting its catalog raises
                // CatalogComboBox_Changed, which loads that catalog's categories so the saved
                // category can then be selected in the steps below.
                catalogComboBox.ComboBox.SelectedItem = catalogCategory.Catalog; // set new value to current selection
                catalogCategoryComboBox.ComboBox.SelectedItem = null; // null the current catalog category selection to enable the category list to be re-sort
                catalogCategoryComboBox.ComboBox.SelectedItem = catalogCategory; // reset new value back to current selection
            }

            catalogCategoryComboBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Validate the save method.
        /// </summary>
        /// <returns>Return true if pass validation, otherwise return false.</returns>
        protected override bool ValidateSaveData()
        {
            // A category is mandatory. When none is selected, a localized warning is shown, focus
            // returns to the category box, and false is returned so the save does not proceed.
            if (this.catalogCategoryComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ItemCatalogCategoryMaintenance", "NoCatalogCategoryComboBoxBlankValidationDialogMessage"));
                this.catalogCategoryComboBox.Focus();
                return false;
            }

            return true;
        }

        #endregion
    }
}
