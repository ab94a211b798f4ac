/*
 * Runs a WPF maintenance screen that searches purchase order requests by division, status, user,
 * item and date range, and lets the user add, edit, approve, decline, delete, print and turn
 * requests into purchase orders. The class overrides hooks of its base screen. Initialize resolves
 * the service managers and codes, and the other overrides fill the filter boxes, build the grid
 * and set the buttons. SetCriteria turns the filter controls and the chosen item into the shared
 * _criteria, which every search and the button rules read. The grid's selection is kept in
 * _purchaseOrderRequest for deletes and the activity log tab. After each change the request is
 * reloaded by id, swapped into the grid's collection in place, and logged through LogActivity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Report.Design;
using Lorrania.PurchaseOrders.Util;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Client.Log;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderRequestMain.xaml
    /// </summary>
    public partial class PurchaseOrderRequestMain
    {
        private const Int32 _maximunDepthLevel = 5;
        /// <summary>
        /// Service managers fetched from ManagerFactory in Initialize; they stay null until that
        /// call, which is why the search, delete and purchase order paths check the request manager
        /// for null and SaveActivityLogData checks the log manager.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IPurchaseOrderRequestManager _purchaseOrderRequestManager;
        private IUserManager _userManager;
        private IItemManager _itemManager;
        private IPurchaseOrderManager _purchaseOrderManager;
        /// <summary>
        /// Item picked through the advanced search dialog and used as the item filter by
        /// SetCriteria; the text box shows only its part number, so typing in the box changes
        /// nothing here, while emptying the box or resetting the filters clears it.
        /// </summary>
        private Item _item;
        /// <summary>
        /// Row currently selected in the main grid, kept in step by the selection-changed handler;
        /// the activity log tab, Delete and the log entries written after adds and status changes
        /// all read it.
        /// </summary>
        private PurchaseOrderRequest _purchaseOrderRequest;
        /// <summary>
        /// Filled in LoadSecurityPermissions; SetMainButtonsStatus reads its approval permission to
        /// enable the approve and decline buttons, while add, edit and delete follow
        /// MaintenancePermission instead.
        /// </summary>
        private PurchaseOrderRequestPermissions _purchaseOrderRequestPermissions;
        /// <summary>
        /// Search filter rebuilt by every SetCriteria call; SetMainButtonsStatus reads its status
        /// to decide whether the edit button may be enabled.
        /// </summary>
        private PurchaseOrderRequestSearchCriteria _criteria;
        /// <summary>
        /// Status of the chosen request captured before the approve/decline dialog opens, so it can
        /// be compared with the reloaded status once the dialog closes.
        /// </summary>
        private PurchaseOrderRequestStatus _originalStatus;

        #region Search Parameters

        /// <summary>
        /// Options last used in the item search dialog; SearchItem passes them in and stores the
        /// returned choices only when an item was picked, so the dialog reopens as the user left
        /// it. Until then they hold their default false and zero values.
        /// </summary>
        private Boolean _itemIncludeArchive;
        private Boolean _itemIncludeAllDivisions;

        private Int32 _itemSearchAt;
        private Int32 _itemSearchBy;
        private Int32 _itemSearchType;

        #endregion Search Parameters
        
        /// <summary>
        /// Constructor
        /// </summary>
        public PurchaseOrderRequestMain()
        {
            // Builds the XAML-defined controls; every named control used below exists only after
            // this call.
            InitializeComponent();
        }

        #region Public Methods

        /// <summary>
        /// Initializes the loaded control
        /// </summary>
        public override void Initialize()
        {
            // Managers are fetched here rather than in the constructor, so Initialize has to run
            // before any search, edit, delete or log action reaches them.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _purchaseOrderRequestManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderRequestManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();

            // Module, permission and report group codes for the base screen;
            // LoadSecurityPermissions asks for the approval permission under the same module code,
            // and CreateReport recognises one report type from this group.
            MaintenanceModuleCode = "602";
            MaintenanceModulePermissionCode = "602001";
            ReportGroupCode = "056";

            // Registers the request grid as the main list control the base screen works with.
            MainListControl = purchaseOrderRequestDataGrid;

            // The base initialization is told whether EditData was supplied.
            Initialize(EditData != null);
        }

        /// <summary>
        /// Load the Permissions according to the current user and module
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // A new permissions object on each call, so no approval permission from an earlier
            // load carries over; only ApprovePORequest is set on it.
            _purchaseOrderRequestPermissions = new PurchaseOrderRequestPermissions();
            // The approval permission is looked up for the current user and division with its own
            // permission code, separately from MaintenancePermission, which governs add, edit and
            // delete.
            _purchaseOrderRequestPermissions.ApprovePORequest = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision,
                        "602", "602002");
            // Base permission loading runs after the approval permission is in place.
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Load Control Datagrid Data
        /// </summary>
        protected override void LoadControlsData()
        {
            // Fills the three filter boxes whose contents come from a fixed dictionary or the
            // cache; the two user boxes are filled later from the division selection handler,
            // because their contents depend on the chosen division.
            LoadDateOptionsComboBox();
            LoadDivisionComboBoxData();
            LoadPurchaseOrderRequestStatusComboBox();
        }

        /// <summary>
        /// Load the date options
        /// </summary>
        private void LoadDateOptionsComboBox()
        {
            // The pair's Value is shown and its Key becomes SelectedValue; SetCriteria casts
            // SelectedValue to PurchaseOrderRequestDateOptionsEnum and SetupControls selects by an
            // enum value, so the keys have to match that enum.
            dateOptionsComboBox.ComboBox.ItemsSource = PurchaseOrderDictionary.PurchaseOrderRequestDateOptions;
            dateOptionsComboBox.DisplayMemberPath = "Value";
            dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Loads the Division List
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            // IsProcessing is held true while the list is bound; the activity log cell handler is
            // the reader shown here, and it ignores changes while the flag is set.
            IsProcessing = true;

            Client.Util.GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList,
                                                        new System.Windows.Controls.ComboBox[] { divisionComboBox.ComboBox });

            // Sorting is applied to the combo box's Items view, so the cached division list itself
            // keeps its own order.
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name",
                                                System.ComponentModel.ListSortDirection.Ascending));

            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the Purchase Order Request Status List
        /// </summary>
        private void LoadPurchaseOrderRequestStatusComboBox()
        {
            IsProcessing = true;

            // Same pattern as the division box: bind the cached statuses, sort the view by
            // Description and show Description.
            Client.Util.GenericUtil<PurchaseOrderRequestStatus>.LoadComboBoxCachedData(CachedData.PurchaseOrderRequestStatusList,
                                                        new System.Windows.Controls.ComboBox[] { purchaseOrderRequestStatusComboBox.ComboBox });

            purchaseOrderRequestStatusComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description",
                                                System.ComponentModel.ListSortDirection.Ascending));

            purchaseOrderRequestStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the Approved By and Requested By Lists
        /// </summary>
        /// <param name="divisionId"></param>
        private void LoadUsersComboBoxData(Int32? divisionId)
        {
            // Two separate collections are built so the approver and requester boxes never share
            // one list instance; both always receive the same users.
            ObservableCollection<User> usersList1 = new ObservableCollection<User>();
            ObservableCollection<User> usersList2 = new ObservableCollection<User>();

            // Three sources: no division gives every cached user, the user's own division gives
            // the cached current-division list, and any other division calls the service. For
            // example, choosing the current division never reaches FindByDivisionId, while
            // choosing another division calls it on every selection change.
            if (divisionId == null)
            {
                List<User> list = CachedData.UserList.ToList();

                usersList1 = new ObservableCollection<User>(list);
                usersList2 = new ObservableCollection<User>(list);

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList1,
                                                                    new System.Windows.Controls.ComboBox[] { approvedByComboBox.ComboBox });

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList2,
                                                                    new System.Windows.Controls.ComboBox[] { requestedByComboBox.ComboBox });
            }
            else if (divisionId.Value == UserContext.CurrentDivision.Id)
            {
                List<User> list = CachedData.UserFromCurrentDivisionList.ToList();

                usersList1 = new ObservableCollection<User>(list);
                usersList2 = new ObservableCollection<User>(list);

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList1,
                                                                    new System.Windows.Controls.ComboBox[] { approvedByComboBox.ComboBox });

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList2,
                                                                    new System.Windows.Controls.ComboBox[] { requestedByComboBox.ComboBox });
            }
            else
            {
                //Get the user list depending upon the division
                var userList = _userManager.FindByDivisionId(divisionId.Value);

                // When the service returns null, the two empty collections created above are
                // bound, leaving both user boxes without entries.
                if (userList != null)
                {
                    usersList1 = new ObservableCollection<User>(userList);
                    usersList2 = new ObservableCollection<User>(userList);
                }

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList1,
                                                                    new System.Windows.Controls.ComboBox[] { approvedByComboBox.ComboBox });

                Client.Util.GenericUtil<User>.LoadComboBoxCachedData(usersList2,
                                                                    new System.Windows.Controls.ComboBox[] { requestedByComboBox.ComboBox });
            }

            // Sorting and display member are applied after binding, whichever of the three sources
            // was used.
            approvedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName",
                                    System.ComponentModel.ListSortDirection.Ascending));
            approvedByComboBox.DisplayMemberPath = "FullName";

            requestedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName",
                                    System.ComponentModel.ListSortDirection.Ascending));
            requestedByComboBox.DisplayMemberPath = "FullName";
        }

        /// <summary>
        /// Load the Purchase Order Request Main List Data
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // The grid is emptied first, so when there is no manager or the search returns null
            // the grid ends up empty rather than showing rows from an earlier search.
            IsProcessing = true;

            purchaseOrderRequestDataGrid.ItemsSource = null;

            // Criteria are rebuilt from the current controls before each search, so the grid
            // always matches what the filters show.
            SetCriteria();

            if (_purchaseOrderRequestManager != null)
            {
                var list = _purchaseOrderRequestManager.FindByCriteria(_criteria);

                if (list != null)
                {
                    // Kept as an ObservableCollection because add, edit, approve/decline, delete
                    // and the report all cast ItemsSource back to this type and change or read it
                    // in place.
                    purchaseOrderRequestDataGrid.ItemsSource = new ObservableCollection<PurchaseOrderRequest>(list);
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }
        
        /// <summary>
        /// Sets up what the main list control will look like
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Columns are cleared and rebuilt from scratch, so calling this again does not
            // duplicate them; count is the insert position, so columns appear in the order they
            // are created here.
            purchaseOrderRequestDataGrid.Columns.Clear();

            Int32 count = 0;

            Lorrania.Controls.LorraniaDataGridTextColumn column1 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("Item.PartNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column1);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column2 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("PurchaseOrderRequestStatus.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column2);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column3 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorPartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("Item.VendorPartNumber"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column3);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column4 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("Item.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column4);
            count++;

            Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn column5 = new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("Item.Price1"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column5);
            count++;

            // The requested and authorized quantity columns bind QuantityRequested and
            // QuantityApproved; the header text, not the property name, gives the second one its
            // label.
            Lorrania.Controls.LorraniaDataGridQuantityColumn column6 = new Lorrania.Controls.LorraniaDataGridQuantityColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequested")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("QuantityRequested"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column6);
            count++;

            Lorrania.Controls.LorraniaDataGridQuantityColumn column7 = new Lorrania.Controls.LorraniaDataGridQuantityColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("QuantityApproved"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column7);
            count++;

            // The requester is bound through User1 and, further down, the approver through User;
            // only the header keys show which is which.
            Lorrania.Controls.LorraniaDataGridTextColumn column8 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestMain", "RequestedByLabel")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("User1.FullName"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column8);
            count++;

            Lorrania.Controls.LorraniaDataGridDateColumn column9 = new Lorrania.Controls.LorraniaDataGridDateColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequestDate")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("RequestDate"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column9);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column10 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueByDate")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("DueByDate"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column10);
            count++;


            Lorrania.Controls.LorraniaDataGridTextColumn column11 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("User.FullName"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column11);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column12 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("DateApproved"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column12);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column13 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestMain", "ReasonNeed")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("ReasonNeed"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column13);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column14 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("Comment"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            purchaseOrderRequestDataGrid.Columns.Insert(count, column14);

            count++;

            // Saved user layout preferences are applied after every column exists, so they act on
            // the full set.
            purchaseOrderRequestDataGrid.LoadUserPreferences();

            base.SetupMainListControl();
        }

        #endregion Public Methods
        #region UI Methods

        /// <summary>
        /// Sets the criteria to be used in the search
        /// </summary>
        private void SetCriteria()
        {
            // A new criteria object on each call, so nothing from an earlier search carries over;
            // an empty combo box selection becomes null through the 'as' casts.
            _criteria = new PurchaseOrderRequestSearchCriteria();

            _criteria.ApprovedBy = approvedByComboBox.ComboBox.SelectedItem as User;
            _criteria.DateRangeFrom = dateRangePicker.StartDate;
            _criteria.DateRangeTo = dateRangePicker.EndDate;
            _criteria.Division = divisionComboBox.ComboBox.SelectedItem as Division;
            _criteria.Item = _item;
            // The cast needs a date option to be selected; SetupControls preselects DueByDate so
            // the first search has one.
            _criteria.PurchaseOrderRequestDateOptionsEnum = (PurchaseOrderRequestDateOptionsEnum)dateOptionsComboBox.ComboBox.SelectedValue;
            _criteria.PurchaseOrderRequestStatus = purchaseOrderRequestStatusComboBox.ComboBox.SelectedItem as PurchaseOrderRequestStatus;
            _criteria.RequestedBy = requestedByComboBox.ComboBox.SelectedItem as User;
            // UsersDivision is true only when the chosen division is the user's own; Division is
            // dereferenced here, so this requires a selected division.
            _criteria.UsersDivision = _criteria.Division.Id == UserContext.CurrentDivision.Id;
        }

        /// <summary>
        /// Set the window controls
        /// </summary>
        protected override void SetupControls()
        {
            // Restores the default filters: the cached status with code '001', the user's division
            // and the due-by date option, with a range from today to one month ahead. AddMonths
            // keeps the day of month where it can and falls back to the last day of a shorter
            // month.
            purchaseOrderRequestStatusComboBox.ComboBox.SelectedItem = CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == "001").FirstOrDefault();
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            dateOptionsComboBox.ComboBox.SelectedValue = PurchaseOrderRequestDateOptionsEnum.DueByDate;
            dateRangePicker.StartDate = DateTime.Today;
            dateRangePicker.EndDate = DateTime.Today.AddMonths(1);
            // Clearing both user selections, the item text and _item means the default search is
            // not narrowed by user or item.
            approvedByComboBox.ComboBox.SelectedValue = null;
            requestedByComboBox.ComboBox.SelectedValue = null;
            itemTextBox.Text = String.Empty;
            _item = null;

            // Runs a search with these defaults at once, so a reset also refreshes the grid.
            LoadMainListControlData();
        }

        /// <summary>
        /// Sets the Main Buttons Status (Add, Edit, Delete, Close)
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Buttons that act on a row are enabled only when the grid has rows; with none, all
            // four are disabled whatever the permissions.
            if (purchaseOrderRequestDataGrid.Items.Count > 0)
            {
                approveButton.IsEnabled = _purchaseOrderRequestPermissions.ApprovePORequest.AccessPrivilege.Value;
                declineButton.IsEnabled = _purchaseOrderRequestPermissions.ApprovePORequest.AccessPrivilege.Value;
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.Value;

                // After a search, editing is blocked for the whole list when the filtered status
                // code is '002' or '003', the codes the approve and decline buttons assign; the
                // check reads the criteria, not a row. Before any search only the modify
                // permission decides.
                if (_criteria != null)
                {
                    if (_criteria.PurchaseOrderRequestStatus.Code == "003" || _criteria.PurchaseOrderRequestStatus.Code == "002")
                        editButton.IsEnabled = false;
                    else
                        editButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
                }
                else
                    editButton.IsEnabled = MaintenancePermission.ModifyPrivilege.Value;
            }
            else
            {
                approveButton.IsEnabled = false;
                declineButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                editButton.IsEnabled = false;
            }

            // Add and search depend only on permissions; print depends only on the grid having
            // rows.
            addButton.IsEnabled = MaintenancePermission.AddPrivilege.Value;
            searchButton.IsEnabled = MaintenancePermission.AccessPrivilege.Value;
            printButton.IsEnabled = purchaseOrderRequestDataGrid.Items.Count > 0;
        }

        /// <summary>
        /// Create Designer's Report
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            #region Report Group 056

            // A report is returned only for report type code '056001'; a null division, a null
            // report or any other type code yields null.
            if (reportDivision != null)
            {
                if (reportDivision.Report != null)
                {
                    switch (reportDivision.Report.ReportType.Code)
                    {
                        //Purchase Order Request
                        case "056001":
                            return new PurchaseOrderRequestReport();
                        default:
                            break;
                    }
                }
            }

            return null;

            #endregion Report Group 056
        }

        /// <summary>
        /// Load report data
        /// </summary>
        protected override Object LoadReportData(ReportDivision reportDivision)
        {
            // The report uses exactly the rows now bound to the grid, copied to a list, so it
            // reflects the last search plus any adds, edits and deletes made in place since.
            ObservableCollection<PurchaseOrderRequest> source = purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

            return source.ToList();
        }
        #endregion UI Methods
        #region Activity Log

        /// <summary>
        /// ActivityLog Tab Item Got Focus Event
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // The log is reloaded every time the tab gains focus, so it follows whichever request
            // is selected at that moment.
            LoadActivityLogsDataGrid();
        }

        /// <summary>
        /// Search the activity log datagrid 
        /// </summary>
        private void SearchActivityLog()
        {
            // With no start date, the past month is filled in as the range. Otherwise, if the end
            // is before the start, the two are swapped: a start on the 20th and an end on the 5th
            // become a start on the 5th and an end on the 20th.
            if (activityDateRangePicker.StartDate == null)
            {
                SetSearchActivityDefaultDateRange();
            }
            else
            {
                if (activityDateRangePicker.EndDate != null)
                {
                    DateTime leftDate = (DateTime)activityDateRangePicker.StartDate;
                    DateTime rightDate = (DateTime)activityDateRangePicker.EndDate;

                    if (rightDate < leftDate)
                    {
                        activityDateRangePicker.StartDate = rightDate;
                        activityDateRangePicker.EndDate = leftDate;
                    }
                }
            }

            LoadActivityLogsDataGrid();
        }

        /// <summary>
        /// Set the search activity default date range
        /// </summary>
        private void SetSearchActivityDefaultDateRange()
        {
            // The range runs from one month before today up to today, both at midnight.
            activityDateRangePicker.StartDate = (DateTime.Today.Date).AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        /// <summary>
        /// Load the Activity Logs data grid
        /// </summary>
        private void LoadActivityLogsDataGrid()
        {
            // Cleared first so no log of a previously selected request remains; with no selected
            // request the columns are still built and the grid stays empty.
            activityLogsDataGrid.ItemsSource = null;

            if (_purchaseOrderRequest == null)
            {
                SetupActivityLogsDataGrid();
                return;
            }

            List<ActivityLog> list = null;

            // Without a start date every log of the request is loaded; otherwise the range query
            // is used with both picker dates.
            if (activityDateRangePicker.StartDate == null)
            {
                list = _activityLogManager.FindByPurchaseOrderRequestId(_purchaseOrderRequest.Id);
            }
            else
            {
                list = _activityLogManager.FindByDatesAndPurchaseOrderRequestId(_purchaseOrderRequest.Id, (DateTime)activityDateRangePicker.StartDate,
                                                                                    (DateTime)activityDateRangePicker.EndDate);
            }

            if (list != null)
            {
                activityLogsDataGrid.ItemsSource = new ObservableCollection<ActivityLog>(list);
            }

            // Columns are rebuilt after the data is bound, whichever branch ran.
            SetupActivityLogsDataGrid();
        }

        /// <summary>
        /// Sets up the activity logs data grid
        /// </summary>
        private void SetupActivityLogsDataGrid()
        {
            // Columns are cleared and rebuilt each load, with count as the insert position, as in
            // SetupMainListControl.
            activityLogsDataGrid.Columns.Clear();

            Int32 count = 0;

            Lorrania.Controls.LorraniaDataGridTextColumn column1 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("User.FirstName"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column1);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column2 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("User.LastName"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column2);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column3 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("DateStamp"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column3);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column4 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("ActivityLogType.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column4);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column5 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("NewVal"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column5);
            count++;

            Lorrania.Controls.LorraniaDataGridTextColumn column6 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue")),
                ColumnMode = Lorrania.Controls.ColumnMode.Standard,
                Binding = new System.Windows.Data.Binding("OldVal"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column6);
            count++;

            // The comment column alone uses AutoFill mode, unlike every other column in this grid.
            Lorrania.Controls.LorraniaDataGridTextColumn column7 = new Lorrania.Controls.LorraniaDataGridTextColumn
            {
                Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                ColumnMode = Lorrania.Controls.ColumnMode.AutoFill,
                Binding = new System.Windows.Data.Binding("Comment"),
                Width = System.Windows.Controls.DataGridLength.Auto
            };

            activityLogsDataGrid.Columns.Insert(count, column7);
            count++;

            // Saved layout preferences are applied once all columns exist.
            activityLogsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Search Activity Button clicked event
        /// </summary>
        private void SearchActivityButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        /// <summary>
        /// Activity Logs Data Grid Cell Value Changed Event
        /// </summary>
        private void ActivityLogsDataGrid_CellValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Returns at once while IsProcessing is true, which SaveActivityLogData sets during
            // its save, so a change raised in that time does not start a second save.
            if (IsProcessing) return;

            ActivityLog activityLog = activityLogsDataGrid.SelectedItem as ActivityLog;

            // The saved record is reloaded into the local variable through ref, and then the log
            // search reruns, which rebinds the grid with fresh rows.
            SaveActivityLogData(ref activityLog);

            SearchActivityLog();
        }

        /// <summary>
        /// Save the changed activity log data
        /// </summary>
        private Boolean SaveActivityLogData(ref ActivityLog activityLog)
        {
            // With no log or no manager nothing is saved and success is reported. On an exception
            // the error is shown, IsProcessing is cleared and false is returned; on success the
            // argument is replaced by the stored record.
            if (activityLog != null && _activityLogManager != null)
            {
                IsProcessing = true;

                try
                {

                    _activityLogManager.Save(activityLog);

                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion Activity Log

        #region Events

        /// <summary>
        /// Purchase Order Request Grid selection changed event
        /// </summary>
        private void PurchaseOrderRequestDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Keeps _purchaseOrderRequest in step with the grid. Edit is disabled for rows whose
            // status code is '002' or '003' and enabled for any other row or when nothing is
            // selected; this per-row rule does not read MaintenancePermission, which
            // SetMainButtonsStatus applies.
            _purchaseOrderRequest = purchaseOrderRequestDataGrid.SelectedItem as PurchaseOrderRequest;

            if (_purchaseOrderRequest != null)
            {
                if (_purchaseOrderRequest.PurchaseOrderRequestStatus.Code == "003" || _purchaseOrderRequest.PurchaseOrderRequestStatus.Code == "002")
                    editButton.IsEnabled = false;
                else
                    editButton.IsEnabled = true;
            }
            else editButton.IsEnabled = true;
        }

        /// <summary>
        /// Purchase Order Request Grid Double Mouse Click Event
        /// </summary>
        private void PurchaseOrderRequestDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click opens the editor only with modify permission; it does not read the
            // row's status the way the edit button rule does.
            if (MaintenancePermission.ModifyPrivilege.Value)
            {
                EditPurchaseOrderRequrest();
            }
        }

        /// <summary>
        /// Item Search Button Clicked Event
        /// </summary>
        private void SearchItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Item Text box Key Down Event
        /// </summary>
        private void SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Either key opens the item search dialog with the text typed so far as its filter.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                SearchItem();
            }
            else if (e.Key == System.Windows.Input.Key.Enter)
            {
                SearchItem();
            }
        }

        /// <summary>
        /// Search the Item
        /// </summary>
        private void SearchItem()
        {
            // The saved options are copied into locals and passed by ref, so the dialog can change
            // them without touching the fields; if no item comes back, _item, the text box and the
            // saved options all stay as they were.
            Int32 searchBy = _itemSearchBy;
            Int32 searchAt = _itemSearchAt;
            Int32 searchType = _itemSearchType;
            String filter = itemTextBox.Text;
            Boolean includeArchive = _itemIncludeArchive;
            Boolean includeAllDivisions = _itemIncludeAllDivisions;

            Item item = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref filter, ref includeArchive, ref item, ref includeAllDivisions, false);

            if (item != null)
            {
                // The box shows the part number, and the item is reloaded by id, so _item holds
                // the manager's record rather than the dialog's result.
                itemTextBox.Text = item.PartNumber;

                item = _itemManager.FindById(item.Id);

                _item = item;

                _itemSearchType = searchType;
                _itemSearchBy = searchBy;
                _itemSearchAt = searchAt;
                _itemIncludeArchive = includeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;
            }
        }

        /// <summary>
        /// Division Combo Box Selection Changed Event
        /// </summary>
        private void DivisionComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A cleared division loads all cached users into the approver and requester boxes;
            // otherwise the user lists follow the chosen division.
            Division division = divisionComboBox.ComboBox.SelectedItem as Division;

            if (division != null)
            {
                LoadUsersComboBoxData(division.Id);
            }
            else
            {
                LoadUsersComboBoxData(null);
            }
        }

        /// <summary>
        /// Search Button Button Clicked Event
        /// </summary>
        private void SearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Buttons are recomputed after the search because both the row count and the criteria
            // status feed SetMainButtonsStatus.
            LoadMainListControlData();

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Reset Searched Button clicked event
        /// </summary>
        private void ResetSearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reset restores the default filters, and SetupControls runs a search with them.
            SetupControls();
        }

        /// <summary>
        /// Add Button Clicked Event
        /// </summary>
        private void AddButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddPurchaseOrderRequrest();
        }

        /// <summary>
        /// Adds a new Purchase Order Request
        /// </summary>
        private void AddPurchaseOrderRequrest()
        {
            // Passing null opens the window for a new request; a null result means nothing was
            // saved and the grid is left alone.
            PurchaseOrderRequest purchaseOrderRequest = UIManager.UIManager.ShowPurchaseOrderRequestNewWindow(null);

            if (purchaseOrderRequest != null)
            {
                // The saved request is reloaded by id. If it has no item, a warning is shown and
                // this method calls itself to reopen the window, repeating until a request with an
                // item is saved or the window is closed without saving.
                purchaseOrderRequest = _purchaseOrderRequestManager.FindById(purchaseOrderRequest.Id);

                if (purchaseOrderRequest.Item != null)
                {
                    ObservableCollection<PurchaseOrderRequest> source = purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

                    // The new request is appended to the bound list in place even when it falls
                    // outside the active filters; it stays visible until the next search.
                    source.Add(purchaseOrderRequest);

                    purchaseOrderRequestDataGrid.SelectedItem = purchaseOrderRequest;

                    SetMainButtonsStatus();

                    // Logs the new request with code '088' and its status description as the new
                    // value, the same code used for status changes; the request id comes from
                    // _purchaseOrderRequest, the field that holds the grid's selected row.
                    ActivityLog log = LogActivity.CreatedBasicLog("088", purchaseOrderRequest.PurchaseOrderRequestStatus.Description, String.Empty, String.Empty);
                    log.PurchaseOrderRequestFK = _purchaseOrderRequest.Id;

                    CreateLineActivityLog(log);
                }
                else
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "PartDoesNotExistValidationDialogMessage"));
                    AddPurchaseOrderRequrest();
                }

            }
        }

        /// <summary>
        /// Edit button Clicked Event
        /// </summary>
        private void EditButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EditPurchaseOrderRequrest();
        }

        /// <summary>
        /// Edit the Selected Purchase Order Request
        /// </summary>
        private void EditPurchaseOrderRequrest()
        {
            // Returns without action when no row is selected.
            if (purchaseOrderRequestDataGrid.SelectedIndex == -1)
            {
                return;
            }

            ObservableCollection<PurchaseOrderRequest> source = purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

            Int32 currentIndex = purchaseOrderRequestDataGrid.SelectedIndex;

            // The row is taken by index from the bound list, and the same index is used later to
            // put the reloaded record back in place, keeping the grid order.
            PurchaseOrderRequest selected = source[currentIndex];

            // The window returns null when nothing was saved, leaving the row unchanged.
            selected = UIManager.UIManager.ShowPurchaseOrderRequestNewWindow(selected);

            if (selected != null)
            {
                selected = _purchaseOrderRequestManager.FindById(selected.Id);

                source.RemoveAt(currentIndex);
                source.Insert(currentIndex, selected);

                purchaseOrderRequestDataGrid.SelectedItem = selected;
            }
        }

        /// <summary>
        /// Approve button Clicked Event
        /// </summary>
        private void ApproveButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Finds the cached status with code '002' and hands it to the shared approve/decline
            // path; if the cache has no such status, null is passed.
            PurchaseOrderRequestStatus status = Services.Cache.CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == "002").FirstOrDefault();

            DeclineApprovePurchaseOrderRequest(status);
        }

        /// <summary>
        /// Decline button Clicked Event
        /// </summary>
        private void DeclineButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same as approve, but with the cached status whose code is '003'.
            PurchaseOrderRequestStatus status = Services.Cache.CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == "003").FirstOrDefault();

            DeclineApprovePurchaseOrderRequest(status);
        }

        /// <summary>
        /// Decline/Approve the Selected Purchase Order Request
        /// </summary>
        private void DeclineApprovePurchaseOrderRequest(PurchaseOrderRequestStatus status)
        {
            if (purchaseOrderRequestDataGrid.SelectedIndex == -1)
            {
                return;
            }

            ObservableCollection<PurchaseOrderRequest> source = purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

            Int32 currentIndex = purchaseOrderRequestDataGrid.SelectedIndex;

            PurchaseOrderRequest selected = source[currentIndex];
            // The status is saved before the dialog because 'selected' is later replaced by the
            // reloaded record.
            _originalStatus = selected.PurchaseOrderRequestStatus;

            selected = UIManager.UIManager.ShowPurchaseOrderRequestAcceptDenyWindow(selected, status);

            if (selected != null)
            {
                selected = _purchaseOrderRequestManager.FindById(selected.Id);

                source.RemoveAt(currentIndex);
                source.Insert(currentIndex, selected);

                purchaseOrderRequestDataGrid.SelectedItem = selected;

                // A log entry is written only when the status code changed. For example, a request
                // moving from '001' to '002' logs the new and old descriptions and the request's
                // comment, while approving a request already at '002' logs nothing.
                if (_originalStatus.Code != selected.PurchaseOrderRequestStatus.Code)
                {
                    ActivityLog log = LogActivity.CreatedBasicLog("088", selected.PurchaseOrderRequestStatus.Description, _originalStatus.Description, selected.Comment);
                    log.PurchaseOrderRequestFK = _purchaseOrderRequest.Id;

                    CreateLineActivityLog(log);
                }

            }
        }

        /// <summary>
        /// Save Purchase Order Request Data
        /// </summary>
        private Boolean SavePurchaseOrderRequestData(ref PurchaseOrderRequest purchaseOrderRequest)
        {
            // Saves the request and replaces the argument with the stored record. An exception
            // shows the error, clears IsProcessing and returns false; a null argument reports
            // success without saving.
            if (purchaseOrderRequest != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseOrderRequestManager.Save(purchaseOrderRequest);

                    purchaseOrderRequest = _purchaseOrderRequestManager.FindById(purchaseOrderRequest.Id);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Delete button Clicked Event
        /// </summary>
        protected override void Delete()
        {
            // Needs a selected request and a manager; the user is then asked to confirm.
            if (_purchaseOrderRequest == null || _purchaseOrderRequestManager == null)
            {
                return;
            }

            if (ConfirmDeleteLine())
            {
                ObservableCollection<PurchaseOrderRequest> source = purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

                // The index is found by reference in the bound list before the delete, so a nearby
                // row can be selected afterwards.
                Int32 currentIndex = source.IndexOf(_purchaseOrderRequest);

                // The log is built while the request id is still at hand but saved only after the
                // delete succeeds; if the delete fails, no log is written and the row stays.
                ActivityLog log = LogActivity.CreatedBasicLog("091", String.Empty, String.Empty, String.Empty);
                log.PurchaseOrderRequestFK = _purchaseOrderRequest.Id;

                if (!DeletePurchaseOrderRequest())
                {
                    return;
                }

                source.RemoveAt(currentIndex);

                CreateLineActivityLog(log);

                // Rebinding the same collection makes the grid refresh its rows.
                purchaseOrderRequestDataGrid.ItemsSource = null;
                purchaseOrderRequestDataGrid.ItemsSource = source;

                // If the deleted row was the last one, selection moves up one: with 3 rows and
                // index 2 deleted, 2 rows remain, 2 is less than 3, so the index becomes 1.
                // Deleting the only row gives -1, meaning no selection.
                if (purchaseOrderRequestDataGrid.Items.Count < (currentIndex + 1))
                {
                    currentIndex--;
                }

                purchaseOrderRequestDataGrid.SelectedIndex = currentIndex;

                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Create the line activity log
        /// </summary>
        private void CreateLineActivityLog(ActivityLog log)
        {
            // A failure to save the log is shown but not rethrown, so the request change already
            // made stays in place.
            try
            {
                LogActivity.SaveActivityLog(log);
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }
        }

        /// <summary>
        /// Confirm Delete Line
        /// </summary>
        private Boolean ConfirmDeleteLine()
        {
            // Returns the user's answer to the standard delete confirmation prompt.
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Delete the Selected Line
        /// </summary>
        private Boolean DeletePurchaseOrderRequest()
        {
            // Deletes the field's selected request, not an argument; false is returned only when
            // the manager throws, and a null selection reports success.
            if (_purchaseOrderRequest != null)
            {
                IsProcessing = true;

                try
                {
                    _purchaseOrderRequestManager.Delete(_purchaseOrderRequest);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void ItemTextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only an empty box drops the item filter; any other edit to the text leaves _item as
            // it was chosen in the dialog.
            if (itemTextBox.Text == String.Empty)
                _item = null;
        }

        private void CreatePurchaseOrderButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the current filters but replaces the status with the cached one whose code is
            // '002', the code the approve button assigns, whatever the status box shows.
            SetCriteria();

            _criteria.PurchaseOrderRequestStatus = Services.Cache.CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == "002").FirstOrDefault();

            if (_purchaseOrderRequestManager != null)
            {
                var list = _purchaseOrderRequestManager.FindByCriteria(_criteria);

                // Only when at least one request matches does the window for creating purchase
                // orders open; with none, a warning is shown instead.
                if (list != null && list.Count() > 0)
                {
                    UIManager.UIManager.ShowCreatePOFromPORQWindow(list);
                    // The normal search then runs with criteria rebuilt from the controls, so the
                    // status forced above does not carry over into the grid.
                    LoadMainListControlData();
                }
                else
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoPurchaseOrderRequestApproval"));
                }
            }
        }

        #endregion Events
    }
}
