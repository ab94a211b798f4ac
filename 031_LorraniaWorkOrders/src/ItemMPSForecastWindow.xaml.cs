/*
 * Edits the MPS forecast entries of one item and one MPS type. Existing forecasts are listed in a
 * grid-style combo box sorted by date, and the selected or a new forecast is edited through a date
 * picker and a quantity box. The class overrides the hooks of its base maintenance dialog: loading
 * the list, creating or re-reading the working record, binding, validating, saving and deleting.
 * After each save or delete it patches the listed collection in place instead of reloading it.
 * IsProcessing is raised around manager calls so that selection changes made by the code itself do
 * not reopen a record.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Lorrania.Services;

using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;

using Lorrania.Controls;
using Lorrania.Services.WorkOrders.Service;
using System.Windows.Controls;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for ItemMPSForecastWindow.xaml
    /// </summary>
    public partial class ItemMPSForecastWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Resolved from the manager factory in Initialize; SaveData, DeleteData and GetData do
        /// nothing when it is still null.
        /// </summary>
        private IItemMPSForecastManager _itemMPSForecastManager;
        /// <summary>
        /// Fixed context for the dialog; its Id, with the MPS type's Id, filters the loaded list
        /// and is stamped onto every new record in CreateData.
        /// </summary>
        private Item _item;
        private ItemMPSType _itemMPSType;

        /// <summary>
        /// Typed view of the base WorkingData; the getter yields null when the working data is not
        /// a forecast, and setting it replaces the record being edited.
        /// </summary>
        private ItemMPSForecast ItemMPSForecast 
        {
            get { return WorkingData as ItemMPSForecast; }
            set { WorkingData = value; }
        }

        private string _itemMPSTypeCode = string.Empty;
       

        public ItemMPSForecastWindow(Item item , ItemMPSType itemMPSType)
        {
            _item = item;
            _itemMPSType = itemMPSType;  

            InitializeComponent();
        }

        public override void Initialize()
        {
            _itemMPSForecastManager = ManagerFactory.GetInstance().GetManager<IItemMPSForecastManager>(); 
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadItemForcastComboBox();
          
            base.LoadControlsData();
        }

        private void LoadItemForcastComboBox()
        {
            // Fetches only the forecasts for this item and MPS type; a null result leaves the
            // combo box with no source at all.
            List<ItemMPSForecast> itemMPSForecast = _itemMPSForecastManager.FindByItemID(_item.Id, _itemMPSType.Id);

            // Cleared first so that a reload, as after delete all, drops the old rows even when
            // the manager returns null.
            itemForcastComboBox.ItemsSource = null;
            if (itemMPSForecast != null)
            {
                // Wrapped in an ObservableCollection because SaveData, DeleteData and the
                // delete-all handler cast ItemsSource back to that type and edit it in place.
                ObservableCollection<ItemMPSForecast> itemMPSForecastCollection = new ObservableCollection<ItemMPSForecast>(itemMPSForecast);
                itemForcastComboBox.ItemsSource = itemMPSForecastCollection;
            }
            SetupItemForcastComboBox();
           
        }

        private void SetupItemForcastComboBox()
        {
            itemForcastComboBox.Items.SortDescriptions.Add(new SortDescription("Date", ListSortDirection.Ascending));

            itemForcastComboBox.DisplayMemberPath = "Date";
            
            // Columns are rebuilt on every load, quantity first and date second, with columnIndex
            // tracking the insert position.
            itemForcastComboBox.Columns.Clear();
            int columnIndex = 0;
               
           
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.Normal;
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            itemForcastComboBox.Columns.Insert(columnIndex, quantityColumn);
            columnIndex++;

            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            dateColumn.ColumnMode = ColumnMode.Normal;
            dateColumn.Binding = new System.Windows.Data.Binding("Date");
            dateColumn.Width = DataGridLength.Auto;
            itemForcastComboBox.Columns.Insert(columnIndex, dateColumn);

            columnIndex++;
            
        }


          protected override void CreateData()
        {
            // The item and MPS type keys are set here; date and quantity are left for the bound
            // controls to fill.
            ItemMPSForecast = new ItemMPSForecast();
            ItemMPSForecast.ItemFK = _item.Id;
            ItemMPSForecast.ItemMPSTypeFK = _itemMPSType.Id;
        }


        protected override void SetBinding()
        {
            
            // Both bindings are by property name, so they follow whichever forecast is the current
            // working record.
            itemMPSDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "Date");
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.TextProperty, "Quantity");
        }


        /// <summary>
        /// A new, unedited record cannot be saved and cannot be followed by another new one; once
        /// edited, both are allowed. Delete stays off until the record has been stored. For a
        /// stored record, Save follows IsEdit while New and Delete stay on.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                if (!IsEdit)
                {
                    newButton.IsEnabled = false;
                    saveButton.IsEnabled = false;
                }
                else
                {
                    newButton.IsEnabled = true;
                    saveButton.IsEnabled = true;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                saveButton.IsEnabled = IsEdit;
                newButton.IsEnabled = true;
                deleteButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Re-reads a stored forecast by Id; it returns null for new records, for data that is not
        /// a forecast, or before the manager exists.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            if (existData as ItemMPSForecast != null && !((ItemMPSForecast)existData).IsNew && _itemMPSForecastManager != null)
            {
                result = _itemMPSForecastManager.FindById((existData as ItemMPSForecast).Id);
            }
            return result;
        }

        private void ItemForcastComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped during saves and deletes so that replacing or removing list items does not
            // reopen a record.
            if (IsProcessing)
            {
                return;
            }

            var itemMPSForecast = itemForcastComboBox.SelectedItem as ItemMPSForecast;
                      
            if (itemMPSForecast == null)
            {
                return;
            }

            OpenExist(itemMPSForecast);
        }

        protected override bool SaveData()
        {
            if (ItemMPSForecast != null && _itemMPSForecastManager != null)
            {
                bool isNewData = ItemMPSForecast.IsNew;
                int index = 0;
                ObservableCollection<ItemMPSForecast> itemMPSForecastCollection = itemForcastComboBox.ItemsSource as ObservableCollection<ItemMPSForecast>;
                if (!isNewData)
                {
                    // The position is taken before saving, while the collection still holds the
                    // instance being edited.
                    index = itemMPSForecastCollection.IndexOf(ItemMPSForecast);
                }

                IsProcessing = true;
                try
                {
                    _itemMPSForecastManager.Save(ItemMPSForecast);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // On failure the error is shown, the processing flag is cleared and the list
                    // is left untouched.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                // Replaces the working record with the stored version by Id, and that version is
                // what goes into the list.
                ItemMPSForecast = _itemMPSForecastManager.FindById(ItemMPSForecast.Id);
                if (isNewData)
                {
                    // If the combo box had no source, a collection is created here so that the
                    // first forecast can still be listed.
                    if (itemMPSForecastCollection == null)
                    {
                        itemMPSForecastCollection = new ObservableCollection<ItemMPSForecast>();
                    }
                     itemMPSForecastCollection.Add(ItemMPSForecast);
                    List<ItemMPSForecast> list = new List<ItemMPSForecast>(itemMPSForecastCollection);
                     // A new record is appended and the whole list is re-sorted by date and set as
                     // a fresh source; for example, existing entries on days 1 and 10 plus a new
                     // one on day 5 list as 1, 5, 10.
                     list = list.OrderBy(o => o.Date).ToList();
                    itemMPSForecastCollection = new ObservableCollection<ItemMPSForecast>(list);
                    itemForcastComboBox.ItemsSource = itemMPSForecastCollection;
                    
                }
                else
                {
                   
                    // An edited record keeps its position: the old instance is swapped for the
                    // reloaded one, which is then selected while IsProcessing still blocks the
                    // selection handler.
                    itemMPSForecastCollection.RemoveAt(index);
                    itemMPSForecastCollection.Insert(index, ItemMPSForecast);
                    itemForcastComboBox.SelectedItem = ItemMPSForecast;
                }
               
                IsProcessing = false;
                // After a successful save the form resets to a fresh blank record.
                CreateNew();
            }
            return false;
        }

        protected override bool ValidateSaveData()
        {
            
            // Quantity is checked first, then the date; the first missing value shows a warning,
            // moves focus to its control and stops the save.
            if (quantityTextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                quantityTextBox.Focus();
                return false;
            }

            if (!itemMPSDatePicker.Value.HasValue)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidDateValidationDialogMessage"));
                itemMPSDatePicker.Focus();
                return false;
            }

            return true;
        }

        protected override bool DeleteData()
        {
            if (ItemMPSForecast != null && _itemMPSForecastManager != null)
            {
                ObservableCollection<ItemMPSForecast> itemMPSForecastCollection = itemForcastComboBox.ItemsSource as ObservableCollection<ItemMPSForecast>;
                int index = itemMPSForecastCollection.IndexOf(ItemMPSForecast);
                IsProcessing = true;
                try
                {
                    _itemMPSForecastManager.Delete(ItemMPSForecast);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;

                // After removal the selection moves to the previous entry: deleting index 2
                // selects index 1, and deleting index 0 sets -1, which clears the selection.
                itemMPSForecastCollection.RemoveAt(index);
                index--;
                
                itemForcastComboBox.SelectedIndex = index;

            }
            return false;
        }

        private void NewButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            New();
        }

        private void New()
        {
            // With unsaved edits the user is asked first. If they confirm, a new record starts
            // only when validation and the save both return true. If they decline, the edits are
            // discarded and a new record starts.
            if (IsEdit)
            {
                if (ConfirmSave())
                {
                    if (ValidateSaveData() && SaveData())
                    {
                        CreateNew();
                    }
                }
                else
                {
                    CreateNew();
                }
            }
            else
            {
                CreateNew();
            }
        }

        private void DeleteAllButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ObservableCollection<ItemMPSForecast> itemMPSForecastCollection = itemForcastComboBox.ItemsSource as ObservableCollection<ItemMPSForecast>;

            if (itemMPSForecastCollection == null)
            {
                return;
            }

            // Every listed forecast goes to the manager in one call, and a non-null error is shown
            // to the user.
            var error = _itemMPSForecastManager.DeleteMultipeItemMPSForecast(itemMPSForecastCollection.ToList());
            if (error != null)
            {
               UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", error.ToString()));
            }

            // The list is reloaded from the manager whether or not an error occurred, so it shows
            // whatever remains stored.
            LoadItemForcastComboBox();
        }
    }
}
