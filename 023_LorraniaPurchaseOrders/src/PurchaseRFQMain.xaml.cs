/*
 * Drives a WPF maintenance screen for purchase RFQ records: a search panel fills a list, and an
 * open record is shown in bound fields with grids for its lines, its suppliers and its activity
 * log. The base maintenance class calls the overrides here, and the open record lives in
 * WorkingData, seen through the PurchaseRFQ property, where null means nothing is open. The search
 * handlers and CorrectSearchData all write one shared criteria object, which SetupSearchControls
 * creates and which must exist before any search handler runs. IsProcessing is raised around
 * programmatic control changes so that selection and value-changed handlers return early instead
 * of treating those changes as user input. Saving collects pending activity-log entries in a list
 * that is reset whenever a record is created or opened, and writes them after the record itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.PurchaseOrders.Util;
using PurchaseRFQSearchByEnum = Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseRFQSearchByEnum;
using SearchAtEnumBasic = Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseRFQMain.xaml
    /// </summary>	
    public partial class PurchaseRFQMain : LorraniaMaintenanceWindowUserControl
    {
        #region Constructors

        /// <summary>
        /// Only stores the record to open; Initialize later passes EditData != null to the base, so
        /// a null argument starts the screen with no record supplied. The assignment comes before
        /// InitializeComponent, so the value is already set when the XAML elements are created.
        /// </summary>
        public PurchaseRFQMain(PurchaseRFQ purchaseRFQ)
        {
            EditData = purchaseRFQ;
            this.InitializeComponent();
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// Service managers resolved from the manager factory in Initialize; they are null until
        /// then, which is why GetData, LoadMainListControlData and the supplier save and delete
        /// methods test them before use.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IAddressManager _addressManager;
        private IDocumentManager _documentManager;
        private IPurchaseRFQManager _purchaseRFQManager;
        private IPurchaseRFQLineManager _purchaseRFQLineManager;
        private IPurchaseRFQSupplierManager _purchaseRFQSupplierManager;
        private IReportDivisionManager _reportDivisionManager;
        /// <summary>
        /// Status list taken from the cache in LoadControlsData; SetupSearchControls searches it
        /// for the default status, so LoadControlsData has to run before the search controls are
        /// set up.
        /// </summary>
        private ObservableCollection<PurchaseRFQStatus> _purchaseRFQStatusList;
        /// <summary>
        /// Activity-log entries waiting to be written with the next save or delete; replaced by an
        /// empty list on create and on open, appended to by SaveData, and stamped with the RFQ Id
        /// before being written.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Line currently selected in the lines grid; set by its selection handler and by
        /// SetupControlsForOpenExist, and used as the target of the line edit and delete handlers,
        /// which do nothing while it is null.
        /// </summary>
        private PurchaseRFQLine _purchaseRFQLine;
        /// <summary>
        /// Supplier row currently selected; EditSupplier and DeleteSupplier act on it, and
        /// DeleteSupplier moves it to a neighbouring row afterwards.
        /// </summary>
        private PurchaseRFQSupplier _purchaseRFQSupplier;
        /// <summary>
        /// Status of the record as it was opened, looked up in the cache by code; SaveData compares
        /// it with the current status to decide whether to log a status change, and CreateNew sets
        /// it to null so that a new record logs none.
        /// </summary>
        private PurchaseRFQStatus _originalStatus;
        private FileMode _mode;
        /// <summary>
        /// Search criteria shared by the search handlers, CorrectSearchData and the list query;
        /// created in SetupSearchControls, and while it is null LoadMainListControlData leaves the
        /// list empty.
        /// </summary>
        private PurchaseRFQMainSearchCriteria _criteria;
        /// <summary>
        /// Extra permissions loaded in LoadSecurityPermissions; SetMainButtonsStatus reads the
        /// document permission for a stored record, so permissions must be loaded before button
        /// states are set.
        /// </summary>
        private PurchaseRFQPermissions _purchaseRFQPermissions;
        /// <summary>
        /// True once the activity log has been queried for the open record;
        /// SetupControlsForOpenExist clears it so the next visit to the tab queries again.
        /// </summary>
        private bool _activityLogTabItemLoaded;
        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view of the base class WorkingData; the as cast gives null when nothing is open or
        /// when the working data is another type, and nearly every method here treats null as no
        /// record open.
        /// </summary>
        private PurchaseRFQ PurchaseRFQ
        {
            get { return WorkingData as PurchaseRFQ; }

            set { WorkingData = value; }
        }
        #endregion

        #region Base Class Methods

        /// <summary>
        /// Resolves all seven managers and sets the screen's module, permission and report-group
        /// codes before handing over to the base initialization, so they are already in place for
        /// anything the base runs. The module code is the same one LoadSecurityPermissions uses,
        /// and the report-group code is the one GetEmailReport looks up.
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _purchaseRFQManager = ManagerFactory.GetInstance().GetManager<IPurchaseRFQManager>();
            _purchaseRFQLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseRFQLineManager>();
            _purchaseRFQSupplierManager = ManagerFactory.GetInstance().GetManager<IPurchaseRFQSupplierManager>();
            _reportDivisionManager = ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            MaintenanceModuleCode = "604";
            MaintenanceModulePermissionCode = "604001";
            ReportGroupCode = "064";
            MainListControl = purchaseRFQListView;            
            base.Initialize(EditData != null);
        }

        /// <summary>
        /// Returns two delegates that compile the FindById and FindByPurchaseRFQId queries, the
        /// lookups used by GetData and LoadPurchaseRFQLineData; nothing runs until a caller invokes
        /// them.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
            {
                () => _purchaseRFQManager.CompileFunction("FindById"),
                () => _purchaseRFQLineManager.CompileFunction("FindByPurchaseRFQId")
            };
        }

        /// <summary>
        /// Asks the security service for two permissions beyond the module's own, for the current
        /// user in the current division, and stores them before the base loads the rest.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _purchaseRFQPermissions = new PurchaseRFQPermissions();

            _purchaseRFQPermissions.PurchaseRFQChangeStatus =
                Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "604", "604002");

            _purchaseRFQPermissions.PurchaseRFQDocument =
                Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");

            base.LoadSecurityPermissions();
        }

        protected override void LoadControlsData()
        {
            // The field is filled first because LoadSearchPurchaseRFQStatusComboBoxData reads it
            // rather than the cache.
            _purchaseRFQStatusList = Services.Cache.CachedData.PurchaseRFQStatusList;

            LoadSearchPurchaseRFQStatusComboBoxData();

            LoadSearchByComboBoxData();

            LoadSearchAtComboBoxData();

            LoadPurchaseRFQStatusComboBoxData();

            LoadDivisionComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSearchPurchaseRFQStatusComboBoxData()
        {
            // IsProcessing stays raised while the items load, so
            // SearchPurchaseRFQStatusComboBox_SelectionChanged returns early instead of writing a
            // half-loaded selection into the criteria.
            IsProcessing = true;

            GenericUtil<PurchaseRFQStatus>.LoadComboBoxCachedData(_purchaseRFQStatusList, searchPurchaseRFQStatusComboBox);

            // Sorting is applied to the combo's item view, so the cached list itself keeps its
            // order.
            searchPurchaseRFQStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            searchPurchaseRFQStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // Key/Value entries: Value is shown and Key becomes SelectedValue, which the handlers
            // cast straight to PurchaseRFQSearchByEnum, so every key must be a value of that enum.
            searchByComboBox.ItemsSource = Client.Dictionary.PurchaseOrderDictionary.PurchaseRFQSearchBy;

            searchByComboBox.DisplayMemberPath = "Value";

            searchByComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first detaches the previous list, so the assignment below
            // rebinds even when the same dictionary instance is assigned again.
            searchAtComboBox.ItemsSource = null;

            searchAtComboBox.ItemsSource = Client.Dictionary.SearchDictionary.SearchAtBasic;

            searchAtComboBox.DisplayMemberPath = "Value";

            searchAtComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadPurchaseRFQStatusComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<PurchaseRFQStatus>.LoadComboBoxCachedData(Services.Cache.CachedData.PurchaseRFQStatusList,
                purchaseRFQStatusComboBox);

            purchaseRFQStatusComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            purchaseRFQStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            // Divisions are sorted by Name; SetBinding binds this combo's SelectedItem to the
            // record's Division, so that value must match an item in this list to appear selected.
            GenericUtil<Division>.LoadComboBoxCachedData(Services.Cache.CachedData.DivisionList, divisionComboBox);

            divisionComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first means that a null criteria, a missing manager or a null
            // result all end with an empty list rather than the previous results.
            purchaseRFQListView.ItemsSource = null;

            if (_criteria != null && _purchaseRFQManager != null)
            {
                List<PurchaseRFQ> purchaseRFQs = _purchaseRFQManager.FindByCriteria(_criteria);

                if (purchaseRFQs != null)
                {
                    // Results are wrapped in a new ObservableCollection, so later additions to or
                    // removals from that collection show in the list.
                    purchaseRFQListView.ItemsSource = new ObservableCollection<PurchaseRFQ>(purchaseRFQs);
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// Builds three read-only text columns (RFQ number, supplier name and status description),
        /// inserting each at the running colCount so they appear in that order; AllowsColumnReorder
        /// lets the user drag them afterwards.
        /// </summary>
        protected override void SetupMainListControl()
        {
            var gridView = new GridView { AllowsColumnReorder = true };

            gridView.Columns.Clear();

            int colCount = 0;

            // double.NaN is the WPF value for an automatically sized width.
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read,
                 LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "PurchaseRFQNumber"),
                 TextAlignment.Center,
                 "PurchaseRFQNumber", 
                 TextAlignment.Left,
                 null, 
                 double.NaN);

            gridView.Columns.Insert(colCount, gridViewColumn);

            colCount++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read,
                LorraniaGUILanguage.GetGUIText("Common", "Supplier"),
                TextAlignment.Center,
                "Party.Name",
                TextAlignment.Left,
                null,
                double.NaN);

            gridView.Columns.Insert(colCount, gridViewColumn);

            colCount++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read,
                LorraniaGUILanguage.GetGUIText("Common", "Status"),
                TextAlignment.Center,
                "PurchaseRFQStatus.Description",
                TextAlignment.Left,
                null,
                double.NaN);

            gridView.Columns.Insert(colCount, gridViewColumn);

            colCount++;

            purchaseRFQListView.View = gridView;
        }

        protected override void SetupControls()
        {
            // Search controls are set up first, then the lines grid, which stays empty when no
            // record is open.
            SetupSearchControls();

            LoadPurchaseRFQLinesDataGridData();
        }

        protected override void SetupSearchControls()
        {
            IsProcessing = true;

            // A fresh criteria object replaces any previous one and is scoped to the user's
            // current division.
            _criteria = new PurchaseRFQMainSearchCriteria {Division = UserContext.CurrentDivision};

            // The default status filter is the cached status with code "004"; if none matches,
            // FirstOrDefault gives null and the status filter is left null.
            _criteria.PurchaseRFQStatus = _purchaseRFQStatusList.Where(purchaseRFQStatus1 => purchaseRFQStatus1.Code == "004").FirstOrDefault();

            if (searchByComboBox.Items.Count > 0)
            {
                // Picks the default search mode from how many modes the combo offers: with three
                // or more entries it is SearchByDateRange, and with one or two it is
                // SearchByPurchaseRFQNumber. With none, SearchBy keeps whatever the new criteria
                // object starts with.
                _criteria.SearchBy = searchByComboBox.Items.Count > 2
                                         ? PurchaseRFQSearchByEnum.SearchByDateRange
                                         : PurchaseRFQSearchByEnum.SearchByPurchaseRFQNumber;
            }

            // These selections happen while IsProcessing is true, so the combo handlers skip them,
            // and the visibility steps below do the handler's work instead.
            searchPurchaseRFQStatusComboBox.SelectedItem = _criteria.PurchaseRFQStatus;

            searchByComboBox.SelectedValue = _criteria.SearchBy;

            // setup the input type by the selected index
            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByParty)
            {
                searchValueComboBox.SelectedItem = null;
            }
            else
            {
                searchValueTextBox.Text = string.Empty;
            }

            // disable the other control which not used for searching
            searchValueTextBox.Visibility = Visibility.Visible;

            // The text box is shown and the supplier combo hidden whatever the mode; the search-by
            // handler switches them when the user changes mode.
            searchValueComboBox.Visibility = Visibility.Hidden;

            // Date-range mode disables the text box and presets the picker to the month ending
            // today: a start one calendar month before today and an end of today, both at
            // midnight.
            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByDateRange)
            {
                searchValueTextBox.IsEnabled = false;

                searchDateRangePicker.IsEnabled = true;

                searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);

                searchDateRangePicker.EndDate = DateTime.Today.Date;
            }
            else
            {
                searchDateRangePicker.IsEnabled = false;
            }

            // format the search value
            CorrectSearchData();
            // CorrectSearchData has just reset the criteria and re-read every search control, so
            // the defaults set above are what a first search uses.
            IsProcessing = false;
        }

        protected override void NewButton_Click(object sender, RoutedEventArgs e)
        {
            New();
        }

        /// <summary>
        /// Builds a new RFQ dated today, with the status coded "004" and the current division, then
        /// saves it at once and opens it as an existing record, so a new record is stored before
        /// the user fills it in. The cached status list must contain that code; otherwise status is
        /// null and reading status.Id throws.
        /// </summary>
        protected override void CreateNew()
        {
            PurchaseRFQ = new PurchaseRFQ();

            PurchaseRFQ.CreateDate = DateTime.Today;
            var status = Services.Cache.CachedData.PurchaseRFQStatusList.
                Where(p => p.Code == "004").FirstOrDefault();
            PurchaseRFQ.PurchaseRFQStatusFK = status.Id;
            PurchaseRFQ.DivisionFK = UserContext.CurrentDivision.Id;

            // A null original status keeps SaveData from logging a status change on this first
            // save, and the empty log list leaves room only for its creation entry.
            _originalStatus = null;
            _activityLogs = new List<ActivityLog>();

            Save();

            // OpenExist switches the screen to the record just saved instead of leaving it in
            // create mode.
            OpenExist(PurchaseRFQ);
        }

        /// <summary>
        /// Paths are relative to the controls' data context, not to a fixed object, so ResetSearch
        /// can call this again after the record is cleared. The date text boxes and the integer box
        /// bind their own Value properties rather than Text.
        /// </summary>
        protected override void SetBinding()
        {
            purchaseRFQStatusComboBox.SetBinding(Selector.SelectedItemProperty, "PurchaseRFQStatus");

            purchaseRFQNumberTextBox.SetBinding(TextBox.TextProperty, "PurchaseRFQNumber");

            createdDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");

            dueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");

            submitDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "SubmitDate");

            awardDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "AwardDate");

            purchaseOrderNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "PurchaseOrderNumber");

            divisionComboBox.SetBinding(Selector.SelectedItemProperty, "Division");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");

            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        protected override void SetControlsStatus()
        {
            // The supplier and activity-log tabs appear only while a record is open;
            // Visibility.Hidden keeps their layout space, unlike Collapsed.
            if (PurchaseRFQ != null)
            {
                suppliersInformationTabItem.Visibility = Visibility.Visible;

                activityLogTabItem.Visibility = Visibility.Visible;

                // Editable fields follow the add privilege for a record not yet stored and the
                // modify privilege for a stored one; because of the comparison with true, any
                // other value leaves the field disabled.
                if (PurchaseRFQ.IsNew)
                {
                    purchaseRFQStatusComboBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                    divisionComboBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                    this.commentTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    purchaseRFQStatusComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                    divisionComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                    this.commentTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                }
            }
            else
            {
                suppliersInformationTabItem.Visibility = Visibility.Hidden;

                activityLogTabItem.Visibility = Visibility.Hidden;

                purchaseRFQStatusComboBox.IsEnabled = false;

                divisionComboBox.IsEnabled = false;

                this.commentTextBox.IsEnabled = false;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // New is governed only by the add privilege, whether or not a record is open.
            newButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

            if (PurchaseRFQ != null)
            {
                // Uses the base class IsNew flag, while SetControlsStatus asks the record itself.
                // For a record not yet stored, save and submit need both edit mode and the add
                // privilege, while edit, delete and document stay off.
                if (IsNew)
                {
                    editButton.IsEnabled = false;

                    if (IsEdit)
                    {
                        saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                        submitButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    }
                    else
                    {
                        saveButton.IsEnabled = false;

                        submitButton.IsEnabled = false;
                    }

                    deleteButton.IsEnabled = false;

                    documentButton.IsEnabled = false;

                    addSupplierButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                    editSupplierButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                    deleteSupplierButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    // For a stored record, edit follows the modify privilege, and save and submit
                    // also need edit mode. The supplier buttons stay off, and the document button
                    // follows the document permission loaded in LoadSecurityPermissions. Delete is
                    // off in both branches.
                    editButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                    saveButton.IsEnabled = IsEdit && this.MaintenancePermission.ModifyPrivilege == true;

                    deleteButton.IsEnabled = false;

                    submitButton.IsEnabled = IsEdit && this.MaintenancePermission.ModifyPrivilege == true;

                    addSupplierButton.IsEnabled = false;

                    editSupplierButton.IsEnabled = false;

                    deleteSupplierButton.IsEnabled = false;

                    documentButton.IsEnabled = _purchaseRFQPermissions.PurchaseRFQDocument.AccessPrivilege == true;
                }

                // The send-emails button appears only while the record's status has code "004",
                // the same status CreateNew assigns; for any other status it is hidden.
                if (PurchaseRFQ != null && PurchaseRFQ.PurchaseRFQStatus != null && PurchaseRFQ.PurchaseRFQStatus.Code == "004")
                {
                    sendEmailsButton.Visibility = Visibility.Visible;

                    sendEmailsButton.IsEnabled = true;
                }
                else
                {
                    sendEmailsButton.Visibility = Visibility.Hidden;
                }

                // Print is available for any open record, new or stored.
                printButton.IsEnabled = true;
            }
            else
            {
                // With nothing open, every record and supplier button is off and the send-emails
                // button is hidden.
                editButton.IsEnabled = false;

                saveButton.IsEnabled = false;

                deleteButton.IsEnabled = false;

                submitButton.IsEnabled = false;

                printButton.IsEnabled = false;

                documentButton.IsEnabled = false;

                addSupplierButton.IsEnabled = false;

                editSupplierButton.IsEnabled = false;

                deleteSupplierButton.IsEnabled = false;

                sendEmailsButton.Visibility = Visibility.Hidden;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
            // A new record starts with no pending log entries and freshly built lines and
            // suppliers grids.
            _activityLogs = new List<ActivityLog>();

            LoadPurchaseRFQLinesDataGridData();

            LoadSuppliersDataGrid();
        }

        /// <summary>
        /// Binds the grid straight to the record's own line collection, so adding, replacing or
        /// removing lines through the record shows in the grid without a reload; with no record
        /// open the grid stays empty. Columns are rebuilt on every call.
        /// </summary>
        private void LoadPurchaseRFQLinesDataGridData()
        {
            IsProcessing = true;

            purchaseRFQLinesDataGrid.ItemsSource = null;

            if (PurchaseRFQ != null)
            {
                purchaseRFQLinesDataGrid.ItemsSource = PurchaseRFQ.PurchaseRFQLineList;
            }

            SetupPurchaseRFQLinesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds eleven read-only, auto-sized columns in a fixed order from line number to
        /// comment. Quantity and QuantityReceived use the decimal column type, and Price and
        /// ExtendedAmount use the currency column type.
        /// </summary>
        private void SetupPurchaseRFQLinesDataGrid()
        {
            purchaseRFQLinesDataGrid.Columns.Clear();

            int colCount = 0;

            var dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("LineReferenceNumber"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("PurchaseRFQLineStatus.Description"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Item.PartNumberExtend"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Revision"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorPartNumber")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("VendorPartNumber"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            var dataGridDecimalColumn =
                new LorraniaDataGridDecimalColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                        ColumnMode = ColumnMode.Read,
                        Binding = new Binding("Quantity"),
                        Width = DataGridLength.Auto
                    };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridDecimalColumn);
            colCount++;

            dataGridDecimalColumn =
                new LorraniaDataGridDecimalColumn
                    {
                        Header =
                            new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort")),
                        ColumnMode = ColumnMode.Read,
                        Binding = new Binding("QuantityReceived"),
                        Width = DataGridLength.Auto
                    };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridDecimalColumn);
            colCount++;

            var dgStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Price"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dgStandardCurrencyColumn);
            colCount++;

            dgStandardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("ExtendedAmount"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dgStandardCurrencyColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Comment"),
                Width = DataGridLength.Auto
            };
            purchaseRFQLinesDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            // The row-button flags depend on the record. For a record not yet stored, the last two
            // follow the modify and delete privileges; for a stored one they are fixed at true and
            // false; with no record, all three are false.
            if (PurchaseRFQ != null)
            {
                if (PurchaseRFQ.IsNew)
                {
                    purchaseRFQLinesDataGrid.ShowButtons(false, this.MaintenancePermission.ModifyPrivilege == true, this.MaintenancePermission.DeletePrivilege == true);
                }
                else
                {
                    purchaseRFQLinesDataGrid.ShowButtons(false, true, false);
                }
            }
            else
            {
                purchaseRFQLinesDataGrid.ShowButtons(false, false, false);
            }

            // Runs once all columns exist.
            purchaseRFQLinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Clears the suppliers grid's items and rebuilds its columns; no rows are assigned here.
        /// </summary>
        private void LoadSuppliersDataGrid()
        {
            IsProcessing = true;        

            suppliersDataGrid.ItemsSource = null;

            SetupSuppliersDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Six read-only columns: the supplier name comes from Party1, the contact's name, phone,
        /// fax and email come from Party, and the last column shows the date the email was sent.
        /// </summary>
        private void SetupSuppliersDataGrid()
        {
            suppliersDataGrid.Columns.Clear();

            int colCount = 0;

            var dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Supplier")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Party1.Name"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Contact")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Party.Name"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;
            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Phone")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Party.Phone"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Fax")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Party.Fax"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Email")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("Party.Email"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "DateEmailSent")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("DateEmailSent"),
                Width = DataGridLength.Auto
            };
            suppliersDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            suppliersDataGrid.LoadUserPreferences();
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Reloads the record by Id through the manager and returns it; a non-RFQ argument or a
        /// missing manager returns null. Only the header comes from FindById;
        /// LoadPurchaseRFQLineData is the method that fills the line list.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            var purchaseOrder = existData as PurchaseRFQ;

            if (purchaseOrder != null && _purchaseRFQManager != null)
            {
                PurchaseRFQ purchaseOrderData = _purchaseRFQManager.FindById(purchaseOrder.Id);

                data = purchaseOrderData;
            }

            return data;
        }

        /// <summary>
        /// Replaces the record's lines with a fresh query result. When the query returns null, an
        /// existing list is kept, and an empty one is created only if none exists.
        /// </summary>
        private void LoadPurchaseRFQLineData(PurchaseRFQ purchaseRFQ)
        {
            List<PurchaseRFQLine> purchaseRFQLine = _purchaseRFQLineManager.FindByPurchaseRFQId(purchaseRFQ.Id);

            if (purchaseRFQLine != null)
            {
                // A new collection rather than the query list itself, so the lines grid bound to
                // it sees later additions and removals.
                purchaseRFQ.PurchaseRFQLineList = new ObservableCollection<PurchaseRFQLine>(purchaseRFQLine);
            }

            // if there are no records found in the master entity lists, instantiate new lists to prevent null reference exceptions
            if (purchaseRFQ.PurchaseRFQLineList == null)
            {
                purchaseRFQ.PurchaseRFQLineList = new ObservableCollection<PurchaseRFQLine>();
            }
        }

        protected override void CorrectOpenData()
        {
            base.CorrectOpenData();
        }

        /// <summary>
        /// Looks up the opened status in the cache by code, so SaveData later compares against a
        /// cached object; when the record or its status is null the lookup is skipped.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            if (this.PurchaseRFQ != null && this.PurchaseRFQ.PurchaseRFQStatus != null)
            {
                _originalStatus = Services.Cache.CachedData.PurchaseRFQStatusList.Where(purchaseRFQStatus1 => 
                    purchaseRFQStatus1.Code == this.PurchaseRFQ.PurchaseRFQStatus.Code).FirstOrDefault();
            }
           
            _activityLogs = new List<ActivityLog>();

            LoadPurchaseRFQLinesDataGridData();

            LoadSuppliersDataGrid();
        }

        /// <summary>
        /// Clears pending logs, then preselects the first line and the first supplier so the edit
        /// and delete actions have a target before the user clicks; IsProcessing keeps the
        /// selection handlers out of the way meanwhile.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            _activityLogs = new List<ActivityLog>();

            RecalculatePurchaseRFQ();

            if (purchaseRFQLinesDataGrid.Items.Count > 0)
            {
                purchaseRFQLinesDataGrid.SelectedIndex = 0;
                _purchaseRFQLine = purchaseRFQLinesDataGrid.SelectedItem as
                                           PurchaseRFQLine;
            }

            if (suppliersDataGrid.Items.Count > 0)
            {
                suppliersDataGrid.SelectedIndex = 0;
                _purchaseRFQSupplier = suppliersDataGrid.SelectedItem as PurchaseRFQSupplier;
            }

            IsProcessing = false;

            LorraniaTabItem selItem = this.itemInformationTabControl.SelectedItem as LorraniaTabItem;
            // The loaded flag is cleared for every opened record. If the activity-log tab is
            // already selected it may get no new focus event, so its log is queried right away.
            this._activityLogTabItemLoaded = false;
            if (selItem != null)
            {
                string itemName = selItem.Name;
                switch (itemName)
                {
                    case ("activityLogTabItem"):
                        this.LoadActivityLog(); // Regardless, we want a fresh activity log list
                        break;
                }
            }
            
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Returns at once when no record is open; otherwise it reads the current division's tax
        /// rounding type and, when set, its extended-amount digit count.
        /// </summary>
        private void RecalculatePurchaseRFQ()
        {
            if (PurchaseRFQ == null)
            {
                return;
            }

            IsProcessing = true;

            var divParam = this.UserContext.CurrentDivision.DivisionParameter;
            if (divParam != null)
            {
                var totalTaxRoundingType = divParam.SalesTaxRoundingType;
                if(divParam.ExtendedAmountDecimalDigits != null)
                {
                    var extendedAmountDecimalDigits = divParam.ExtendedAmountDecimalDigits.Value;
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the Activity Log if its not already loaded.
        /// </summary>
        private void LoadActivityLog()
        {
            if (!_activityLogTabItemLoaded)
            {
                this.SearchActivityLog();
                // The flag is set only after the query, so LoadActivityLog queries at most once
                // per opened record until SetupControlsForOpenExist clears it.
                _activityLogTabItemLoaded = true;
            }
        }

        #endregion

        #region PurchaseRFQ Methods

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// Takes the edit lock for the open record before switching to edit mode. If another user
        /// holds the lock, a user with the access privilege is asked whether to remove it and take
        /// it over, and anyone else is told who holds it and stopped. A lock already held by the
        /// current user is kept as is, and with no lock a new one is created.
        /// </summary>
        private void Edit()
        {
            if (this.PurchaseRFQ == null)
            {
                return;
            }

            LockedFile = Client.Util.LockFile.FindLockedFile("003", this.PurchaseRFQ.Id);

            if (LockedFile != null)
            {
                if (LockedFile.User.Id != UserContext.CurrentUser.Id)
                {
                    // The message is built from localized parts around the lock holder's full
                    // name, with a different closing part depending on whether the user may take
                    // the lock over.
                    string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");

                    message = message + LockedFile.User.FullName;

                    if (this.MaintenancePermission.AccessPrivilege == true)
                    {
                        message = message + LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");

                        bool okMessage = UIManager.UIManager.ShowConfirmationMessageBox(message);

                        if (okMessage)
                        {
                            Client.Util.LockFile.DeleteALockedFile(LockedFile);

                            LockedFile = Client.Util.LockFile.LockAFile("003", UserContext, this.PurchaseRFQ.Id);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        message = message + LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");

                        UIManager.UIManager.ShowInformationMessageBox(message);

                        return;
                    }
                }
            }
            else
            {
                LockedFile = Client.Util.LockFile.LockAFile("003", UserContext, this.PurchaseRFQ.Id);
            }

            // Once the lock is held, the grids are rebuilt and the field and button states
            // refreshed.
            _mode = FileMode.Edit;

            SetupSuppliersDataGrid();

            SetupPurchaseRFQLinesDataGrid();

            SetControlsStatus();

            SetMainButtonsStatus();
        }

        #endregion


        /// <summary>
        /// Every save passes this check; no field is validated here.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            return true;
        }

        protected override void CorrectSaveData()
        {
            // this method is only handling the internal data, there could be some external data e.g. customer part line list the data would be processed when save those data
            if (PurchaseRFQ.IsNew)
            {
                // A record not yet stored returns here, before its lines are touched.
                return;
            }

            // Each line still lacking a parent key is given the RFQ's Id, and lines with a key
            // keep it; for example, with Id 42 and lines keyed 42 and null, the second becomes 42.
            // The line list must not be null, which LoadPurchaseRFQLineData ensures.
            int lineCount = PurchaseRFQ.PurchaseRFQLineList.Count;

            for (int li = 0; li < lineCount; li++)
            {
                PurchaseRFQLine linePurchaseRFQLineEntity = PurchaseRFQ.PurchaseRFQLineList[li];

                if (linePurchaseRFQLineEntity.PurchaseRFQFK == null)
                {
                    linePurchaseRFQLineEntity.PurchaseRFQFK = PurchaseRFQ.Id;
                }
            }
        }

        protected override bool SaveData()
        {
    
            if (PurchaseRFQ != null)
            {
                // IsNew is read before the save, so the creation entry below depends on the state
                // before the record was stored.
                bool createNew = PurchaseRFQ.IsNew;

                // Log the change of status
                if (_originalStatus != null && _originalStatus.Code != this.PurchaseRFQ.PurchaseRFQStatus.Code)
                {
                    // Compares status codes, not objects; the entry records the new description
                    // first and the old one second. The current status must not be null whenever
                    // an original status exists.
                    _activityLogs.Add(LogActivity.CreatedBasicLog("111",
                        this.PurchaseRFQ.PurchaseRFQStatus.Description, _originalStatus.Description, string.Empty));
                }

                IsProcessing = true;

                // save the data, add the record or update the record
                try
                {
                    // If the save throws, an error box shows and false is returned before any log
                    // entry is written, so the pending entries stay in the list.
                    _purchaseRFQManager.Save(PurchaseRFQ);
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox
                        (
                            LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseRFQErrorDialogMessage",
                                                      exc.ToString()));

                    IsProcessing = false;

                    return false;
                }

                // The creation entry carries the record Id as text, read after the save.
                if (createNew)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("110", PurchaseRFQ.Id.ToString()));
                }

                // Save the logs
                if (_activityLogs.Count > 0)
                {
                    // Logs are written only after the record, because each one is stamped with its
                    // Id; a log failure only shows an error, and the save still reports success.
                    CreateLineActivityLogs(_activityLogs, null);
                }

                // Edit mode ends only after a successful save; with no record open, everything is
                // skipped and true is still returned.
                IsEdit = false;

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Stamps every entry with the RFQ Id and, when a line is given, with that line's Id as
        /// well, then writes them in one call. SaveData passes null, so its entries are tied to the
        /// header only. A failed write is reported in a message box and not rethrown.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, PurchaseRFQLine purchaseRFQLine)
        {
            for (int il = 0; il < logs.Count; il++)
            {
                logs[il].PurchaseRFQFK = PurchaseRFQ.Id;

                if (purchaseRFQLine != null)
                {
                    logs[il].PurchaseRFQLineFK = purchaseRFQLine.Id;
                }
            }

            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exc)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exc.ToString()));
            }
        }

        /// <summary>
        /// Refuses deletion while the record still has lines and shows a warning; with no record
        /// open it allows it. The line list must be non-null for the Count check.
        /// </summary>
        protected override bool ValidateDeleteData()
        {
            if (PurchaseRFQ != null)
            {
                if (PurchaseRFQ.PurchaseRFQLineList.Count > 0)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "CannotDeleteDialogMessage"));

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For an open record, stamps each pending log entry with the RFQ Id and writes them; a
        /// failed write shows an error, but the method still returns true, as it does with no
        /// record open.
        /// </summary>
        protected override bool DeleteData()
        {
            if (PurchaseRFQ != null)
            {
                this.IsProcessing = true;

                this.IsProcessing = false;

                for (int il = 0; il < _activityLogs.Count; il++)
                {
                    _activityLogs[il].PurchaseRFQFK = PurchaseRFQ.Id;
                }

                try
                {
                    LogActivity.SaveActivityLogs(_activityLogs);
                }
                catch (Exception exc)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exc.ToString()));
                }
            }

            return true;
        }

        #region Document Button
        /// <summary>
        /// Opens the document picker keyed by the RFQ Id as text, with the cached document type
        /// coded "015"; if no such type is cached, null is passed. The button is enabled only for a
        /// stored record with the document permission.
        /// </summary>
        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            DocumentType documentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == "015").FirstOrDefault();

            UIManager.UIManager.ShowPickDocumentWindow(PurchaseRFQ.Id.ToString(), documentType);
        }
        #endregion // End of PurchaseRFQ Document

        #region Report

        /// <summary>
        /// Creates the reports.
        /// </summary>
        /// <param name="reportDivision">The report division.</param>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // No report object is built here; callers receive null.
            LorraniaReport report = null;

            return report;
        }

        /// <summary>
        /// Loads the report data.
        /// </summary>
        /// <returns></returns>
        protected override Object LoadReportData(ReportDivision reportDivision)
        {
            // The report data is a one-item list holding the open record, which is null when
            // nothing is open.
            return new List<PurchaseRFQ> { PurchaseRFQ };
        }

        /// <summary>
        /// Sets the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }
        #endregion // End of Report

        #region Search

        /// <summary>
        /// Skipped while IsProcessing is set; otherwise the chosen status, or null for an item that
        /// is not a status, goes straight into the criteria.
        /// </summary>
        private void SearchPurchaseRFQStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _criteria.PurchaseRFQStatus = searchPurchaseRFQStatusComboBox.SelectedItem as PurchaseRFQStatus;
        }

        /// <summary>
        /// Switches the input control to suit the chosen mode and stores the mode in the criteria.
        /// A negative SelectedIndex means nothing is chosen, and the handler stops before the cast,
        /// which would fail on a null value.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchByComboBox.SelectedIndex < 0)
            {
                return;
            }

            _criteria.SearchBy = (PurchaseRFQSearchByEnum)searchByComboBox.SelectedValue;

            // setup the input type by the selected index
            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByParty)
            {
                // Supplier mode hides the text box, turns off the date picker, shows and enables
                // the supplier combo, and then fills it.
                searchValueTextBox.Visibility = Visibility.Hidden;

                searchDateRangePicker.IsEnabled = false;

                searchValueComboBox.Visibility = Visibility.Visible;

                if (!searchValueComboBox.IsEnabled)
                {
                    searchValueComboBox.IsEnabled = true;
                }

                LoadSupplierComboBoxData();
            }
            else if (_criteria.SearchBy != PurchaseRFQSearchByEnum.SearchByDateRange)
            {
                // Any other mode except date range shows the text box and empties it, with
                // IsProcessing raised so that clearing the text is not treated as input.
                searchValueComboBox.Visibility = Visibility.Hidden;

                searchDateRangePicker.IsEnabled = false;

                searchValueTextBox.Visibility = Visibility.Visible;

                if (!searchValueTextBox.IsEnabled)
                {
                    searchValueTextBox.IsEnabled = true;
                }

                IsProcessing = true;

                searchValueTextBox.Text = string.Empty;

                IsProcessing = false;
            }
            else
            {
                // Date mode disables whichever value control is visible and enables the picker.
                if (searchValueTextBox.Visibility == Visibility.Visible)
                {
                    searchValueTextBox.IsEnabled = false;
                }
                if (searchValueComboBox.Visibility == Visibility.Visible)
                {
                    searchValueComboBox.IsEnabled = false;
                }

                searchDateRangePicker.IsEnabled = true;
                IsProcessing = true;

                // A DateRangeFrom of DateTime.MinValue means no start has been stored, so the
                // picker gets the default month ending today. Otherwise it shows the stored range,
                // moving the end back one day to undo the day that
                // SearchDateRangePicker_EndDateChanged adds; a stored end one day after the chosen
                // end shows as the chosen end again.
                if (_criteria.DateRangeFrom == DateTime.MinValue)
                {
                    searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);

                    searchDateRangePicker.EndDate = DateTime.Today.Date;
                }
                else
                {
                    searchDateRangePicker.StartDate = _criteria.DateRangeFrom;

                    searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
                }

                IsProcessing = false;
            }
        }

        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            // Suppliers come from the cached parties of the current division, sorted by Name.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(Services.Cache.CachedData.PartyFromCurrentDivisionList,
                searchValueComboBox);

            searchValueComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            searchValueComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            // A cleared picker leaves the stored start date unchanged.
            if (searchDateRangePicker.StartDate != null)
            {
                _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
            }
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchDateRangePicker.EndDate != null)
            {
                // Stores the day after the chosen end, so an end chosen as day D is kept as
                // midnight at the start of day D+1.
                _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
            }
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Rebuilds the criteria from the controls, checks them, and only then queries; a failed
        /// check shows a message and leaves the list as it was.
        /// </summary>
        public void Search()
        {
            CorrectSearchData();

            if (ValidateSearchData())
            {
                LoadMainListControlData();
            }
        }

        /// <summary>
        /// Checks the controls rather than the criteria. Text modes need text that is not blank
        /// after trimming, supplier mode needs a selected supplier, and date mode needs both dates.
        /// The first failing rule shows its message and returns false.
        /// </summary>
        protected virtual bool ValidateSearchData()
        {
            if (_criteria.SearchBy != PurchaseRFQSearchByEnum.SearchByParty &&
                _criteria.SearchBy != PurchaseRFQSearchByEnum.SearchByDateRange &&
                searchValueTextBox.Text.Trim().Length == 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDataEnteredDialogMessage"));

                return false;
            }

            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByParty && searchValueComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                        "NoSupplierSelectedDialogMessage"));

                return false;
            }

            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByDateRange && searchDateRangePicker.StartDate == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                return false;
            }

            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByDateRange && searchDateRangePicker.EndDate == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));

                return false;
            }

            return true;
        }


        protected virtual void CorrectSearchData()
        {
            // Every field is reset first, so values from a previous mode, such as an old supplier
            // or text, never carry over into the new search.
            _criteria.ResetAll();

            _criteria.PurchaseRFQStatus = searchPurchaseRFQStatusComboBox.SelectedItem as PurchaseRFQStatus;

            _criteria.Division = UserContext.CurrentDivision;

            _criteria.SearchBy = (PurchaseRFQSearchByEnum)searchByComboBox.SelectedValue;

            if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByParty)
            {
                // A selected item that is not a Party gives null, which ValidateSearchData rejects
                // when it comes from an empty combo.
                _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
            }
            else if (_criteria.SearchBy == PurchaseRFQSearchByEnum.SearchByDateRange)
            {
                if (searchDateRangePicker.StartDate != null)
                {
                    _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
                }

                if (searchDateRangePicker.EndDate != null)
                {
                    _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value;
                }

                // Reversed dates are swapped: a start on day 20 and an end on day 5 of the same
                // month become a start on day 5 and an end on day 20.
                if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
                {
                    DateTime temp = _criteria.DateRangeTo;

                    _criteria.DateRangeTo = _criteria.DateRangeFrom;

                    _criteria.DateRangeFrom = temp;
                }
            }
            else
            {
                // Text searches use the trimmed text, so surrounding spaces never reach the query.
                _criteria.SearchValue = searchValueTextBox.Text.Trim();
            }

            // SearchAt is copied only when something is selected; otherwise it keeps its reset
            // value.
            if (searchAtComboBox.SelectedValue != null)
            {
                _criteria.SearchAt = (SearchAtEnumBasic)searchAtComboBox.SelectedValue;
            }

            // Corrects Items that need to be added at once, Also prevents a huge list of data from bogging down the system
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                // The division's maximum result count, when set, caps how many records the query
                // returns; without it, Count keeps its reset value.
                if (UserContext.CurrentDivision.DivisionParameter.PurchaseRFQMaximumResultCount != null)
                {
                    _criteria.Count = UserContext.CurrentDivision.DivisionParameter.PurchaseRFQMaximumResultCount.Value;
                }
            }
        }

        private void ResetSearchButton_Click(object sender, RoutedEventArgs e)
        {	
            this.ResetSearch();
        }

        /// <summary>
        /// Restores the default search, reruns it and then closes the open record. With
        /// IsProcessing raised, the record is cleared and the bindings reapplied; the line and
        /// supplier grids are then emptied, edit mode ends, and button and field states are set for
        /// no record.
        /// </summary>
        private void ResetSearch()
        {
            SetupSearchControls();

            LoadMainListControlData();

            // update screens to reflect no Customer selected
            IsProcessing = true;

            PurchaseRFQ = null;

            // reset binding as cached data object
            SetBinding();

            IsProcessing = false;

            LoadPurchaseRFQLinesDataGridData();

            LoadSuppliersDataGrid();

            IsEdit = false;

            SetMainButtonsStatus();

            SetControlsStatus();
        }


        #endregion

        #region Supplier

        private void SuppliersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Tracks the selected supplier row; skipped while IsProcessing is set.
            this._purchaseRFQSupplier = suppliersDataGrid.SelectedItem as PurchaseRFQSupplier;
        }

        private void SuppliersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only an explicit false modify privilege blocks this; otherwise the supplier's party
            // window opens.
            if (this.MaintenancePermission.ModifyPrivilege == false)
            {
                return;
            }

            this.EditSupplier();
        }

        private void QuantitiesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            this.SetBidStatus();
        }

        private void SetBidStatus()
        {
            var purchaseRFQSuppliers = suppliersDataGrid.ItemsSource;



        }

        /// <summary>
        /// Opens the party maintenance window for the selected row's supplier; with no row
        /// selected, nothing happens.
        /// </summary>
        private void EditSupplier()
        {
            if (_purchaseRFQSupplier != null)
            {
                Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow(_purchaseRFQSupplier.Supplier);
            }
        }
        /// <summary>
        /// Corrects the save PurchaseRFQ supplier data.
        /// </summary>
        /// <param name="purchaseRFQSupplier">The PurchaseRFQ supplier.</param>
        private void CorrectSavePurchaseRFQSupplierData(ref PurchaseRFQSupplier purchaseRFQSupplier)
        {
            IsProcessing = true;
            IsProcessing = false;
        }

        /// <summary>
        /// Saves the PurchaseRFQ supplier data.
        /// </summary>
        /// <param name="purchaseRFQSupplier">The PurchaseRFQ supplier.</param>
        /// <returns></returns>
        private bool SavePurchaseRFQSupplierData(ref PurchaseRFQSupplier purchaseRFQSupplier)
        {
            // Does nothing and returns true when either the supplier or the manager is null.
            // Otherwise the save runs in a transaction whose Complete call is reached only if Save
            // returns normally, and the stored row is then read back by Id and replaces the
            // caller's reference through ref.
            if (purchaseRFQSupplier != null && _purchaseRFQSupplierManager != null)
            {
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction trans = new LorraniaTransaction())
                    {
                        _purchaseRFQSupplierManager.Save(purchaseRFQSupplier);
                        trans.Complete();
                    }
                    purchaseRFQSupplier = _purchaseRFQSupplierManager.FindById(purchaseRFQSupplier.Id);
                }
                catch (Exception exc)
                {
                    // Any exception from the save or the read-back shows an error and returns
                    // false.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveSupplierErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void AddSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            this.AddSupplier();
        }

        private void AddSupplier()
        {
            PurchaseRFQSupplier purchaseRFQSupplier = null;

            if (purchaseRFQSupplier != null)
            {
                CorrectSavePurchaseRFQSupplierData(ref purchaseRFQSupplier);

                if (!SavePurchaseRFQSupplierData(ref purchaseRFQSupplier))
                {
                    return;
                }

                IsProcessing = true;

                suppliersDataGrid.SelectedItem = purchaseRFQSupplier;
                _purchaseRFQSupplier = purchaseRFQSupplier;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private void EditSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            this.EditSupplier();
        }

        private void DeleteSupplierButton_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSupplier();
        }

        private void DeleteSupplier()
        {
            // Proceeds only with a selected supplier, a confirmed prompt and passing validation;
            // the row's index is taken before deletion so that a neighbour can be selected
            // afterwards.
            if (_purchaseRFQSupplier != null && this.ConfirmDeleteSupplier() &&
                this.ValidateDeletePurchaseRFQSupplierData())
            {
                IsProcessing = true;

                int index = suppliersDataGrid.Items.IndexOf(_purchaseRFQSupplier);

                if (!DeletePurchaseRFQSupplierData())
                {
                    // A failed delete leaves the selection unchanged;
                    // DeletePurchaseRFQSupplierData has already lowered IsProcessing by this
                    // point.
                    return;
                }

                // Picks the row to select next: the previous row when the deleted one was not
                // first, the same index when it was first, and none when the grid is empty. For
                // example, deleting at index 2 selects index 1, and deleting at index 0 selects
                // index 0.
                if (suppliersDataGrid.Items.Count > 0)
                {
                    if (index > 0)
                    {
                        index--;
                    }
                }
                else
                {
                    index = -1;
                }

                PurchaseRFQSupplier purchaseRFQSupplier = null;

                if (index >= 0)
                {
                    purchaseRFQSupplier = suppliersDataGrid.Items.GetItemAt(index) as PurchaseRFQSupplier;
                }

                suppliersDataGrid.SelectedItem = purchaseRFQSupplier;

                _purchaseRFQSupplier = purchaseRFQSupplier;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private bool ConfirmDeleteSupplier()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteSupplierConfirmationDialogMessage"));
        }

        private bool ValidateDeletePurchaseRFQSupplierData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected supplier through the manager. A null supplier or manager makes it
        /// do nothing and return true, and an exception shows an error and returns false.
        /// </summary>
        private bool DeletePurchaseRFQSupplierData()
        {
            if (_purchaseRFQSupplier != null && _purchaseRFQSupplierManager != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseRFQSupplierManager.Delete(_purchaseRFQSupplier);
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMaintenance", "UnableDeletePurchaseRFQSupplierErrorDialogMessage", exc.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Activity Log

        /// <summary>
        /// GotFocus is a bubbling routed event, so it also arrives when controls inside the tab
        /// take focus; LoadActivityLog's loaded flag keeps those repeats from querying again.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            this.LoadActivityLog();
            
        }

        /// <summary>
        /// Fills in the default month ending today when no start date is set, and swaps the dates
        /// when both are set and the end is earlier than the start. A start with no end is left as
        /// is, and LoadActivityLogsDataGrid then shows no rows.
        /// </summary>
        private void SearchActivityLog()
        {
            if (activityDateRangePicker.StartDate == null)
            {
                SetSearchActivityDefaultDateRange();
            }
            else if (activityDateRangePicker.EndDate != null)
            {
                DateTime dtsearhDateRangeFrom = (DateTime)activityDateRangePicker.StartDate;

                DateTime dtsearhDateRangeTo = (DateTime)activityDateRangePicker.EndDate;

                if (dtsearhDateRangeTo < dtsearhDateRangeFrom)
                {
                    activityDateRangePicker.StartDate = dtsearhDateRangeTo;

                    activityDateRangePicker.EndDate = dtsearhDateRangeFrom;
                }
            }

            LoadActivityLogsDataGrid();
        }

        private void SetSearchActivityDefaultDateRange()
        {
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);

            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        /// <summary>
        /// Queries the open record's log entries between the picker dates, passing the end as the
        /// following midnight so the upper bound lies after the chosen end day; an end on day D is
        /// sent as day D+1. No record, a missing date or a null result leaves the grid empty, and
        /// the columns are rebuilt afterwards.
        /// </summary>
        private void LoadActivityLogsDataGrid()
        {
            IsProcessing = true;

            activityLogsDataGrid.ItemsSource = null;

            if (this.PurchaseRFQ != null)
            {
                if (activityDateRangePicker.StartDate != null
                    && activityDateRangePicker.EndDate != null)
                {
                    DateTime searhDateRangeFrom = (DateTime)activityDateRangePicker.StartDate;

                    DateTime searhDateRangeTo = (DateTime)activityDateRangePicker.EndDate;

                    searhDateRangeTo = searhDateRangeTo.AddDays(1);

                    var activityLogs = _activityLogManager.FindByDatesAndPurchaseRFQId(PurchaseRFQ.Id, searhDateRangeFrom,
                                                                           searhDateRangeTo);

                    if (activityLogs != null)
                    {
                        var observableActivityLogs = new ObservableCollection<ActivityLog>(activityLogs);

                        activityLogsDataGrid.ItemsSource = observableActivityLogs;
                    }
                }
            }

            SetupActivityLogsDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Seven columns, of which only Comment is writable; editing it raises
        /// ActivityLogsDataGrid_CellValueChanged, which saves the entry.
        /// </summary>
        private void SetupActivityLogsDataGrid()
        {
            activityLogsDataGrid.Columns.Clear();

            int colCount = 0;
            var dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("User.FirstName"),
                Width = DataGridLength.Auto
            };
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName")),
                ColumnMode = ColumnMode.Read,
                Binding = new Binding("User.LastName"),
                Width = DataGridLength.Auto
            };
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn {Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")), ColumnMode = ColumnMode.Read, Binding = new Binding("DateStamp"), Width = DataGridLength.Auto};
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn {Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType")), ColumnMode = ColumnMode.Read, Binding = new Binding("ActivityLogType.Description"), Width = DataGridLength.Auto};
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue")), ColumnMode = ColumnMode.Read, Binding = new Binding("NewVal"), Width = DataGridLength.Auto};
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue")), ColumnMode = ColumnMode.Read, Binding = new Binding("OldVal"), Width = DataGridLength.Auto};
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            dataGridColumn = new LorraniaDataGridTextColumn {Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")), ColumnMode = ColumnMode.Write, Binding = new Binding("Comment"), Width = DataGridLength.Auto};
            activityLogsDataGrid.Columns.Insert(colCount, dataGridColumn);
            colCount++;

            activityLogsDataGrid.LoadUserPreferences();
        }

        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        /// <summary>
        /// Saves the selected entry and requeries so the grid shows the stored values; skipped
        /// while IsProcessing is set, which LoadActivityLogsDataGrid raises while reloading.
        /// </summary>
        private void ActivityLogsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            var activityLog = activityLogsDataGrid.SelectedItem as ActivityLog;

            this.SaveActivityLogData(ref activityLog);

            this.SearchActivityLog();
        }

        /// <summary>
        /// Saves the activity log data.
        /// </summary>
        /// <param name="activityLog">The activity log.</param>
        /// <returns></returns>
        private bool SaveActivityLogData(ref ActivityLog activityLog)
        {
            if (activityLog != null && _activityLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    _activityLogManager.Save(activityLog);
                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (Exception exc)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region Email Button

        private void SendSingleEmailMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when a supplier row is selected and the division's mail settings pass
            // ValidateSendEmail.
            var purchaseRFQSupplier = this.suppliersDataGrid.SelectedItem as PurchaseRFQSupplier;

            if (purchaseRFQSupplier != null)
            {
                if (ValidateSendEmail())
                {
                    this.SendRFQEmails(purchaseRFQSupplier);
                }
            }
        }

        private void SendEmailsButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateSendEmail())
            {
                // Passes null in place of a single supplier.
                this.SendRFQEmails(null);
            }
        }

        private void SendRFQEmails(PurchaseRFQSupplier poSupplier)
        {
            // Works on a copy that includes child objects, so the division and address filled in
            // below attach to the copy and not to the open record.
            var purchaseRFQ = new PurchaseRFQ();
            purchaseRFQ.CopyIncludeChildrenFrom(this.PurchaseRFQ);
            // Fills the division from the cache by its key when it is not loaded.
            if (purchaseRFQ.Division == null &&
                purchaseRFQ.DivisionFK != null)
            {
                purchaseRFQ.Division =
                    CachedData.DivisionList.Where(d => d.Id == purchaseRFQ.DivisionFK.Value).FirstOrDefault();
            }
            if (purchaseRFQ.Division != null)
            {
                var addresses = _addressManager.FindAllByDivisionId(purchaseRFQ.DivisionFK.Value);
                // Takes the first of the division's addresses whose address type key is 1 or 3 and
                // makes it the copy's only address; with no such address, the list is left as
                // copied.
                var address = addresses.Where(r => r.AddressTypeFK == 1 || r.AddressTypeFK == 3).FirstOrDefault();
                if (address != null)
                {
                    purchaseRFQ.Division.AddressList = new ObservableCollection<Address>();
                    purchaseRFQ.Division.AddressList.Add(address);
                }
            }

            var bodyText = string.Empty;
            var subjectText = string.Empty;
        }

        private bool ProcessEmail(PurchaseRFQSupplier purchaseRFQSupplier, PurchaseRFQ purchaseRFQ, string body, string subject)
        {
            // Fills the contact and the supplier from the cached party list by key when they are
            // not loaded, then gives the supplier its first billing address as its only address.
            if (purchaseRFQSupplier.Contact == null &&
                purchaseRFQSupplier.ContactFK != null)
            {
                purchaseRFQSupplier.Contact =
                    CachedData.PartyList.Where(p => p.Id == purchaseRFQSupplier.ContactFK.Value).FirstOrDefault();
            }
            if (purchaseRFQSupplier.Supplier == null &&
                purchaseRFQSupplier.SupplierFK != null)
            {
                purchaseRFQSupplier.Supplier =
                    CachedData.PartyList.Where(p => p.Id == purchaseRFQSupplier.SupplierFK.Value).FirstOrDefault();
            }
            if (purchaseRFQSupplier.Supplier != null)
            {
                var address = _addressManager.FindFirstBillingAddressByPartyId(purchaseRFQSupplier.Supplier.Id);
                if (address != null)
                {
                    purchaseRFQSupplier.Supplier.AddressList = new ObservableCollection<Address>();
                    purchaseRFQSupplier.Supplier.AddressList.Add(address);
                }
            }

            var report = GetEmailReport(purchaseRFQ);


            // Sends to the contact's email and to the division's own sender address as one
            // comma-separated string; the contact must be present, since its Email is read
            // directly.
            var to = purchaseRFQSupplier.Contact.Email + ", " + UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail;

            try
            {
                // Port, SSL and authentication are nullable settings cast to plain values, which
                // throws if any of them is null; ValidateSendEmail rejects those cases, so it must
                // run before this. A send failure shows an error and returns false.
                Client.Util.Util.SendReport(UserContext.CurrentDivision.DivisionParameter.SmtpServer, (int)UserContext.CurrentDivision.DivisionParameter.SmtpPort,
                                (bool)UserContext.CurrentDivision.DivisionParameter.SmtpEnableSSL,
                                (bool)UserContext.CurrentDivision.DivisionParameter.SmtpRequireAuthentication,
                                UserContext.CurrentDivision.DivisionParameter.SmtpUserName,
                                UserContext.CurrentDivision.DivisionParameter.SmtpPassword,
                                UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail,
                                to,
                                subject,
                                body,
                                "RFQEmailReport",
                                report);
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "UnableToSendEmailErrorDialogMessage", ex.ToString()));
                return false;
            }
            return true;
                
        }

        /// <summary>
        /// Finds the cached report group coded "064", the code Initialize sets as the report group,
        /// then its report type "064002" and the first cached report of that type. That report's
        /// description and content go into a report-division entry for the current division, marked
        /// master and visible, which is saved. The group, type and report must all be cached, since
        /// each lookup result is dereferenced.
        /// </summary>
        private LorraniaReport GetEmailReport(PurchaseRFQ purchaseRFQ)
        {
            LorraniaReport report = null;

            ReportGroup reportGroup = CachedData.ReportGroupList.FirstOrDefault(rg => rg.Code == "064");
            ReportType reportType =
                CachedData.ReportTypeList.FirstOrDefault(
                    rt => rt.ReportGroupFK == reportGroup.Id && rt.Code == "064002");
            var reportDivision = new ReportDivision();
            {
                reportDivision.Division = CachedData.DivisionList.FirstOrDefault(division1 => division1.Id == UserContext.CurrentDivision.Id);
                reportDivision.Report = CachedData.ReportList.FirstOrDefault(r => r.ReportTypeFK == reportType.Id);
                reportDivision.Description = reportDivision.Report.Description;
                reportDivision.ReportContent = reportDivision.Report.ReportContent;
                reportDivision.Master = true;
                reportDivision.Visible = true;
            }

            _reportDivisionManager.Save(reportDivision);


            if (reportDivision != null)
            {
                report = new LorraniaReport();
                // The report is loaded from the stored binary content and given a one-item
                // collection holding the RFQ as its data source.
                Client.Report.Report.LoadReportFromBinary(report, reportDivision.ReportContent);

                var data = new ObservableCollection<PurchaseRFQ>();
                data.Add(purchaseRFQ);
                report.DataSource = data;
            }

            return report;
        }

        /// <summary>
        /// Validates the send email.
        /// </summary>
        /// <returns></returns>
        private bool ValidateSendEmail()
        {
            // Checks the division's mail settings in order and stops at the first problem with a
            // warning: first that division and parameters are present, then the server, port, SSL
            // flag, authentication flag, user name, password and sender address. Text settings are
            // compared with the empty string, and the three nullable settings are checked for
            // null.
            if (UserContext.CurrentDivision == null || UserContext.CurrentDivision.DivisionParameter == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoDivisionDialogMessage"));
                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpServer == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoServerDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpPort == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPortDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpEnableSSL == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoEnabledSSlDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpRequireAuthentication == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(
                    LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoRequireAuthenticationDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpUserName == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoUserNameDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpPassword == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPasswordDialogMessage"));

                return false;
            }

            if (UserContext.CurrentDivision.DivisionParameter.SmtpFromEmail == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoEmailDialogMessage"));

                return false;
            }

            return true;
        }

        #endregion

        #region Search Data Navigation

        /// <summary>
        /// Opens the first record the manager returns, or reports that none was found.
        /// </summary>
        protected override void GetFirst()
        {
            PurchaseRFQ purchaseRFQ = _purchaseRFQManager.FindFirst();

            if (purchaseRFQ != null)
            {
                OpenExist(purchaseRFQ);
            }
            else
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPurchaseRFQFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Steps back by exactly one Id. At Id 1 the computed Id is 0, and the warning shows
        /// without a query. A gap also stops navigation: from Id 7 with no record 6, the warning
        /// shows.
        /// </summary>
        protected override void GetPrevious()
        {
            if (PurchaseRFQ == null)
            {
                return;
            }

            int previousId = PurchaseRFQ.Id - 1;

            if (previousId == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPurchaseRFQFoundDialogMessage"));

                return;
            }

            PurchaseRFQ purchaseRFQ = _purchaseRFQManager.FindById(previousId);

            if (purchaseRFQ != null)
            {
                OpenExist(purchaseRFQ);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPurchaseRFQFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Steps forward by one Id with no upper-limit check; past the last record or at a gap,
        /// nothing comes back and the warning shows.
        /// </summary>
        protected override void GetNext()
        {
            if (PurchaseRFQ == null)
            {
                return;
            }

            int nextId = PurchaseRFQ.Id + 1;

            PurchaseRFQ purchaseRFQ = _purchaseRFQManager.FindById(nextId);

            if (purchaseRFQ != null)
            {
                OpenExist(purchaseRFQ);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPurchaseRFQFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Opens the last record the manager returns, or warns that none was found.
        /// </summary>
        protected override void GetLast()
        {
            PurchaseRFQ purchaseRFQ = _purchaseRFQManager.FindLast();

            if (purchaseRFQ != null)
            {
                OpenExist(purchaseRFQ);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseRFQMain", "NoPurchaseRFQFoundDialogMessage"));
            }
        }

        #endregion
        private void EditMainSupplierButton_Click(object sender, RoutedEventArgs e)
        {
          
        }

        /// <summary>
        /// Deletes the selected line from storage first and removes it from the record only if that
        /// succeeds, so a failed delete leaves the grid unchanged. The tracked line is cleared
        /// afterwards; with no line selected or the prompt declined, nothing happens.
        /// </summary>
        private void PurchaseOrderLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (_purchaseRFQLine == null || !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteLineConfirmationDialogMessage")))
            {
                return;
            }

            try
            {
                _purchaseRFQLineManager.Delete(_purchaseRFQLine);
            }
            catch (Exception exc)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));
                return;
            }

            PurchaseRFQ.DeletePurchaseRFQLine(_purchaseRFQLine);
            _purchaseRFQLine = null;
        }

        private void PurchaseOrderLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Tracks the selected line for the edit and delete handlers; skipped while
            // IsProcessing is set.
            _purchaseRFQLine = purchaseRFQLinesDataGrid.SelectedItem as PurchaseRFQLine;
        }

        private void SearchMainSupplierButton_Click(object sender, RoutedEventArgs e)
        {
   
        }

        private void SubmitRequestForQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Stamps today's date as the submitted date and runs the base save.
            PurchaseRFQ.SubmittedDate = DateTime.Today;
            Save();
        }

        private void PurchaseOrderLinesDataGrid_Edit(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_purchaseRFQLine == null)
            {
                return;
            }

            // Opens the line dialog on the selected line. If the dialog closes with the Windows
            // Forms DialogResult.OK and returns a line, that line replaces the old one in the
            // record and becomes the tracked line for later actions.
            PurchaseRFQRequestNewWindow dialog = new PurchaseRFQRequestNewWindow(_purchaseRFQLine);
            UIManager.UIManager.ShowDialog(LorraniaGUILanguage.GetGUIText("PurchaseRFQRequestNewWindow", "Title"), dialog, 435, 395);
            PurchaseRFQLine editedLine = dialog.ReturnData as PurchaseRFQLine;
            if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK && editedLine != null)
            {
                PurchaseRFQ.ReplacePurchaseRFQLine(_purchaseRFQLine, editedLine);
                _purchaseRFQLine = editedLine;
            }
		}
    }
}
