/*
 * WPF maintenance dialog for one pick list. It edits the header fields, the grid of pick list
 * items, the status stage with its date stamps, and the ship-to address, and it can fill items
 * from a chosen sales order or work order. The constructors load the pick list or its group by id.
 * The base dialog's override hooks (CreateData, GetData, SetBinding, LoadControlsData, SaveData,
 * DeleteData) then drive loading and saving through the PickList property, which wraps
 * WorkingData. IsProcessing is shared state: while it is true, the ship-to selection handler
 * ignores changes. For a pick list that already exists, item deletes, additions from orders and
 * part-number merges go to the store at once; other edits wait for Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Invoices.UIManager;
using Lorrania.Maintenance.UIManager;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using ClientUIManager = Lorrania.Client.UIManager.UIManager;
using InvoicesUIManager = Lorrania.Invoices.UIManager.UIManager;
using MaintenanceUIManager = Lorrania.Maintenance.UIManager.UIManager;

namespace Lorrania.Invoices.PickListControls
{
    public partial class PickListEditWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Variables

        /// <summary>
        /// Public static dialog sizes. Any code can change them, and a change affects every
        /// instance.
        /// </summary>
        public static int WINDOW_WIDTH = 750;
        public static int WINDOW_HEIGHT = 600;

        /// <summary>
        /// Rows merged away by CombinePartNumbers that must be deleted from the store. It is
        /// created only when the pick list is already persisted.
        /// </summary>
        private List<PickListItem> _deletePickListItems;
        /// <summary>
        /// Each manager comes from the shared ManagerFactory when the window is constructed, and
        /// the window keeps it for its lifetime.
        /// </summary>
        private IPickListManager _pickListManager = ManagerFactory.GetInstance().GetManager<IPickListManager>();
        private IPickListItemManager _pickListItemManager = ManagerFactory.GetInstance().GetManager<IPickListItemManager>();
        private IPickListGroupManager _pickListGroupManager = ManagerFactory.GetInstance().GetManager<IPickListGroupManager>();
        private IAddressManager _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
        private IItemInventoryLocationManager _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
        /// <summary>
        /// Line number given to a pick list made by CreateData. It stays -1 when the window is
        /// opened with the constructor that takes an existing pick list.
        /// </summary>
        private int _lineReferenceNumber = -1;
        /// <summary>
        /// When true, the item grid is rebuilt with read-only columns and without edit buttons.
        /// </summary>
        private bool _isReadOnly = false;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over the base dialog's WorkingData. If WorkingData holds any other type, the
        /// getter returns null.
        /// </summary>
        public PickList PickList
        {
            get { return WorkingData as PickList; }
            set { WorkingData = value; }
        }
        /// <summary>
        /// Group for a newly created pick list. Only the group constructor fills it, with a fresh
        /// copy read by id.
        /// </summary>
        public PickListGroup PickListGroup { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the window for a new pick list in the given group. CreateData uses the refetched
        /// group and the line number.
        /// </summary>
        public PickListEditWindow(PickListGroup pickListGroup, int lineReferenceNumber)
        {
            // Reloads the group by id, so the window works on stored data and not on the caller's
            // instance.
            PickListGroup = _pickListGroupManager.FindById(pickListGroup.Id);
            _lineReferenceNumber = lineReferenceNumber;
            InitializeComponent();
            SetupPickListItemDataGrid();
        }

        /// <summary>
        /// Opens the window for an existing pick list, which is reloaded by id and handed to the
        /// base as EditData.
        /// </summary>
        public PickListEditWindow(PickList pickList)
        {
            EditData = _pickListManager.FindById(pickList.Id);
            InitializeComponent();
            SetupPickListItemDataGrid();
        }

        #endregion

        /// <summary>
        /// After the base setup, the progress button is enabled or disabled to match the loaded
        /// status.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            SetProgressButtonStatus();
        }

        /// <summary>
        /// Disables the header area, Save and Pick All. It then rebuilds the grid so the column
        /// modes and row buttons follow the new flag.
        /// </summary>
        public void SetReadOnlyMode(bool isReadOnly)
        {
            _isReadOnly = isReadOnly;
            mainGrid.IsEnabled = !isReadOnly;
            saveButton.IsEnabled = !isReadOnly;
            pickAllButton.IsEnabled = !isReadOnly;
            SetupPickListItemDataGrid();
        }

        /// <summary>
        /// Each time the base replaces the working data, the window listens to the new pick list.
        /// Any property change then marks it changed and updates the edit status.
        /// </summary>
        protected override void WorkingDataChanged()
        {
            PickList.PropertyChanged += PickList_PropertyChanged;
        }

        private void PickList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PickList.IsChanged = true;
            ChangeEditStatus();
        }

        /// <summary>
        /// The handler is removed before it is added, so an item seen again on a later collection
        /// change still gets exactly one handler.
        /// </summary>
        private void SetPickListItemPropertyChangedHandler()
        {
            foreach (PickListItem pickListItem in PickList.PickListItemList)
            {
                pickListItem.PropertyChanged -= item_PropertyChanged;
                pickListItem.PropertyChanged += item_PropertyChanged;
            }
        }

        /// <summary>
        /// Any item property change marks the whole pick list changed. A change to TotalWeight also
        /// refreshes the pick list's total weight.
        /// </summary>
        private void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PickList.IsChanged = true;
            ChangeEditStatus();

            if (e.PropertyName == "TotalWeight")
            {
                RecalculatePickListWeight();
            }
        }

        /// <summary>
        /// Rebuilds every grid column from scratch, so it can be called again when read-only mode
        /// changes. Identity columns are always read-only. The quantity and weight columns switch
        /// between ReadOnly and Fixed according to _isReadOnly.
        /// </summary>
        private void SetupPickListItemDataGrid()
        {
            pickListItemDataGrid.Columns.Clear();
            int columnIndex = 0;
            LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("PartNumber"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Description"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Revision"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, column);
            columnIndex++;
            LorraniaDataGridQuantityColumn columnQuantity = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("Quantity"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnQuantity);
            columnIndex++;
            LorraniaDataGridQuantityColumn columnQuantityPicked = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityPicked")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("QuantityPicked"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnQuantityPicked);
            columnIndex++;
            LorraniaDataGridQuantityColumn columnQuantityConsignment = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConsignmentQuantity")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("ConsignmentQuantity"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnQuantityConsignment);
            columnIndex++;
            LorraniaDataGridQuantityColumn columnIssuedQuantity = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "IssuedQuantity")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("IssuedQuantity"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnIssuedQuantity);
            columnIndex++;
            LorraniaDataGridMeasureColumn columnWeight = new LorraniaDataGridMeasureColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PieceWeight")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("Weight"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnWeight);
            columnIndex++;
            LorraniaDataGridMeasureColumn columnTotalWeight = new LorraniaDataGridMeasureColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight")), ColumnMode = _isReadOnly ? ColumnMode.ReadOnly : ColumnMode.Fixed, Binding = new Binding("TotalWeight"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnTotalWeight);
            columnIndex++;
            // The nested path reads the unit set through the item, so this column shows nothing
            // when the item or its unit set is missing.
            LorraniaDataGridTextColumn columnUnitOfMeasure = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Item.UnitOfMeasureSet.Name"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnUnitOfMeasure);
            columnIndex++;
            LorraniaDataGridTextColumn columnLocation = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("ItemInventoryLocation.Location.Description"), Width = DataGridLength.Auto };
            pickListItemDataGrid.Columns.Insert(columnIndex, columnLocation);
            columnIndex++;

            string pickItemButtonToolTip = LorraniaGUILanguage.GetGUIText("PickListEditWindow", "PickItemButton");
            Uri pickItemButtonIcon = new Uri("/Lorrania.Resources;component/Images/SelectButton.png", UriKind.Relative);

            // The flags flip together with _isReadOnly, so changing modes changes which row
            // buttons the grid offers. The tooltip and icon go to the custom "pick" button wired
            // to Custom1 below.
            pickListItemDataGrid.ShowButtons(!_isReadOnly, !_isReadOnly, !_isReadOnly, _isReadOnly, !_isReadOnly, false, false, pickItemButtonToolTip, null, null, pickItemButtonIcon, null, null);

            // Each event is detached and then attached. Repeated calls to this method therefore
            // leave one handler per event instead of firing the handler several times.
            pickListItemDataGrid.Add -= new RoutedEventHandler(PickListItemDataGrid_Add);
            pickListItemDataGrid.Add += new RoutedEventHandler(PickListItemDataGrid_Add);
            pickListItemDataGrid.View -= new RoutedEventHandler(PickListItemDataGrid_View);
            pickListItemDataGrid.View += new RoutedEventHandler(PickListItemDataGrid_View);
            pickListItemDataGrid.Delete -= new RoutedEventHandler(PickListItemDataGrid_Delete);
            pickListItemDataGrid.Delete += new RoutedEventHandler(PickListItemDataGrid_Delete);
            pickListItemDataGrid.Edit -= new RoutedEventHandler(PickListItemDataGrid_Edit);
            pickListItemDataGrid.Edit += new RoutedEventHandler(PickListItemDataGrid_Edit);
            pickListItemDataGrid.Custom1 -= new RoutedEventHandler(PickListItemDataGrid_PickAll);
            pickListItemDataGrid.Custom1 += new RoutedEventHandler(PickListItemDataGrid_PickAll);
            // Column widths and order saved by the user are applied after the columns exist.
            pickListItemDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Row "pick" button: the grid reports the clicked row as OriginalSource, and only that
        /// item is picked.
        /// </summary>
        private void PickListItemDataGrid_PickAll(object sender, RoutedEventArgs e)
        {
            PickListItem item = e.OriginalSource as PickListItem;

            PickItems(item);
        }

        /// <summary>
        /// Opens the item dialog in view mode. Nothing returned is used.
        /// </summary>
        private void PickListItemDataGrid_View(object sender, RoutedEventArgs e)
        {
            InvoicesUIManager.ShowPickListItemEditWindow((PickListItem)e.OriginalSource, true);
        }

        /// <summary>
        /// Edits one row in the item dialog. On success, the row is replaced with a fresh copy from
        /// the store at the same position.
        /// </summary>
        private void PickListItemDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            PickListItem pickListItem = (PickListItem)e.OriginalSource;
            // The weight is captured before the dialog runs, because the dialog may change the
            // item. The old value is needed to decide whether to recalculate.
            decimal originalPickListItemTotalWeight = pickListItem.TotalWeight;

            PickListItem resultPickListItem = InvoicesUIManager.ShowPickListItemEditWindow((PickListItem)e.OriginalSource, false);

            if (resultPickListItem != null)
            {
                // Refetching by id makes the row show what the store now holds, including values
                // derived there.
                resultPickListItem = _pickListItemManager.FindById(resultPickListItem.Id);
                int index = PickList.PickListItemList.IndexOf(pickListItem);
                // RemoveAt then Insert keeps the row's position. The CollectionChanged handler
                // hooks PropertyChanged on the new instance.
                PickList.PickListItemList.RemoveAt(index);
                PickList.PickListItemList.Insert(index, resultPickListItem);
                pickListItemDataGrid.SelectedItem = resultPickListItem;
                // For example, if the total weight goes from 12 to 15, the pick list total is
                // recalculated. If it stays at 12, the recalculation is skipped.
                bool needToRecalculatePickListWeight = originalPickListItemTotalWeight != resultPickListItem.TotalWeight;

                if (needToRecalculatePickListWeight)
                {
                    RecalculatePickListWeight();
                }
            }
        }

        /// <summary>
        /// Deletes one row after confirmation. An item not yet stored, or one on an unsaved pick
        /// list, is removed only from the pick list object. Otherwise it is deleted in the store at
        /// once, not on Save.
        /// </summary>
        private void PickListItemDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (ClientUIManager.ShowDeleteConfirmationMessageBox())
            {
                try
                {
                    PickListItem pickListItem = (PickListItem)e.OriginalSource;

                    if (pickListItem.IsNew || PickList.IsNew)
                    {
                        PickList.DeletePickListItem(pickListItem);
                    }
                    else
                    {
                        _pickListItemManager.Delete(pickListItem);
                    }

                    // The row leaves the grid collection only after the delete call returns. If
                    // the store delete throws, the row stays and the failure message is shown.
                    PickList.PickListItemList.Remove(pickListItem);
                    // A row with zero total weight cannot change the sum, so the recalculation is
                    // skipped.
                    bool needToRecalculatePickListWeight = pickListItem.TotalWeight != 0;

                    if (needToRecalculatePickListWeight)
                    {
                        RecalculatePickListWeight();
                    }
                }
                catch (Exception)
                {
                    ClientUIManager.ShowFailDeleteMessageBox();
                }
            }
        }

        /// <summary>
        /// Adds a row through the item dialog. The new line number is one past the rows shown: with
        /// 3 rows the dialog receives 4, and with an empty grid it receives 1.
        /// </summary>
        private void PickListItemDataGrid_Add(object sender, RoutedEventArgs e)
        {
            int pickListItemNextLineReferenceNumber = 1;

            if (pickListItemDataGrid.Items != null)
            {
                pickListItemNextLineReferenceNumber = pickListItemDataGrid.Items.Count + 1;
            }

            PickListItem pickListItem = InvoicesUIManager.ShowPickListItemEditWindow(PickList, pickListItemNextLineReferenceNumber);

            if (pickListItem != null)
            {
                // For an item that is still new, this method only marks the window edited. It does
                // not add the item to the list itself.
                if (pickListItem.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    // A stored item is reloaded by id and appended, so the grid shows the saved
                    // state.
                    pickListItem = _pickListItemManager.FindById(pickListItem.Id);
                    PickList.PickListItemList.Add(pickListItem);
                }

                bool needToRecalculatePickListWeight = pickListItem.TotalWeight != 0;

                if (needToRecalculatePickListWeight)
                {
                    RecalculatePickListWeight();
                }
            }
        }

        /// <summary>
        /// Picks every row in the current list. Each PickAll call may raise item property changes,
        /// which mark the pick list changed.
        /// </summary>
        private void PickAllItems()
        {
            foreach (PickListItem item in PickList.PickListItemList)
            {
                PickItems(item);
            }
        }

        private void PickItems(PickListItem item)
        {
            item.PickAll();
        }

        /// <summary>
        /// The status list is filled before the base call runs, so the combo box already has its
        /// items when the base continues.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadStatusComboBox();
            base.LoadControlsData();
        }

        protected override void LoadControlsDataForCreateNew()
        {
            base.LoadControlsDataForCreateNew();
        }

        /// <summary>
        /// For a new pick list, focus goes to the description with its text selected, so typing
        /// replaces the default text.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            descriptionTextBox.Focus();
            descriptionTextBox.SelectAll();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// IsProcessing is raised while the item source is swapped. Handlers in this class that
        /// check it, such as the ship-to selection handler, return early in the meantime.
        /// </summary>
        private void LoadStatusComboBox()
        {
            IsProcessing = true;
            statusComboBox.ItemsSource = null;
            statusComboBox.ItemsSource = PickListDictionary.PickListStatuses;
            // Items are key/value pairs: the text shows Value, and SelectedValue (bound to Status)
            // uses Key.
            statusComboBox.DisplayMemberPath = "Value";
            statusComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new pick list with a default description, the group loaded in the constructor,
        /// and the line number passed there.
        /// </summary>
        protected override void CreateData()
        {
            PickList = new PickList();
            PickList.Description = "Pick List";
            PickList.PickListGroup = PickListGroup;
            PickList.LineReferenceNumber = _lineReferenceNumber;
        }

        /// <summary>
        /// Reloads the given pick list by id. For null or a different entity type, it returns null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase results = null;
            PickList data = existData as PickList;

            if (data != null)
            {
                results = _pickListManager.FindById(data.Id);
            }

            return results;
        }

        /// <summary>
        /// Binds the editable controls by property path to the current data. Fields that show a
        /// related entity's text are filled by hand below, because they display a name or number
        /// and not the entity itself.
        /// </summary>
        protected override void SetBinding()
        {
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            statusComboBox.SetBinding(ComboBox.SelectedValueProperty, "Status");
            totalWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalWeight");
            noteTextBox.SetBinding(TextBox.TextProperty, "Notes");
            releasedDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ReleasedToShippingDate");
            stagedDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "StagedDate");
            postedDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "PostedDate");
            inTransitDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "InTransitDate");
            consignmentDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ConsignmentDate");
            completeDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "CompletedDate");
            deliveryDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DeliveryDate");
            deliveryTimeTextBox.SetBinding(TextBox.TextProperty, "DeliveryTime");
            contactNameTextBox.SetBinding(TextBox.TextProperty, "ContactName");
            contactPhoneTextBox.SetBinding(TextBox.TextProperty, "ContactPhone");
            materialTextBox.SetBinding(TextBox.TextProperty, "Material");

            // The assigned-to and order fields are cleared first, so a reload never leaves text
            // from a previous pick list when the reference is null.
            assignedToTextBox.Text = "";
            if (PickList.User != null)
            {
                assignedToTextBox.Text = PickList.User.FullName;
            }

            if (PickList.Party != null)
            {
                customerTextBox.Text = PickList.Party.Name;
            }

            workOrderTextBox.Text = "";
            if (PickList.WorkOrder != null)
            {
                workOrderTextBox.Text = PickList.WorkOrder.WorkOrderNumber;
            }

            salesOrderTextBox.Text = "";
            // SalesOrderNumber is nullable, so the text is set only when the order and its number
            // are both present.
            if (PickList.SalesOrder != null && PickList.SalesOrder.SalesOrderNumber != null)
            {
                salesOrderTextBox.Text = PickList.SalesOrder.SalesOrderNumber.Value.ToString();
            }

            // Addresses come before items: the ship-to combo needs its list filled before its
            // selection binding is restored.
            SetAddressesBinding();
            LoadPickListItems();
        }

        /// <summary>
        /// For a stored pick list, the items are read again from the store into a new collection. A
        /// new pick list keeps its in-memory collection.
        /// </summary>
        private void LoadPickListItems()
        {
            if (!PickList.IsNew)
            {
                List<PickListItem> resultList = _pickListItemManager.FindByPickList(PickList.Id);
                PickList.PickListItemList = new ObservableCollection<PickListItem>(resultList);
                // The source is set to null first, so the grid drops its old rows before the
                // replacement collection is attached.
                pickListItemDataGrid.ItemsSource = null;
                pickListItemDataGrid.ItemsSource = PickList.PickListItemList;
            }
            else
            {
                pickListItemDataGrid.ItemsSource = PickList.PickListItemList;
            }

            // Hooks the collection currently in use, so rows added or replaced later also get a
            // PropertyChanged handler.
            PickList.PickListItemList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PickListItemList_CollectionChanged);
            SetPickListItemPropertyChangedHandler();
        }

        private void PickListItemList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SetPickListItemPropertyChangedHandler();
        }

        /// <summary>
        /// Passes the pick list and a snapshot list of its items to CalculateTotalWeight, which
        /// works out the pick list's total weight.
        /// </summary>
        private void RecalculatePickListWeight()
        {
            PickList.CalculateTotalWeight(PickList, PickList.PickListItemList.ToList<PickListItem>());
        }

        /// <summary>
        /// Save is enabled only in edit mode and only when the modify privilege is explicitly true;
        /// a null or false privilege keeps it off.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsEdit)
            {
                saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
            else
            {
                saveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Opens the user search. The ref arguments start empty, and only the chosen user is used.
        /// When the search returns no user, the current assignment is kept.
        /// </summary>
        private void AssignUser()
        {
            Department selectedDeparment = null;
            User user = null;
            int moduleId = 0;
            int codeId = 0;
            string name = "";

            ClientUIManager.ShowUserAdvanceSearchDialog(ref selectedDeparment, ref moduleId, ref codeId, ref name, ref user);

            if (user != null)
            {
                PickList.User = user;
                assignedToTextBox.Text = user.FullName;
            }
        }

        /// <summary>
        /// Opens the party search with module 1 and empty filters. A chosen party becomes the pick
        /// list's Party, and its name is shown.
        /// </summary>
        private void AssignCustomer()
        {
            int moduleId = 1;
            int codeId = 0;
            int status = 0;
            string customerName = "";
            Party customer = null;

            ClientUIManager.ShowPartyAdvanceSearchDialog(ref moduleId, ref codeId, ref status, ref customerName, null, true, ref customer, default(PartySearchEnum), true);

            if (customer != null)
            {
                PickList.Party = customer;
                customerTextBox.Text = customer.Name;
            }
        }

        /// <summary>
        /// Blocks the save when the description text is empty or the pick list has no group. In
        /// each case the error is shown and false is returned.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Only a zero-length text fails this check; whitespace counts as a description.
            if (descriptionTextBox.Text.Length == 0)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }

            if (PickList.PickListGroup == null)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickListEditWindow", "MissingPickListGroup"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves through the manager. On success it leaves edit mode and reports success. On
        /// failure it shows the exception text and returns false, so the dialog stays in its
        /// current state.
        /// </summary>
        protected override bool SaveData()
        {
            IsProcessing = true;

            try
            {
                _pickListManager.Save(PickList);
                IsEdit = false;
                ClientUIManager.ShowSuccessSaveMessage();
            }
            catch (Exception ex)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Returns true only when a stored pick list was deleted. A null or unsaved pick list
        /// returns false without any message.
        /// </summary>
        protected override bool DeleteData()
        {
            try
            {
                if (PickList != null && !PickList.IsNew)
                {
                    _pickListManager.Delete(PickList);
                    
                    return true;
                }
            }
            catch (Exception)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
            }

            return false;
        }

        /// <summary>
        /// Text that parses as a number is passed as the starting sales order filter. Anything
        /// else, such as empty text, passes null.
        /// </summary>
        private void ShowSalesOrderSelectionWindow()
        {
            int salesOrderFK = 0;
            int? nullableSalesOrderFK = null;

            if (int.TryParse(salesOrderTextBox.Text, out salesOrderFK))
            {
                nullableSalesOrderFK = salesOrderFK;
            }

            InvoicesUIManager.PickListItemSelectionResult results = InvoicesUIManager.ShowPickListItemSelectionWindow(nullableSalesOrderFK, PickListItemSelectionType.SalesOrder);

            // Nothing changes unless the selection window returns a sales order. The items it
            // chose are added only in that case too.
            if (results.SalesOrder != null)
            {
                PickList.SalesOrder = results.SalesOrder;
                salesOrderTextBox.Text = "";
                if (PickList.SalesOrder != null && PickList.SalesOrder.SalesOrderNumber != null)
                {
                    salesOrderTextBox.Text = PickList.SalesOrder.SalesOrderNumber.Value.ToString();
                }

                //Customer
                if (PickList.SalesOrder.CustomerFK != null)
                {
                    // Finds the order's customer in the cached party list. SingleOrDefault gives
                    // null for no match and throws if more than one party has the id.
                    Party party = (from p in CachedData.PartyList where p.Id == PickList.SalesOrder.CustomerFK.Value select p).SingleOrDefault();

                    if (party != null)
                    {
                        PickList.Customer = party;
                        customerTextBox.Text = party.Name;
                        // The address list is reloaded for the new customer, and then the first
                        // address is selected. That selection reaches the ship-to handler, which
                        // sets PickList.Address.
                        LoadAddressComboBoxesData();
                        SelectFirstAddress();
                    }
                }

                AddPickListItemSelection(results.SelectedItems);
            }
        }

        /// <summary>
        /// Same flow as the sales order selection, applied to a work order. The work order number
        /// is shown as text.
        /// </summary>
        private void ShowWorkOrderSelectionWindow()
        {
            int workOrderFK = 0;
            int? nullableWorkOrderFK = null;

            if (int.TryParse(workOrderTextBox.Text, out workOrderFK))
            {
                nullableWorkOrderFK = workOrderFK;
            }

            InvoicesUIManager.PickListItemSelectionResult results = InvoicesUIManager.ShowPickListItemSelectionWindow(nullableWorkOrderFK, PickListItemSelectionType.WorkOrder);

            if (results.WorkOrder != null)
            {
                PickList.WorkOrder = results.WorkOrder;
                workOrderTextBox.Text = "";
                if (PickList.WorkOrder != null)
                {
                    workOrderTextBox.Text = PickList.WorkOrder.WorkOrderNumber;
                }

                //Customer
                if (PickList.WorkOrder.CustomerFK != null)
                {
                    Party party = (from p in CachedData.PartyList where p.Id == PickList.WorkOrder.CustomerFK.Value select p).SingleOrDefault();

                    if (party != null)
                    {
                        PickList.Customer = party;
                        customerTextBox.Text = party.Name;
                        LoadAddressComboBoxesData();
                        SelectFirstAddress();
                    }
                }

                AddPickListItemSelection(results.SelectedItems);
            }
        }

        /// <summary>
        /// Turns each selected order line into a new pick list item. Selections without an item are
        /// skipped. The weight is recalculated once, after the loop, when any added line carried
        /// weight.
        /// </summary>
        private void AddPickListItemSelection(List<PickListItemSelection> pickListItemSelections)
        {
            bool needToRecalculatePickListWeight = false;

            foreach (PickListItemSelection pickListItemSelection in pickListItemSelections)
            {
                if (pickListItemSelection.Item != null)
                {
                    PickListItem pickListItem = new PickListItem();
                    int? lineReference = 1;

                    // Rows added earlier in the loop are already in the bound collection and are
                    // counted here. With 3 rows, two selections therefore get line numbers 4 and
                    // 5.
                    if (pickListItemDataGrid.Items != null)
                    {
                        lineReference = pickListItemDataGrid.Items.Count + 1;
                    }

                    pickListItem.LineReferenceNumber = lineReference;
                    pickListItem.Item = pickListItemSelection.Item;
                    pickListItem.Description = pickListItemSelection.Item.Description;
                    pickListItem.PartNumber = pickListItemSelection.Item.PartNumber;
                    pickListItem.Revision = pickListItemSelection.Item.Revision;
                    pickListItem.Quantity = pickListItemSelection.Quantity;
                    pickListItem.PickList = PickList;
                    pickListItem.Weight = pickListItemSelection.Weight;
                    pickListItem.TotalWeight = pickListItemSelection.TotalWeight;

                    if (pickListItem.TotalWeight != 0)
                    {
                        needToRecalculatePickListWeight = true;
                    }

                    // On a stored pick list, each new item is saved at once and reloaded, so it
                    // has its stored id before it is added.
                    if (!PickList.IsNew)
                    {
                        _pickListItemManager.Save(pickListItem);
                        pickListItem = _pickListItemManager.FindById(pickListItem.Id);
                    }

                    if (pickListItem.Item != null)
                    {
                        // When the item has no inventory location, the item's default location is
                        // looked up and applied, if one exists.
                        if (pickListItem.ItemInventoryLocation == null)
                        {
                            ItemInventoryLocation itemInventoryLocation = _itemInventoryLocationManager.FindDefaultByItemId(pickListItem.Item.Id);

                            if (itemInventoryLocation != null)
                            {
                                pickListItem.ItemInventoryLocation = itemInventoryLocation.Id;
                            }
                        }
                    }

                    PickList.PickListItemList.Add(pickListItem);
                    ChangeEditStatus();
                }
            }

            if (needToRecalculatePickListWeight)
            {
                RecalculatePickListWeight();
            }
        }

        /// <summary>
        /// Advances the status by one enum value and stamps the server date on the date field for
        /// the stage reached. For example, Staged becomes the next value and sets InTransitDate. At
        /// Issued the status stays the same and only PostedDate is stamped again.
        /// </summary>
        private void ProgressStatus()
        {
            switch (PickList.Status)
            {
                case PickListStatus.New:

                    PickList.Status++;
                    PickList.ReleasedToShippingDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.Released:

                    PickList.Status++;
                    PickList.StagedDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.Staged:

                    PickList.Status++;
                    PickList.InTransitDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.InTransit:

                    PickList.Status++;
                    PickList.ConsignmentDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.Consignment:

                    PickList.Status++;
                    PickList.CompletedDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.Complete:

                    PickList.Status++;
                    PickList.PostedDate = Client.Util.Util.GetServerDate();

                    break;

                case PickListStatus.Issued:

                    PickList.PostedDate = Client.Util.Util.GetServerDate();

                    break;
            }

            // The combo box is updated from the new status, and then the progress button is
            // refreshed, so reaching Issued disables further progress.
            statusComboBox.SelectedValue = PickList.Status;
            SetProgressButtonStatus();
        }

        private void SetProgressButtonStatus()
        {
            progressButton.IsEnabled = PickList.Status != PickListStatus.Issued;
        }

        /// <summary>
        /// The selection binding is cleared before the list is reloaded. Emptying and refilling the
        /// items then cannot push a changed selection into PickList.Address through the binding.
        /// The binding is restored afterwards.
        /// </summary>
        private void SetAddressesBinding()
        {
            BindingOperations.ClearBinding(shipToComboBox, ComboBox.SelectedItemProperty);
            LoadAddressComboBoxesData();
            shipToComboBox.SetBinding(ComboBox.SelectedItemProperty, "Address");
            LoadAddressDetailData(shipToComboBox, shipToTextBox);
        }

        private void LoadAddressComboBoxesData()
        {
            // The caller's IsProcessing value is saved and restored. A caller that already set it
            // to true, such as the address edit path, stays protected until it resets the flag
            // itself.
            bool isProcessing = IsProcessing;
            IsProcessing = true;
            shipToComboBox.ItemsSource = null;
            // Without a customer, the list stays empty. Otherwise, only the customer's addresses
            // whose type code is "002" or "003" are offered.
            if (PickList.Customer != null && PickList.Customer != null)
            {
                IAddressManager manager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                List<Address> addressList = manager.FindByPartyId(PickList.Customer.Id);
                if (addressList != null)
                {
                    shipToComboBox.ItemsSource = new ObservableCollection<Address>(addressList.Where(address1 => address1.AddressType.Code == "002" || address1.AddressType.Code == "003"));
                }
            }

            SetupShippingComboBox();
            IsProcessing = isProcessing;
        }

        /// <summary>
        /// Selecting index 0 raises SelectionChanged. If IsProcessing is false at that point, the
        /// handler stores the address on the pick list.
        /// </summary>
        private void SelectFirstAddress()
        {
            if (shipToComboBox.Items.Count > 0)
            {
                shipToComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the display text and the name sort, then rebuilds the drop-down columns from
        /// scratch on every reload.
        /// </summary>
        private void SetupShippingComboBox()
        {
            shipToComboBox.DisplayMemberPath = "Name";
            shipToComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            shipToComboBox.Columns.Clear();
            int columnIndex = 0;
            LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Name"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Address1"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("Address2"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("City"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("State.Code"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
            column = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode")), ColumnMode = ColumnMode.ReadOnly, Binding = new Binding("ZipCode"), Width = DataGridLength.Auto };
            shipToComboBox.Columns.Insert(columnIndex, column);
            columnIndex++;
        }

        /// <summary>
        /// Ignored while IsProcessing is set, so reloading the list does not overwrite the pick
        /// list's address or mark it edited. A selection made by the user stores the address,
        /// refreshes the text and marks the window edited.
        /// </summary>
        private void ShipToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Address address = shipToComboBox.SelectedItem as Address;
            PickList.Address = address;
            LoadAddressDetailData(shipToComboBox, shipToTextBox);
            ChangeEditStatus();
        }

        private void EditShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            EditShippingAddress();
        }

        /// <summary>
        /// Edits the selected address in the maintenance dialog and saves it. On success, the list
        /// and the address are reloaded, with IsProcessing held so the selection handler stays
        /// silent.
        /// </summary>
        private void EditShippingAddress()
        {
            Address selectedAddress = shipToComboBox.SelectedItem as Address;
            if (selectedAddress == null)
            {
                return;
            }

            Address address = LoadAddressWindow(selectedAddress);
            if (address != null)
            {
                IsProcessing = true;
                SetAddressesBinding();
                PickList.Address = address;
                LoadAddressDetailData(shipToComboBox, shipToTextBox);
                IsProcessing = false;

            }
        }

        private void AddShippingAddressButton_Click(object sender, RoutedEventArgs e)
        {
            AddShippingAddress();
        }

        /// <summary>
        /// Creates an address for the current customer, prefilled with the cached address type
        /// "002" and the matching party from the current division. Either lookup gives null if
        /// nothing matches. Without a customer, only a warning is shown.
        /// </summary>
        private void AddShippingAddress()
        {
            if (PickList.Customer != null)
            {
                Address newAddress = new Address();
                newAddress.AddressType = (from addressType1 in CachedData.AddressTypeList where addressType1.Code.Equals("002") select addressType1).FirstOrDefault();
                newAddress.Party = (from party1 in CachedData.PartyFromCurrentDivisionList where party1.Id == PickList.Customer.Id select party1).FirstOrDefault();

                Address address = LoadAddressWindow(newAddress);
                if (address != null)
                {
                    IsProcessing = true;
                    SetAddressesBinding();
                    PickList.Address = address;
                    LoadAddressDetailData(shipToComboBox, shipToTextBox);
                    IsProcessing = false;
                }
            }
            else
            {
                ClientUIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PickListEditWindow", "CustomerMustBeAssigned"));
            }
        }

        /// <summary>
        /// Builds the multi-line address text from the combo box selection. For example, with
        /// Address1 "A1", city "C", state code "S" and zip "Z", the result is "A1\nC, S Z". With no
        /// selection, the text is empty.
        /// </summary>
        private void LoadAddressDetailData(LorraniaComboBox comboBox, LorraniaTextBox textBox)
        {
            string addressDetail = string.Empty;
            Address address = comboBox.SelectedItem as Address;
            if (address != null)
            {
                if (address.Address1 != null && address.Address1.Length > 0)
                {
                    addressDetail += address.Address1;
                }
                if (address.Address2 != null && address.Address2.Length > 0)
                {
                    addressDetail += "\n" + address.Address2;
                }
                if (address.AddressAlt != null && address.AddressAlt.Length > 0)
                {
                    addressDetail += "\n" + address.AddressAlt;
                }

                string cityStateZipCodeText = string.Empty;

                if (address.City != null && address.City.Length > 0)
                {
                    cityStateZipCodeText += address.City;
                }
                if (address.State != null)
                {
                    if (address.State.Code != null && address.State.Code.Length > 0)
                    {
                        cityStateZipCodeText += ", " + address.State.Code;
                    }
                }
                else if (address.CountryFK != null)
                {
                    if (address.StateFK != null)
                    {
                        State state = (from s in CachedData.StateList where s.CountryFK == address.CountryFK && s.StatePK == address.StateFK select s).FirstOrDefault();
                        if (state != null)
                        {
                            if (state.Code != null && state.Code.Length > 0)
                            {
                                cityStateZipCodeText += ", " + state.Code;
                            }
                        }
                    }
                }
                if (address.ZipCode != null && address.ZipCode.Length > 0)
                {
                    cityStateZipCodeText += " " + address.ZipCode;
                }

                // The city/state/zip line is added only when it has any text. If the city is empty
                // but a state is present, that line begins with ", ".
                if (cityStateZipCodeText.Length > 0)
                {
                    addressDetail += "\n" + cityStateZipCodeText;
                }
            }

            textBox.Text = addressDetail;
        }

        /// <summary>
        /// Shows the address dialog and saves the result. It returns null when the dialog is
        /// cancelled or the save fails, so callers change nothing in those cases.
        /// </summary>
        private Address LoadAddressWindow(Address address)
        {
            Address resultAddress = MaintenanceUIManager.ShowAddressMaintenanceDialog(address);

            if (resultAddress != null)
            {
                if (!SaveAddressData(ref resultAddress))
                {
                    resultAddress = null;
                }
            }

            return resultAddress;
        }

        /// <summary>
        /// Saves the address and, through ref, replaces the caller's instance with the copy
        /// reloaded by id. With a null address or no manager, nothing is saved and true is
        /// returned.
        /// </summary>
        private bool SaveAddressData(ref Address address)
        {
            if (address != null && _addressManager != null)
            {
                IsProcessing = true;

                try
                {
                    _addressManager.Save(address);
                    address = _addressManager.FindById(address.Id);
                }
                catch (Exception ex)
                {
                    ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveAddressErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void SalesOrderTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing the Enter key in the field opens the sales order selection with the typed
            // number.
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                ShowSalesOrderSelectionWindow();
            }
        }

        private void SearchSalesOrderButton_Click(object sender, RoutedEventArgs e)
        {
            ShowSalesOrderSelectionWindow();
        }

        private void searchUserButton_Click(object sender, RoutedEventArgs e)
        {
            AssignUser();
        }

        /// <summary>
        /// Erasing clears both the entity reference and the shown text, so they stay consistent.
        /// </summary>
        private void AssignedToTextBox_Erased(object sender, RoutedEventArgs e)
        {
            PickList.User = null;
            assignedToTextBox.Text = "";
        }

        private void CustomerTextBox_Erased(object sender, RoutedEventArgs e)
        {
            PickList.Party = null;
            customerTextBox.Text = "";
        }

        private void searchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            AssignCustomer();
        }

        private void SalesOrderTextBox_Erased(object sender, RoutedEventArgs e)
        {
            salesOrderTextBox.Text = "";
            PickList.SalesOrder = null;
        }

        private void WorkOrderTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                ShowWorkOrderSelectionWindow();
            }
        }

        private void SearchWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            ShowWorkOrderSelectionWindow();
        }

        private void WorkOrderTextBox_Erased(object sender, RoutedEventArgs e)
        {
            workOrderTextBox.Text = "";
            PickList.WorkOrder = null;
        }

        private void ProgressButton_Click(object sender, RoutedEventArgs e)
        {
            ProgressStatus();
        }

        private void PickAllButton_Click(object sender, RoutedEventArgs e)
        {
            PickAllItems();
        }

        private void CombinePartNumbersButton_Click(object sender, RoutedEventArgs e)
        {
            CombinePartNumbers();
        }

        /// <summary>
        /// Merges rows that share an ItemFK into one row at the first row's position, with summed
        /// quantities and total weight, and renumbers the line references. For a stored pick list,
        /// the merged result is saved and the replaced rows are deleted.
        /// </summary>
        private void CombinePartNumbers()
        {
            ObservableCollection<PickListItem> observCollection = pickListItemDataGrid.ItemsSource as ObservableCollection<PickListItem>;

            if (observCollection == null || observCollection.Count == 0)
            {
                return;
            }

            if (!PickList.IsNew)
            {
                _deletePickListItems = new List<PickListItem>();
            }

            int itemFK = -1;

            for (int i = observCollection.Count, j = 0; j < i; j++)
            {
                PickListItem pickListItem = observCollection[j];

                itemFK = pickListItem.ItemFK;

                // Collects every row with the same item, including the current row, so a count of
                // 1 means the row has no duplicates.
                List<PickListItem> itemList = observCollection.Where(c => c.ItemFK == itemFK).ToList();

                if (itemList != null)
                {
                    if (itemList.Count > 1)
                    {
                        PickListItem newPickListItem = new PickListItem();
                        // The merged row copies the first row's fields without its primary key, so
                        // saving it creates a new stored row.
                        newPickListItem.CopyWithOutPKFrom(pickListItem);
                        newPickListItem.LineReferenceNumber = j + 1;
                        newPickListItem.QuantityPicked = itemList.Sum(q => q.QuantityPicked);
                        newPickListItem.ConsignmentQuantity = itemList.Sum(q => q.ConsignmentQuantity);
                        newPickListItem.IssuedQuantity = itemList.Sum(q => q.IssuedQuantity);
                        // The piece weight comes from the first row and is not summed. The total
                        // weight is the sum of all merged rows.
                        newPickListItem.Weight = pickListItem.Weight;
                        newPickListItem.TotalWeight = itemList.Sum(q => q.TotalWeight);
                        newPickListItem.Quantity = itemList.Sum(q => q.Quantity);

                        for (int k = 0, l = itemList.Count; k < l; k++)
                        {
                            PickListItem listItem = itemList[k];

                            if (!PickList.IsNew)
                            {
                                _deletePickListItems.Add(listItem);
                            }

                            observCollection.Remove(listItem);
                            i--;
                        }

                        observCollection.Insert(j, newPickListItem);
                        i++;
                    }
                    else
                    {
                        pickListItem.LineReferenceNumber = j + 1;
                        // The single row is removed and inserted again at the same index, so the
                        // collection raises change notifications for its renumbered line.
                        observCollection.RemoveAt(j);
                        observCollection.Insert(j, pickListItem);
                    }
                }
            }

            // For a stored pick list, the old rows are deleted only if all the rows were saved.
            // The items are then reloaded from the store whether or not the save succeeded.
            if (!PickList.IsNew)
            {
                if (SavePickListItems(observCollection))
                {
                    DeletePickListItems();
                }

                LoadPickListItems();
            }
        }

        /// <summary>
        /// Saves every row inside one LorraniaTransaction. Complete is reached only when every Save
        /// returned without throwing. Any exception shows the error and returns false.
        /// </summary>
        private bool SavePickListItems(ObservableCollection<PickListItem> collection)
        {
            IsProcessing = true;

            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    for (int i = 0; i < collection.Count; i++)
                    {
                        PickListItem pickListItem = collection[i];
                        _pickListItemManager.Save(pickListItem);
                    }

                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Deletes all rows gathered by CombinePartNumbers in one manager call. A failure shows an
        /// error message, and the exception goes no further.
        /// </summary>
        private void DeletePickListItems()
        {
            try
            {
                _pickListItemManager.DeleteMultiplePickListItem(_deletePickListItems);
            }
            catch (Exception ex)
            {
                ClientUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
            }
        }
    }
}
