/*
 * Drives a maintenance screen for pick list groups, made of a filtered search list, a header form
 * for the current group and two child grids: the group's pick lists, and the items of the selected
 * pick list. The class overrides the maintenance hooks of its base control: search, load, bind,
 * status, save and report. _mode separates View from Edit. Edit is entered only by CreateData or
 * by a successful record lock in Edit. IsProcessing is raised around programmatic loads so that
 * the two SelectionChanged handlers return or skip work. After each add, edit or delete of a child
 * row, both grids are reloaded from the managers, and line reference numbers missing from stored
 * rows are filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Dictionary;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.ImportExport;
using Lorrania.Invoices.UIManager;
using Lorrania.Invoices.Reports;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Resources;
using Lorrania.Persistence;

namespace Lorrania.Invoices.PickListControls
{
    /// <summary>
    /// Interaction logic for PickListGroupMaintenance.xaml
    /// </summary>
    public partial class PickListGroupMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Typed view of the base WorkingData. The getter uses an "as" cast, so it yields null both
        /// when nothing is loaded and when WorkingData holds another entity type; most members
        /// below dereference it without a check.
        /// </summary>
        private PickListGroup PickListGroup
        {
            get { return WorkingData as PickListGroup; }
            set { WorkingData = value; }
        }
        /// <summary>
        /// Each manager is fetched from the factory once, when this control is constructed, and is
        /// reused for every query and save on this screen.
        /// </summary>
        private IPickListManager _pickListManager = ManagerFactory.GetInstance().GetManager<IPickListManager>();
        private IPickListGroupManager _pickListGroupManager = ManagerFactory.GetInstance().GetManager<IPickListGroupManager>();
        private IPickListItemManager _pickListItemManager = ManagerFactory.GetInstance().GetManager<IPickListItemManager>();
        private ISalesOrderManager _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
        private ISalesOrderLineManager _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
        /// <summary>
        /// View or Edit. It is set to View on every load and open, and to Edit by CreateData or by
        /// Edit after the lock is obtained. SetControlsStatus, SetMainButtonsStatus and
        /// SetDataGridButtons all read it.
        /// </summary>
        private FileMode _mode;

        /// <summary>
        /// Header and direction of the last sort of the main list. A second click on the same
        /// header flips the direction, and the arrow template is cleared from the previous header.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        private ListSortDirection _lastDirection;

        public PickListGroupMaintenance()
        {
            InitializeComponent();
        }

        #region Overriden Methods

        public override void Initialize()
        {
            MainListControl = mainListView;
            // These three codes are used as given. The report type codes checked in LoadReportData
            // and CreateReport begin with the same digits as ReportGroupCode.
            MaintenanceModuleCode = "043";
            MaintenanceModulePermissionCode = "043001";
            ReportGroupCode = "054";
            Initialize(false);
        }

        protected override void WorkingDataChanged()
        {
            base.WorkingDataChanged();
            // Hooks PropertyChanged on the group that was just assigned, so that any later
            // property change, including one pushed from a bound control, marks the group dirty.
            PickListGroup.PropertyChanged += new PropertyChangedEventHandler(PickListGroup_PropertyChanged);
        }

        void PickListGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change flags the whole group as changed, whichever property it was,
            // before the edit status is refreshed.
            PickListGroup.IsChanged = true;
            ChangeEditStatus();
        }

        protected override void LoadControlsData()
        {
            // Each control load starts read-only. The user must go through Edit (which takes a
            // lock) or create a new group before the header can be changed.
            _mode = FileMode.View;
            LoadSearchByComboBoxData();
            LoadDivisionComboBoxData();
            LoadStatusComboBoxes();
            // The search range ends a week after today's local date. The start date keeps whatever
            // the picker holds.
            searchDateRangePicker.EndDate = DateTime.Now.Date.AddDays(7);
            base.LoadControlsData();
        }

        private void LoadStatusComboBoxes()
        {
            // The raised flag keeps selection-change handlers from acting while combo sources are
            // assigned.
            IsProcessing = true;
            // Each combo gets its own dictionary copy, so the search filter and the edit field
            // never share a source object with each other or with PickListDictionary.
            Dictionary<PickListGroupStatus, string> dictionaryForSearch = new Dictionary<PickListGroupStatus, string>(PickListDictionary.PickListGroupStatuses);
            Dictionary<PickListGroupStatus, string> dictionary = new Dictionary<PickListGroupStatus, string>(PickListDictionary.PickListGroupStatuses);

            searchStatusComboBox.ItemsSource = dictionaryForSearch;
            searchStatusComboBox.DisplayMemberPath = "Value";
            searchStatusComboBox.SelectedValuePath = "Key";
            // The search starts limited to OPEN groups. SetupControlsForCreateNew resets the
            // filter to the same value.
            searchStatusComboBox.SelectedValue = PickListGroupStatus.OPEN;

            StatusComboBox.ItemsSource = dictionary;
            StatusComboBox.DisplayMemberPath = "Value";
            StatusComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;
            // Keys are PickListSearchCondition values and are read back as nullable enums in
            // GetSearchTextValue and SearchByComboBox_SelectionChanged.
            searchByComboBox.ItemsSource = PickListDictionary.PickListSearchConditions;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
            // The sort applies to the combo's item view, so divisions appear by Name however the
            // cached list is ordered.
            divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the group list from a server query. The query takes the current user's
        /// division, the status and search-by selections (null when nothing is selected), the text
        /// from whichever search box matches the condition, the chosen date field and the picker's
        /// range.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;
            // The source is cleared first, so a failing query leaves an empty list rather than
            // stale rows.
            mainListView.ItemsSource = null;
            List<PickListGroup> items = _pickListGroupManager.FindByFilter(UIManager.UIManager.CurrentUserContext.CurrentDivision.Id,
                                                                           (PickListGroupStatus?)searchStatusComboBox.SelectedValue,
                                                                           (PickListSearchCondition?)searchByComboBox.SelectedValue,
                                                                           GetSearchTextValue(),
                                                                           GetSelectedSearchDateType(),
                                                                           searchDateRangePicker.StartDate,
                                                                           searchDateRangePicker.EndDate);
            mainListView.ItemsSource = new ObservableCollection<PickListGroup>(items);
            // The view sorts by Label ascending. A header click in
            // GridViewColumnHeaderClickedHandler replaces the view's sort descriptions afterwards.
            mainListView.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
            IsProcessing = false;
            base.LoadMainListControlData();
        }

        /// <summary>
        /// Returns the first checked radio among create, due and close, in that order. It returns
        /// null when none of those three is checked.
        /// </summary>
        private PickListDateSearchCondition? GetSelectedSearchDateType()
        {
            if (searchCreateRadio.IsChecked == true)
            {
                return PickListDateSearchCondition.CREATE_DATE;
            }
            else if (searchDueRadio.IsChecked == true)
            {
                return PickListDateSearchCondition.DUE_DATE;
            }
            else if (searchCloseRadio.IsChecked == true)
            {
                return PickListDateSearchCondition.CLOSE_DATE;
            }

            return null;
        }

        private string GetSearchTextValue()
        {
            // The "as" cast gives null when nothing is selected. In that case the filter text is
            // empty.
            PickListSearchCondition? searchBy = searchByComboBox.SelectedValue as PickListSearchCondition?;
            if (searchBy == null)
            {
                return ""; //All
            }

            // Group and sales order numbers are typed into the integer box. Every other condition
            // uses the free-text box, which matches the visibility switching in
            // SearchByComboBox_SelectionChanged.
            if (searchBy.Value == PickListSearchCondition.PICK_LIST_GROUP_NUMBER ||
                searchBy.Value == PickListSearchCondition.SALES_ORDER_NUMBER)
            {
                return searchValueIntTextBox.Text;
            }
            else
            {
                return searchValueTextBox.Text;
            }
        }

        /// <summary>
        /// Builds a fresh GridView of six read-only columns: number, label and status as text, then
        /// create, due and close as dates. The counter i keeps them in insertion order.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            // Users may drag these columns into a new order. Header-click sorting works from the
            // clicked header, not from a column position.
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int i = 0;
            GridViewColumn itemColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "PickListGroupNumberColumn"), TextAlignment.Center, "PickListGroupNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            itemColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Label"), TextAlignment.Center, "Label", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            itemColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "Status", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            itemColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "CreateColumn"), TextAlignment.Center, "CreateDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            itemColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "DueColumn"), TextAlignment.Center, "DueDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            itemColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "CloseColumn"), TextAlignment.Center, "CloseDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, itemColumn);
            i++;

            mainListView.View = gridView;
        }

        protected override void SetupControls()
        {
            // The pick list grid is set up before the item grid. Each setup ends by calling
            // SetDataGridButtons, so both grids show buttons that match the current mode.
            SetupPickListDataGrid();
            SetupPickListItemDataGrid();
        }

        private void SetDataGridButtons()
        {
            // For both grids, the first three flags follow Edit mode and the last follows View
            // mode. The two sets are never shown together while _mode is View or Edit.
            PickListDataGrid.ShowButtons(_mode == FileMode.Edit, _mode == FileMode.Edit, _mode == FileMode.Edit, _mode == FileMode.View);
            PickListItemDataGrid.ShowButtons(_mode == FileMode.Edit, _mode == FileMode.Edit, _mode == FileMode.Edit, _mode == FileMode.View);
        }
        private void SetupPickListDataGrid()
        {
            // Removes any existing columns before rebuilding. Sixteen read-only columns follow,
            // inserted in order by the running index i.
            PickListDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridTextColumn lineNumberTextColumn = new LorraniaDataGridTextColumn();
            lineNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberTextColumn.ColumnMode = ColumnMode.ReadOnly;
            lineNumberTextColumn.Binding = new Binding("LineReferenceNumber");
            lineNumberTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, lineNumberTextColumn);
            i++;

            LorraniaDataGridTextColumn descriptionTextColumn = new LorraniaDataGridTextColumn();
            descriptionTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionTextColumn.ColumnMode = ColumnMode.ReadOnly;
            descriptionTextColumn.Binding = new Binding("Description");
            descriptionTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, descriptionTextColumn);
            i++;

            LorraniaDataGridTextColumn pickListNumberTextColumn = new LorraniaDataGridTextColumn();
            pickListNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "PickListStatusColumn"));
            pickListNumberTextColumn.ColumnMode = ColumnMode.ReadOnly;
            // Despite the variable name, this column shows the pick list's Status.
            pickListNumberTextColumn.Binding = new Binding("Status");
            pickListNumberTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, pickListNumberTextColumn);
            i++;

            LorraniaDataGridTextColumn employeeTextColumn = new LorraniaDataGridTextColumn();
            employeeTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "EmployeeColumn"));
            employeeTextColumn.ColumnMode = ColumnMode.ReadOnly;
            // This column and the customer, work order and sales order columns bind through
            // navigation paths and have user sorting turned off. The other columns stay sortable.
            employeeTextColumn.Binding = new Binding("User.FullName");
            employeeTextColumn.CanUserSort = false;
            employeeTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, employeeTextColumn);
            i++;

            LorraniaDataGridTextColumn partyTextColumn = new LorraniaDataGridTextColumn();
            partyTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "CustomerColumn"));
            partyTextColumn.ColumnMode = ColumnMode.ReadOnly;
            partyTextColumn.Binding = new Binding("Party.Name");
            partyTextColumn.CanUserSort = false;
            partyTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, partyTextColumn);
            i++;

            LorraniaDataGridTextColumn workOrderTextColumn = new LorraniaDataGridTextColumn();
            workOrderTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "WorkOrderColumn"));
            workOrderTextColumn.ColumnMode = ColumnMode.ReadOnly;
            workOrderTextColumn.Binding = new Binding("WorkOrder.WorkOrderNumber");
            workOrderTextColumn.CanUserSort = false;
            workOrderTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, workOrderTextColumn);
            i++;

            LorraniaDataGridTextColumn salesOrderTextColumn = new LorraniaDataGridTextColumn();
            salesOrderTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "SalesOrderColumn"));
            salesOrderTextColumn.ColumnMode = ColumnMode.ReadOnly;
            salesOrderTextColumn.Binding = new Binding("SalesOrder.SalesOrderNumber");
            salesOrderTextColumn.CanUserSort = false;
            salesOrderTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, salesOrderTextColumn);
            i++;

            // Weight uses the measure column type, not a plain text column.
            LorraniaDataGridMeasureColumn weightTextColumn = new LorraniaDataGridMeasureColumn();
            weightTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight"));
            weightTextColumn.ColumnMode = ColumnMode.ReadOnly;
            weightTextColumn.Binding = new Binding("TotalWeight");
            weightTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, weightTextColumn);
            i++;

            LorraniaDataGridTextColumn deliveryDateTextColumn = new LorraniaDataGridTextColumn();
            deliveryDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Delivery"));
            deliveryDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            deliveryDateTextColumn.Binding = new Binding("DeliveryDate");
            deliveryDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, deliveryDateTextColumn);
            i++;

            LorraniaDataGridTextColumn notesTextColumn = new LorraniaDataGridTextColumn();
            notesTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            notesTextColumn.ColumnMode = ColumnMode.ReadOnly;
            notesTextColumn.Binding = new Binding("Notes");
            notesTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, notesTextColumn);
            i++;

            LorraniaDataGridTextColumn readyToReleasedDateTextColumn = new LorraniaDataGridTextColumn();
            readyToReleasedDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "ReleasedColumn"));
            readyToReleasedDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            readyToReleasedDateTextColumn.Binding = new Binding("ReleasedToShippingDate");
            readyToReleasedDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, readyToReleasedDateTextColumn);
            i++;

            LorraniaDataGridTextColumn stagedDateTextColumn = new LorraniaDataGridTextColumn();
            stagedDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "StagedColumn"));
            stagedDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            stagedDateTextColumn.Binding = new Binding("StagedDate");
            stagedDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, stagedDateTextColumn);
            i++;

            LorraniaDataGridTextColumn inTransitDateTextColumn = new LorraniaDataGridTextColumn();
            inTransitDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "InTransitColumn"));
            inTransitDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            inTransitDateTextColumn.Binding = new Binding("InTransitDate");
            inTransitDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, inTransitDateTextColumn);
            i++;

            LorraniaDataGridTextColumn consignmentDateTextColumn = new LorraniaDataGridTextColumn();
            consignmentDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "ConsignmentColumn"));
            consignmentDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            consignmentDateTextColumn.Binding = new Binding("ConsignmentDate");
            consignmentDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, consignmentDateTextColumn);
            i++;

            LorraniaDataGridTextColumn completedDateTextColumn = new LorraniaDataGridTextColumn();
            completedDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "CompletedColumn"));
            completedDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            completedDateTextColumn.Binding = new Binding("CompletedDate");
            completedDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, completedDateTextColumn);
            i++;

            LorraniaDataGridTextColumn postedDateTextColumn = new LorraniaDataGridTextColumn();
            postedDateTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "PostedColumn"));
            postedDateTextColumn.ColumnMode = ColumnMode.ReadOnly;
            postedDateTextColumn.Binding = new Binding("PostedDate");
            postedDateTextColumn.Width = DataGridLength.Auto;
            PickListDataGrid.Columns.Insert(i, postedDateTextColumn);
            i++; 

            // The four toolbar events are wired to the handlers below. Whether each button is
            // visible is decided by SetDataGridButtons.
            PickListDataGrid.Add += new RoutedEventHandler(PickListDataGrid_Add);
            PickListDataGrid.View += new RoutedEventHandler(PickListDataGrid_View);
            PickListDataGrid.Delete += new RoutedEventHandler(PickListDataGrid_Delete);
            PickListDataGrid.Edit += new RoutedEventHandler(PickListDataGrid_Edit);
            SetDataGridButtons();
            // Saved user preferences are applied after all columns exist, so they can address
            // every column.
            PickListDataGrid.LoadUserPreferences();
        }

        private void SetupPickListItemDataGrid()
        {
            // Ten read-only columns for the items of the selected pick list. The three quantity
            // columns use the quantity column type, the two weight columns the measure type.
            PickListItemDataGrid.Columns.Clear();
            int i = 0;
            LorraniaDataGridTextColumn lineNumberTextColumn = new LorraniaDataGridTextColumn();
            lineNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberTextColumn.ColumnMode = ColumnMode.ReadOnly;
            lineNumberTextColumn.Binding = new Binding("LineReferenceNumber");
            lineNumberTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, lineNumberTextColumn);
            i++;

            LorraniaDataGridTextColumn partNumberTextColumn = new LorraniaDataGridTextColumn();
            partNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberTextColumn.ColumnMode = ColumnMode.ReadOnly;
            // The part number shown comes from the linked Item, not from the PartNumber that
            // AddPickListItemSelection copies onto the pick list item.
            partNumberTextColumn.Binding = new Binding("Item.PartNumber");
            partNumberTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, partNumberTextColumn);
            i++;

            LorraniaDataGridQuantityColumn quantityTextColumn = new LorraniaDataGridQuantityColumn();
            quantityTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityTextColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityTextColumn.Binding = new Binding("Quantity");
            quantityTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, quantityTextColumn);
            i++;

            LorraniaDataGridQuantityColumn quantityPickedTextColumn = new LorraniaDataGridQuantityColumn();
            quantityPickedTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityPicked"));
            quantityPickedTextColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityPickedTextColumn.Binding = new Binding("QuantityPicked");
            quantityPickedTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, quantityPickedTextColumn);
            i++;

            LorraniaDataGridQuantityColumn quantityConsignmentTextColumn = new LorraniaDataGridQuantityColumn();
            quantityConsignmentTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ConsignmentQuantity"));
            quantityConsignmentTextColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityConsignmentTextColumn.Binding = new Binding("ConsignmentQuantity");
            quantityConsignmentTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, quantityConsignmentTextColumn);
            i++;

            LorraniaDataGridQuantityColumn quantityIssuedTextColumn = new LorraniaDataGridQuantityColumn();
            quantityIssuedTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "IssuedQuantity"));
            quantityIssuedTextColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityIssuedTextColumn.Binding = new Binding("IssuedQuantity");
            quantityIssuedTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, quantityIssuedTextColumn);
            i++;

            LorraniaDataGridMeasureColumn weightTextColumn = new LorraniaDataGridMeasureColumn();
            weightTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Weight"));
            weightTextColumn.ColumnMode = ColumnMode.ReadOnly;
            weightTextColumn.Binding = new Binding("Weight");
            weightTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, weightTextColumn);
            i++;

            LorraniaDataGridMeasureColumn totalWeightTextColumn = new LorraniaDataGridMeasureColumn();
            totalWeightTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight"));
            totalWeightTextColumn.ColumnMode = ColumnMode.ReadOnly;
            totalWeightTextColumn.Binding = new Binding("TotalWeight");
            totalWeightTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, totalWeightTextColumn);
            i++;

            LorraniaDataGridTextColumn uoMTextColumn = new LorraniaDataGridTextColumn();
            uoMTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet"));
            uoMTextColumn.ColumnMode = ColumnMode.ReadOnly;
            uoMTextColumn.Binding = new Binding("Item.UnitOfMeasureSet.Name");
            uoMTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, uoMTextColumn);
            i++;

            LorraniaDataGridTextColumn locationTextColumn = new LorraniaDataGridTextColumn();
            locationTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            locationTextColumn.ColumnMode = ColumnMode.ReadOnly;
            // A deep binding path. A missing inventory location or location simply shows an empty
            // cell.
            locationTextColumn.Binding = new Binding("ItemInventoryLocation.Location.Description");
            locationTextColumn.Width = DataGridLength.Auto;
            PickListItemDataGrid.Columns.Insert(i, locationTextColumn);
            i++;

            // Same wiring pattern as the pick list grid, with handlers that work on PickListItem
            // rows.
            PickListItemDataGrid.Add += new RoutedEventHandler(PickListItemDataGrid_Add);
            PickListItemDataGrid.View += new RoutedEventHandler(PickListItemDataGrid_View);
            PickListItemDataGrid.Edit += new RoutedEventHandler(PickListItemDataGrid_Edit);
            PickListItemDataGrid.Delete += new RoutedEventHandler(PickListItemDataGrid_Delete);
            SetDataGridButtons();
            PickListItemDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Opens the pick list window with true, where the Edit handler passes false. Nothing is
        /// reloaded afterwards.
        /// </summary>
        private void PickListDataGrid_View(object sender, RoutedEventArgs e)
        {
            PickList item = (PickList)e.OriginalSource;
            UIManager.UIManager.ShowPickListEditWindow(item, true);
        }

        private void PickListDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            PickList pickListToEdit = (PickList)e.OriginalSource;
            // After the window returns, the grid is rebuilt from the database with this pick list
            // reselected. This happens whatever the window returned.
            UIManager.UIManager.ShowPickListEditWindow(pickListToEdit, false);
            LoadPickListDataGrid(pickListToEdit.Id);
        }

        private void PickListDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the user confirms.
            if (UIManager.UIManager.ShowDeleteConfirmationMessageBox())
            {
                try
                {
                    PickList itemToRemove = (PickList)e.OriginalSource;
                    // Only rows already stored are deleted through the manager. A row not yet
                    // saved is just dropped from the grid.
                    if (!itemToRemove.IsNew)
                    {
                        _pickListManager.Delete(itemToRemove);
                    }
                    // The grid source is always an ObservableCollection<PickList>, set by
                    // LoadPickListDataGrid or AddPickListItemSelection, so the row can be removed
                    // in place without reloading. If Delete throws, this line is skipped and the
                    // row stays visible.
                    ObservableCollection<PickList> pickListCollection = (ObservableCollection<PickList>)PickListDataGrid.ItemsSource;
                    pickListCollection.Remove(itemToRemove);
                }
                catch (Exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "FailDeletePickList"));
                }
            }
        }

        private void PickListDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // The next line number is the row count plus one. With three rows the new pick list
            // gets 4; with an empty grid it gets 1.
            int nextLineReferenceNumber = 1;
            if (PickListDataGrid.Items != null)
            {
                nextLineReferenceNumber = PickListDataGrid.Items.Count + 1;
            }
            // The window receives the group itself. A non-null result means a pick list came back,
            // and the grid is reloaded with it selected.
            PickList pickList = UIManager.UIManager.ShowPickListEditWindow(PickListGroup, nextLineReferenceNumber);
            if (pickList != null)
            {
                LoadPickListDataGrid(pickList.Id);
            }
        }

        private void PickListItemDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (UIManager.UIManager.ShowDeleteConfirmationMessageBox())
            {
                try
                {
                    // A stored item is deleted first. Then the whole pick list grid is reloaded
                    // with the item's parent pick list selected, which also reloads that pick
                    // list's items.
                    PickListItem pickListItem = (PickListItem)e.OriginalSource;
                    if (!pickListItem.IsNew)
                    {
                        _pickListItemManager.Delete(pickListItem);
                    }
                    LoadPickListDataGrid(pickListItem.PickListFK);
                }
                catch (Exception)
                {
                    UIManager.UIManager.ShowFailDeleteMessageBox();
                }
            }
        }

        private void PickListItemDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            PickListItem pickListItem = (PickListItem)e.OriginalSource;
            // When the window returns an item, the grids are reloaded around its parent pick list.
            // A null result leaves them as they are.
            PickListItem pickListItemToEdit = UIManager.UIManager.ShowPickListItemEditWindow(pickListItem, false);
            if (pickListItemToEdit != null)
            {
                LoadPickListDataGrid(pickListItemToEdit.PickListFK);
            }
        }

        private void PickListItemDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // Same numbering as the pick list Add: the item count plus one, counted in the item
            // grid of the currently selected pick list.
            int nextLineReferenceNumber = 1;
            if (PickListItemDataGrid.Items != null)
            {
                nextLineReferenceNumber = PickListItemDataGrid.Items.Count + 1;
            }
            // The parent is the selected pick list row. The item grid is enabled only when a pick
            // list is selected (see LoadPickListItemDataGrid), so a parent is normally present.
            PickListItem pickListItem = UIManager.UIManager.ShowPickListItemEditWindow((PickList)PickListDataGrid.SelectedItem, nextLineReferenceNumber);
            if (pickListItem != null)
            {
                LoadPickListDataGrid(pickListItem.PickListFK);
            }
        }

        private void PickListItemDataGrid_View(object sender, RoutedEventArgs e)
        {
            // Opens the item window with true, where the Edit handler passes false. Nothing is
            // reloaded afterwards.
            PickListItem item = (PickListItem)e.OriginalSource;
            UIManager.UIManager.ShowPickListItemEditWindow(item, true);
        }

        /// <summary>
        /// Starts a new group stamped with the server's date and the user's current division, and
        /// switches straight to Edit mode without taking a lock. Both child grids are disabled
        /// while this unsaved group is the working data.
        /// </summary>
        protected override void CreateData()
        {
            PickListGroup = new PickListGroup();
            PickListGroup.CreateDate = Client.Util.Util.GetServerDate();
            PickListGroup.Division = UIManager.UIManager.CurrentUserContext.CurrentDivision;
            LabelTextBox.Focus();
            PickListDataGrid.IsEnabled = false;
            PickListItemDataGrid.IsEnabled = false;
            _mode = FileMode.Edit;
            SetControlsStatus();
        }

        protected override void SetBinding()
        {
            // Paths are relative to the PickListGroup, so every header control follows whichever
            // group is the working data.
            divisionComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
            LabelTextBox.SetBinding(TextBox.TextProperty, "Label");
            CreateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CreateDate");
            DueDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            CloseDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CloseDate");
            GroupNumberTextBox.SetBinding(TextBox.TextProperty, "PickListGroupNumber");
            StatusComboBox.SetBinding(ComboBox.SelectedValueProperty, "Status");
            CommentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            ProjecTextBox.SetBinding(TextBox.TextProperty, "Project.ProjectID");

            if (PickListGroup != null)
            {
                // TotalWeight is copied once, not bound. After this it changes only when
                // LoadPickListDataGrid replaces it with the sum over the loaded pick lists.
                TotalWeightTextBox.Text = PickListGroup.TotalWeight.ToString();
            }
        }

        /// <summary>
        /// Enables the header only when both the mode and the user's privileges allow it. A null
        /// privilege counts as denied through GetValueOrDefault. Example: a new group in Edit mode
        /// with AddPrivilege true is enabled by the first block and left alone by the second; the
        /// same group in View mode is disabled by the second block.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (WorkingData == null || WorkingData.IsNew)
            {
                headerGrid.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege != null;
            }

            // This block runs after the AddPrivilege block and overrides it. View mode, or no
            // data, always disables the header. An existing record in Edit mode follows
            // ModifyPrivilege.
            if (WorkingData == null || _mode == FileMode.View)
            {
                headerGrid.IsEnabled = false;
            }
            else if (!WorkingData.IsNew)
            {
                headerGrid.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null;
            }
            // Grid button visibility is refreshed on each status change, so the buttons follow
            // mode switches made in Edit and CreateData.
            SetDataGridButtons();
        }

        protected override void SetMainButtonsStatus()
        {
            // In View mode, Edit is offered only to users with modify rights. Save and Reset are
            // off until editing starts.
            if (_mode == FileMode.View)
            {
                editButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null;
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
            else
            {
                editButton.IsEnabled = false;
                // In Edit mode, Save stays disabled until IsEdit is set. Reset is always
                // available.
                if (IsEdit)
                {
                    saveButton.IsEnabled = true;
                }
                else
                {
                    saveButton.IsEnabled = false;
                }
                resetButton.IsEnabled = true;
            }
            // Copy and Print need a loaded group, whatever the mode.
            copyButton.IsEnabled = PickListGroup != null;
            printButton.IsEnabled = PickListGroup != null;
        }

        /// <summary>
        /// Reloads the group from the manager by Id rather than using the instance from the search
        /// list. A null argument, or one that is not a PickListGroup, returns null.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            PickListGroup item = null;
            PickListGroup exist = existData as PickListGroup;

            if (exist != null)
            {
                item = _pickListGroupManager.FindById(exist.Id);
            }

            return item;
        }

        protected override void CorrectOpenData()
        {
            
        }

        /// <summary>
        /// Opening a record always starts read-only. The grid load passes no preselected id, so the
        /// first pick list, if any, is selected and its items are loaded.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            _mode = FileMode.View;
            LoadPickListDataGrid(null);
        }

        protected override void SetupControlsForOpenExist()
        {
            // The pick list grid is enabled, turning back on a grid that CreateData disabled. The
            // item grid stays off when no pick list is selected.
            IsProcessing = true;
            PickListDataGrid.IsEnabled = true;
            if (PickListDataGrid.SelectedItem == null)
            {
                PickListItemDataGrid.IsEnabled = false;
            }
            base.SetupControlsForOpenExist();

            IsProcessing = false;
        }

        /// <summary>
        /// Resets the search filters to OPEN groups and the due-date radio, and empties both child
        /// grids, before the shared setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            searchStatusComboBox.SelectedValue = PickListGroupStatus.OPEN;
            searchDueRadio.IsChecked = true;
            PickListItemDataGrid.ItemsSource = null;
            PickListDataGrid.ItemsSource = null;

            LabelTextBox.Focus();

            base.SetupControlsForOpenExist();

            IsProcessing = false;
        }
        #endregion

        /// <summary>
        /// Reloads the pick lists of the current group, backfills missing line numbers, recomputes
        /// the header total weight and selects a row, which in turn loads the item grid. With no
        /// working group, both grids are just cleared. IsProcessing keeps
        /// PickListDataGrid_SelectionChanged quiet, so the item grid is loaded by an explicit call
        /// here.
        /// </summary>
        private void LoadPickListDataGrid(int? selectedPickListID)
        {
            IsProcessing = true;
            PickListDataGrid.ItemsSource = null;
            PickListItemDataGrid.ItemsSource = null;
            if (PickListGroup != null)
            {
                List<PickList> pickListItems = _pickListManager.FindByPickListGroup(PickListGroup.Id);

                if (pickListItems.Count > 0)
                {
                    // Only the first row is checked. If it has no line reference number, every row
                    // is renumbered and saved, and the list is fetched again so the grid shows the
                    // stored state. The refetch happens even when the save failed.
                    if (!pickListItems[0].LineReferenceNumber.HasValue)
                    {
                        SetupPickListLineReference(pickListItems);
                        pickListItems = _pickListManager.FindByPickListGroup(PickListGroup.Id);
                    }
                }

                PickListDataGrid.ItemsSource = new ObservableCollection<PickList>(pickListItems);

                // Sums TotalWeight over the loaded pick lists. For example, 12.5 and 7.5 give 20,
                // and no rows give 0.
                decimal totalWeight = 0;
                if (pickListItems != null)
                {
                    if (pickListItems.Count > 0)
                    {
                        foreach (PickList pickList in pickListItems)
                        {
                            totalWeight += pickList.TotalWeight;
                        }
                    }
                }
                TotalWeightTextBox.Text = totalWeight.ToString();
                if (selectedPickListID != null)
                {
                    // A blank PickList carrying only the key is used as SelectedItem. A row is
                    // selected only if PickList equality matches on that key.
                    PickList foundPickList = new PickList();
                    foundPickList.PickListPK = selectedPickListID.Value;
                    PickListDataGrid.SelectedItem = foundPickList;
                    LoadPickListItemDataGrid();
                }
                else if (PickListDataGrid.Items.Count > 0)
                {
                    // With no id requested, the first row is selected, if there is one.
                    PickListDataGrid.SelectedIndex = 0;
                    LoadPickListItemDataGrid();
                }
                else
                {
                    PickListDataGrid.SelectedItem = null;
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Numbers the rows 1..n in their current list order and marks each one changed. The
        /// RemoveAt and Insert at the same index put the same object back, so order and contents
        /// stay the same.
        /// </summary>
        private void SetupPickListLineReference(List<PickList> items)
        {
            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                PickList pickList = items[i];
                pickList.LineReferenceNumber = i + 1;
                pickList.IsChanged = true;
                items.RemoveAt(i);
                items.Insert(i, pickList);
            }
            SavePickListLineReference(items);
        }

        /// <summary>
        /// Saves every renumbered pick list inside one transaction and calls Complete only after
        /// the last save. Any exception skips Complete and shows the error text.
        /// </summary>
        private void SavePickListLineReference(List<PickList> items)
        {
            int count = items.Count;
            try
            {
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    for (int i = 0; i < count; i++)
                    {
                        PickList pickList = items[i];
                        _pickListManager.Save(pickList);
                    }
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
            }
        }

        /// <summary>
        /// Loads the items of the selected pick list and enables the item grid. With no selection
        /// the grid is left empty and disabled, which stops Add from running without a parent pick
        /// list.
        /// </summary>
        private void LoadPickListItemDataGrid()
        {
            IsProcessing = true;
            PickListItemDataGrid.ItemsSource = null;
            if (PickListDataGrid.SelectedItem != null)
            {
                PickList pickList = (PickList)PickListDataGrid.SelectedItem;

                List<PickListItem> pickListItems = _pickListItemManager.FindByPickList(pickList.Id);

                if (pickListItems.Count > 0)
                {
                    // Same backfill as for pick lists: only the first item is checked, all items
                    // are renumbered and saved, then fetched again.
                    if (!pickListItems[0].LineReferenceNumber.HasValue)
                    {
                        SetupPickListItemLineReference(pickListItems);
                        pickListItems = _pickListItemManager.FindByPickList(pickList.Id);
                    }
                }

                PickListItemDataGrid.ItemsSource = new ObservableCollection<PickListItem>(pickListItems);
                PickListItemDataGrid.IsEnabled = true;
            }
            else
            {
                PickListItemDataGrid.IsEnabled = false;
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Item counterpart of SetupPickListLineReference. It numbers 1..n in the current order,
        /// marks each item changed and hands the list to the transactional save.
        /// </summary>
        private void SetupPickListItemLineReference(List<PickListItem> items)
        {
            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                PickListItem pickListItem = items[i];
                pickListItem.LineReferenceNumber = i + 1;
                pickListItem.IsChanged = true;
                items.RemoveAt(i);
                items.Insert(i, pickListItem);
            }
            SavePickListItemLineReference(items);
        }

        /// <summary>
        /// One transaction covers all item saves. Complete is reached only when every save
        /// succeeded.
        /// </summary>
        private void SavePickListItemLineReference(List<PickListItem> items)
        {
            int count = items.Count;
            try
            {
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    for (int i = 0; i < count; i++)
                    {
                        PickListItem pickListItem = items[i];
                        _pickListItemManager.Save(pickListItem);
                    }
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
            }
        }

        protected override void OpenExist(BusinessEntityBase existData)
        {
            // DeleteLockedFile is called before the base opens the next record. Edit stores its
            // lock in LockedFile.
            DeleteLockedFile();
            base.OpenExist(existData);
        }

        /// <summary>
        /// Saves the group through the manager and reports success. On an exception it shows the
        /// error, lowers IsProcessing and returns false. IsEdit is cleared only after a successful
        /// save. With no group, nothing is saved and true is returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (PickListGroup != null)
            {
                IsProcessing = true;
                try
                {
                    _pickListGroupManager.Save(PickListGroup);
                    UIManager.UIManager.ShowSuccessSaveMessage();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsEdit = false;
                IsProcessing = false;
            }
            return true;
        }

        protected override object LoadReportData(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            // Summary report: the group's PickLists is replaced with a fresh set filled from the
            // grid rows, in the grid's view order, and status dictionaries are attached to the
            // group and to each pick list.
            if (reportDivision.Report.ReportType.Code == "054001")
            {
                PickListGroup.PickLists = new System.Data.Linq.EntitySet<PickList>();
                PickListGroup.StatusDictionary = PickListDictionary.PickListGroupStatuses;

                foreach (PickList item in PickListDataGrid.Items)
                {
                    item.StatusDictionary = PickListDictionary.PickListStatuses;
                    PickListGroup.PickLists.Add(item);
                }
                // The report receives a one-element list holding the working group itself. Its
                // PickLists collection has been replaced, not copied.
                return new List<PickListGroup>() { PickListGroup };
            }
            else if (reportDivision.Report.ReportType.Code == "054002")
            {
                // Detail report: needs a selected pick list. It is attached alone, together with
                // the item collection currently shown in the item grid. With no selection, a
                // warning is shown and null is returned.
                if (PickListDataGrid.SelectedItem != null)
                {
                    PickListGroup.PickLists = new System.Data.Linq.EntitySet<PickList>();
                    PickListGroup.StatusDictionary = PickListDictionary.PickListGroupStatuses;

                    PickList selectedPickList = PickListDataGrid.SelectedItem as PickList;
                    selectedPickList.PickListItemList = (ObservableCollection<PickListItem>)PickListItemDataGrid.ItemsSource;
                    selectedPickList.StatusDictionary = PickListDictionary.PickListStatuses;
                    PickListGroup.PickLists.Add(selectedPickList);

                    return new List<PickListGroup>() { PickListGroup };
                }
                else
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PickListGroupMaintenance", "PickListNotSelected"));
                    return null;
                }
            }
            // Any other report code yields no data.
            return null;
        }

        /// <summary>
        /// Maps the two report type codes to their report classes. A null division, a null report
        /// or an unknown code yields null.
        /// </summary>
        protected override Lorrania.Controls.LorraniaReport CreateReport(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                Report reportItem = reportDivision.Report;
                if (reportItem != null)
                {
                    ReportType reportType = reportItem.ReportType;
                    switch (reportType.Code)
                    {
                        case "054001":
                            report = new PickListGroupReport();
                            break;
                        case "054002":
                            report = new PickListGroupDetailReport();
                            break;
                    }
                }
            }
            return report;
        }

        /// <summary>
        /// Closing stamps today's local date, not the server date used in CreateData. The status is
        /// set on the entity and on the combo.
        /// </summary>
        private void ClosePickListGroup()
        {
            PickListGroup.CloseDate = DateTime.Now.Date;
            PickListGroup.Status = PickListGroupStatus.CLOSED;
            StatusComboBox.SelectedValue = PickListGroupStatus.CLOSED;
        }

        /// <summary>
        /// Reopening clears the close date and sets OPEN on the entity and on the combo.
        /// </summary>
        private void OpenPickListGroup()
        {
            PickListGroup.CloseDate = null;
            PickListGroup.Status = PickListGroupStatus.OPEN;
            StatusComboBox.SelectedValue = PickListGroupStatus.OPEN;
        }

        /// <summary>
        /// Sets the project and then, for each sales order of that project, builds one selection
        /// per line found for picking and adds a new pick list for that order through
        /// AddPickListItemSelection. An order whose line list is empty still gets a pick list with
        /// no items. Nothing is saved here.
        /// </summary>
        private void SetProject(Project project)
        {
            PickListGroup.Project = project;
            List<SalesOrder> sks = _salesOrderManager.FindByProject(project.Id);
            List<PickListItemSelection> pickListItemSelections;
            List<SalesOrderLine> sls;
            foreach (SalesOrder salesOrder in sks)
            {
                pickListItemSelections = new List<PickListItemSelection>();
                sls = _salesOrderLineManager.FindForPickList(salesOrder.Id);
                foreach (SalesOrderLine li in sls)
                {
                    PickListItemSelection pickListItemSelection = new PickListItemSelection(li);
                    pickListItemSelections.Add(pickListItemSelection);
                }
                AddPickListItemSelection(pickListItemSelections, salesOrder);
            }

        }

        /// <summary>
        /// Appends one unsaved pick list for the sales order to the group and to the grid, with one
        /// item per selection that has an Item.
        /// </summary>
        private void AddPickListItemSelection(List<PickListItemSelection> pickListItemSelections, SalesOrder salesOrder)
        {
            PickList pickList = new PickList();
            // The line number follows the rows already in the grid. Because each call adds a row,
            // successive orders get consecutive numbers: with two rows present, the next orders
            // get 3, then 4.
            int nextLineReferenceNumber = 1;
            if (PickListDataGrid.Items != null)
            {
                nextLineReferenceNumber = PickListDataGrid.Items.Count + 1;
            }

            pickList.LineReferenceNumber = nextLineReferenceNumber;
            pickList.SalesOrder = salesOrder;
            // The description is the localized "SalesOrder" text followed by " : " and the order
            // number.
            pickList.Description = LorraniaGUILanguage.GetGUIText("Common", "SalesOrder") + " : " + salesOrder.SalesOrderNumber;
            pickList.PickListGroup = PickListGroup;

            PickListGroup.AddPickList(pickList);
            ObservableCollection<PickList> pickListCollection = PickListDataGrid.ItemsSource as ObservableCollection<PickList>;
            // When the grid has no collection yet, for example after SetupControlsForCreateNew
            // cleared it, a new one is created and assigned before the row is added.
            if (pickListCollection == null)
            {
                pickListCollection = new ObservableCollection<PickList>();
                PickListDataGrid.ItemsSource = pickListCollection;
            }
            pickListCollection.Add(pickList);

            PickListItem pickListItem;
            foreach (PickListItemSelection pickListItemSelection in pickListItemSelections)
            {
                // Selections without an Item are skipped. Part number, revision and description
                // are copied from the Item. Quantity and weights come from the selection.
                if(pickListItemSelection.Item !=null)
                {
                    pickListItem = new PickListItem();
                    pickListItem.Item = pickListItemSelection.Item;
                    pickListItem.Description = pickListItemSelection.Item.Description;
                    pickListItem.PartNumber = pickListItemSelection.Item.PartNumber;
                    pickListItem.Revision = pickListItemSelection.Item.Revision;
                    pickListItem.Quantity = pickListItemSelection.Quantity;
                    pickListItem.PickList = pickList;
                    pickListItem.Weight = pickListItemSelection.Weight;
                    pickListItem.TotalWeight = pickListItemSelection.TotalWeight;
                    pickList.PickListItemList.Add(pickListItem);
                }
                
            }
        }

        #region Events

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Combo changes made while IsProcessing is raised are ignored, so loading the
            // condition list does not reset the search boxes.
            if (IsProcessing)
            {
                return;
            }

            PickListSearchCondition? searchBy = searchByComboBox.SelectedValue as PickListSearchCondition?;
            // Both boxes are cleared on every change, so a value typed for one condition never
            // carries over to the next.
            searchValueIntTextBox.Text = "";
            searchValueTextBox.Text = "";

            // With no condition selected, the free-text box stays visible but disabled and the
            // integer box is hidden. GetSearchTextValue returns empty text in that case.
            if (searchBy == null)
            {
                searchValueTextBox.IsEnabled = false;
                searchValueTextBox.Visibility = Visibility.Visible;

                searchValueIntTextBox.IsEnabled = false;
                searchValueIntTextBox.Visibility = Visibility.Hidden;
                return;
            }

            // Only one box is enabled and visible at a time. The pairing here must match the one
            // in GetSearchTextValue, or the query reads a hidden box.
            if (searchBy.Value == PickListSearchCondition.PICK_LIST_GROUP_NUMBER ||
                searchBy.Value == PickListSearchCondition.SALES_ORDER_NUMBER)
            {
                searchValueTextBox.IsEnabled = false;
                searchValueTextBox.Visibility = Visibility.Hidden;

                searchValueIntTextBox.IsEnabled = true;
                searchValueIntTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                searchValueTextBox.IsEnabled = true;
                searchValueTextBox.Visibility = Visibility.Visible;

                searchValueIntTextBox.IsEnabled = false;
                searchValueIntTextBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// A search just reruns the main list query with the current filter controls.
        /// </summary>
        protected override void Search()
        {
            LoadMainListControlData();
        }

        private void SearchRadio_Click(object sender, RoutedEventArgs e)
        {
            // The date range is disabled only when searchNoneRadio is checked. Any other radio
            // click enables it.
            searchDateRangePicker.IsEnabled = (searchNoneRadio.IsChecked != true);
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Tries to lock the record and switches to Edit mode only when it holds the lock. When the
        /// record is already locked, a user with modify rights may confirm a forced retry, passing
        /// true. Any other user is told who holds it and nothing changes. If the record is still
        /// locked after this, the screen stays in View mode and LockedFile is cleared.
        /// </summary>
        private void Edit()
        {
            if (WorkingData == null)
            {
                return;
            }
            // The first attempt passes false. The forced attempt below passes true.
            LockFileResponse response = LockFile.AddLockFile("005", WorkingData, false);
            if (response.IsLocked)
            {
                string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                message += response.LockedBy;
                // A null privilege fails this test, so only users with modify rights granted get
                // the override prompt.
                if (MaintenancePermission.ModifyPrivilege == true && MaintenancePermission.ModifyPrivilege != null)
                {
                    message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
                    bool result = UIManager.UIManager.ShowConfirmationMessageBox(message);
                    if (result)
                    {
                        response = LockFile.AddLockFile("005", WorkingData, true);
                    }
                }
                else
                {
                    message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
                    UIManager.UIManager.ShowInformationMessageBox(message);
                    return;
                }
            }
            // The response checked here is the latest one: the forced retry's when the user
            // confirmed, otherwise the first.
            if (!response.IsLocked)
            {
                _mode = FileMode.Edit;
                LockedFile = response.LockedFile;
            }
            else
            {
                _mode = FileMode.View;
                LockedFile = null;
            }
            SetControlsStatus();
            SetMainButtonsStatus();
        }

        private void PickListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only user-driven selection changes reload the item grid. Programmatic loads call
            // LoadPickListItemDataGrid themselves while IsProcessing is raised.
            if (!IsProcessing)
            {
                LoadPickListItemDataGrid();
            }
        }

        #region ListView Sorting

        /// <summary>
        /// Sorts the main list by the clicked header. A new header starts ascending and the same
        /// header toggles. For example, clicking Label twice gives ascending, then descending;
        /// clicking Status next gives ascending on Status and clears Label's arrow.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null)
            {
                // Padding headers, the filler to the right of the last column, are ignored.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string header = "";
                    // The exact-type check means only LorraniaListViewColumn itself supplies its
                    // BindingText as the sort key. Any other column, subclasses included, sorts by
                    // its header text.
                    if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                    {
                        LorraniaListViewColumn myColumn = (LorraniaListViewColumn)headerClicked.Column;
                        header = myColumn.BindingText;
                    }
                    else
                    {
                        header = headerClicked.Column.Header as string;
                    }

                    // The sender is cast to ListView, so this handler works only when attached to
                    // a ListView.
                    Sort(header, direction, (ListView)sender);

                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header 
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Replaces all sort descriptions on the default view of the list's source with this one
        /// key and refreshes. Any exception is swallowed and leaves the list as it was; this
        /// includes a null view when ItemsSource is null.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {
                ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);

                dataView.SortDescriptions.Clear();
                SortDescription sortDescription = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sortDescription);
                dataView.Refresh();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void ClosePickListGroupButton_Click(object sender, RoutedEventArgs e)
        {
            ClosePickListGroup();
        }

        private void OpenPickListGroupButton_Click(object sender, RoutedEventArgs e)
        {
            OpenPickListGroup();
        }

        private void OpenProjectButton_Click(object sender, RoutedEventArgs e)
        {
            // The project dialog opens only when the group has a project.
            if (PickListGroup.Project!=null)
                Lorrania.Maintenance.UIManager.UIManager.ShowProjectEditDialog(PickListGroup.Project);
        }

        private void FindProjectButton_Click(object sender, RoutedEventArgs e)
        {
            // The project chosen in the search dialog goes to SetProject. A null result leaves the
            // group untouched.
            Project saleOrder = Lorrania.Maintenance.UIManager.UIManager.ShowProjectSearchDialog();
            if (saleOrder != null)
                SetProject(saleOrder);
        }

        /// <summary>
        /// Builds and saves a copy of the current group from the stored data, not from the grids.
        /// Each pick list and item is copied without its key. Item issued and picked quantities are
        /// reset to 0, and the pick list's completed, consignment, delivery, in-transit, posted and
        /// staged dates are cleared. Then the search list is reloaded. The working group stays the
        /// one that was copied.
        /// </summary>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            PickListGroup copyPickListGroup = new PickListGroup();
            copyPickListGroup.CopyWithOutPKFrom(PickListGroup);
            copyPickListGroup.PickListList = new ObservableCollection<PickList>();

            List<PickList> existPickLists = _pickListManager.FindByPickListGroup(PickListGroup.Id);
            int count = existPickLists.Count;
            for (int i = 0; i < count; i++)
            {
                PickList existPickList = existPickLists[i];
                PickList copyPickList = new PickList();
                copyPickList.CopyWithOutPKFrom(existPickList);
                copyPickList.PickListItemList = new ObservableCollection<PickListItem>();

                List<PickListItem> existPickItemLists = _pickListItemManager.FindByPickList(existPickList.Id);
                int itemCount = existPickItemLists.Count;
                for (int j = 0; j < itemCount; j++)
                {
                    PickListItem existPickItemList = existPickItemLists[j];
                    PickListItem copyPickItemList = new PickListItem();
                    copyPickItemList.CopyWithOutPKFrom(existPickItemList);
                    copyPickItemList.PickList = copyPickList;
                    copyPickItemList.IssuedQuantity = 0;
                    copyPickItemList.QuantityPicked = 0;
                    copyPickList.PickListItemList.Add(copyPickItemList);
                }

                copyPickList.CompletedDate = null;
                copyPickList.ConsignmentDate = null;
                copyPickList.DeliveryDate = null;
                copyPickList.DeliveryTime = null;
                copyPickList.InTransitDate = null;
                copyPickList.PostedDate = null;
                copyPickList.StagedDate = null;
                // Each copied pick list and its items point at the new group and the new pick
                // list, not the originals, so the single Save on the group has the whole tree.
                copyPickList.PickListGroup = copyPickListGroup;
                copyPickListGroup.PickListList.Add(copyPickList);
            }

            SaveCopiedPickListGroup(copyPickListGroup);
            Search();
        }

        /// <summary>
        /// Saves the copied group and shows success or the error text. A null argument does
        /// nothing.
        /// </summary>
        private void SaveCopiedPickListGroup(PickListGroup copyPickListGroup)
        {
            if (copyPickListGroup != null)
            {
                try
                {
                    _pickListGroupManager.Save(copyPickListGroup);
                    UIManager.UIManager.ShowSuccessSaveMessage();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                }
            }
        }
        #endregion
    }
}
