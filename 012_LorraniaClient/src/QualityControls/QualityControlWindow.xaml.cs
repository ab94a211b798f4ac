/*
 * Runs a WPF maintenance dialog that creates or edits a single QualityControl record, prefilling
 * it from whichever item, sales order, sales order line, purchase order receiving, receiving line
 * or work order the window was opened with. The constructors store that context in private fields
 * and call InitializeComponent; those fields then steer CreateData, SetBinding, both setup
 * methods, the job-number combo and ValidateSaveData. Initialize resolves every manager and sets
 * the module codes before base.Initialize runs. Lookup combos are filled per division, controls
 * are enabled by add or modify privilege, and SaveData writes through the quality-control manager
 * inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using CachedData = Lorrania.Services.Cache.CachedData;
using System.Collections.ObjectModel;
using Lorrania.Client.Controls;

namespace Lorrania.Client.QualityControls
{
    public partial class QualityControlWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Service managers are resolved from the ManagerFactory singleton in Initialize rather
        /// than in the constructors, so each field stays null until Initialize has run. GetData and
        /// SaveData test _qualityControlManager for null before using it; the other methods call
        /// their managers without such a check and therefore rely on Initialize having completed
        /// first.
        /// </summary>
        private IDocumentManager _documentManager;
        private IItemManager _itemManager;
        private IPictureManager _pictureManager;
        private IPurchaseOrderReceivingManager _purchaseOrderReceivingManager;
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        private IQualityControlManager _qualityControlManager;
        private IRouterManager _routerManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderManager _salesOrderManager;
        private IWorkOrderManager _workOrderManager;

        /// <summary>
        /// Opening context for the window. Each constructor for a new record sets _division plus
        /// one source object, while the edit constructor copies several links from the record
        /// itself. Later methods branch only on which of these are non-null. CreateData also
        /// overwrites _purchaseOrderReceiving with the parent of _purchaseOrderReceivingLine, so a
        /// window opened from a receiving line takes the receiving branches as well.
        /// </summary>
        private Division _division;
        private Item _item;
        private PurchaseOrderReceiving _purchaseOrderReceiving;
        private PurchaseOrderReceivingLine _purchaseOrderReceivingLine;
        private SalesOrder _salesOrder;
        private SalesOrderLine _salesOrderLine;
        /// <summary>
        /// Document access permission, read in LoadSecurityPermissions with its own module and
        /// permission codes and kept apart from MaintenancePermission. SetMainButtonsStatus enables
        /// documentButton only when its AccessPrivilege is true and the record is not new.
        /// </summary>
        private SecurityGroupModulePermission _documentPermission;
        private WorkOrder _workOrder;

        #region QualityControl

        /// <summary>
        /// Typed view of the base class WorkingData. Because of the as cast, reading it gives null
        /// whenever WorkingData holds something that is not a QualityControl, and the setter
        /// replaces WorkingData outright, which is how AssociateButton_Click swaps in a different
        /// record.
        /// </summary>
        public QualityControl QualityControl
        {
            get { return WorkingData as QualityControl; }
            set { WorkingData = value; }
        }

        #endregion QualityControl

        #region Initialize

        /// <summary>
        /// 新增
        /// </summary>
        public QualityControlWindow(Item item, Division division)
        {
            // EditData stays null for every constructor that starts a new record; only the edit
            // constructor, and only for a record that is already saved, puts the record into
            // EditData.
            EditData = null;
            _division = division;
            _item = item;

            InitializeComponent();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public QualityControlWindow(QualityControl qualityControl)
        {
            // A saved record is handed over through EditData. A record that is still new is not,
            // and only its Item is kept so that the _item branch of CreateData can prefill item
            // description, part number and revision again.
            if (!qualityControl.IsNew)
            {
                EditData = qualityControl;
            }
            else
            {
                _item = qualityControl.Item;
            }

            // A null Division leaves _division unset, and the user, party and work center loaders
            // then fall back to their unfiltered cached lists.
            if (qualityControl.Division != null)
            {
                _division = qualityControl.Division;
            }
            
            // These links are copied whether or not the record is new, so the receiving, line and
            // work-order branches follow the record's own sources. _salesOrder is not copied, so
            // the sales-order parts (job-number combo, RMA labels, authorized-quantity checks)
            // stay inactive for a window opened this way.
            _salesOrderLine = qualityControl.SalesOrderLine;
            _purchaseOrderReceiving = qualityControl.PurchaseOrderReceiving;
            _purchaseOrderReceivingLine = qualityControl.PurchaseOrderReceivingLine;
            _workOrder = qualityControl.WorkOrder;

            InitializeComponent();
        }

        public QualityControlWindow(SalesOrder salesOrder, Division division)
        {
            // Sales-order context for a new record: CreateData copies only header values, and the
            // line is chosen later in the job-number combo filled from this order's lines.
            EditData = null;
            _division = division;
            _salesOrder = salesOrder;

            InitializeComponent();
        }

        public QualityControlWindow(SalesOrderLine salesOrderLine, Division division)
        {
            // Sales-order-line context: CreateData reloads the line by Id and copies customer,
            // item, job number, part number, revision, RMA number, price and sales order reference
            // from it.
            EditData = null;
            _division = division;
            _salesOrderLine = salesOrderLine;

            InitializeComponent();
        }

        public QualityControlWindow(PurchaseOrderReceivingLine purchaseOrderReceivingLine, Division division)
        {
            // Only the line is stored here; CreateData loads its parent receiving through
            // PurchaseOrderReceivingFK and assigns it to _purchaseOrderReceiving, after which the
            // vendor label, the Party3 binding and the search-button rule apply.
            EditData = null;
            _division = division;
            _purchaseOrderReceivingLine = purchaseOrderReceivingLine;

            InitializeComponent();
        }

        public QualityControlWindow(WorkOrder workOrder, Division division)
        {
            // Work-order context: CreateData reloads the work order and copies customer, item,
            // part number, revision and, when RouterFK is set, the router.
            EditData = null;
            _division = division;
            _workOrder = workOrder;

            InitializeComponent();
        }

        public QualityControlWindow(PurchaseOrderReceiving PurchaseOrderReceiving, Division division)
        {
            // Receiving context without a specific line; the setup methods then show the
            // job-number combo filled with this receiving's lines so the user picks one.
            EditData = null;
            _division = division;
            _purchaseOrderReceiving = PurchaseOrderReceiving;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // Each manager is fetched from the same factory instance; doing this here rather than
            // in the constructors means any method that runs before Initialize would meet null
            // manager fields.
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _purchaseOrderReceivingManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
            _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            // The module, permission and report group codes are assigned before base.Initialize so
            // they are already in place while the base initialization runs.
            MaintenanceModuleCode = "037";
            MaintenanceModulePermissionCode = "037001";

            ReportGroupCode = "069";

            base.Initialize();
        }

        #endregion Initialize

        #region SecurityPermission

        /// <summary>
        /// Looks up document access before the base permissions load; the lookup uses
        /// UserContext.CurrentDivision, not _division, so a record from another division is still
        /// judged by the user's current division.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // Document access is read for the current user and current division with its own
            // module codes, separate from MaintenancePermission, and stored for
            // SetMainButtonsStatus.
            _documentPermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");

            base.LoadSecurityPermissions();
        }

        #endregion SecurityPermission

        #region ControlsData

        /// <summary>
        /// Fills every lookup combo box. The job-number combo is not among them, because its rows
        /// depend on the sales order or receiving and it is loaded by the two setup methods
        /// instead.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCorrectiveActionComboBox();
            LoadDispositionComboBox();
            LoadFailureTypeComboBox();
            LoadQualityControlStatusComboBox();
            LoadRejectDescritpionComboBox();
            LoadRespPartyComboBox();
            LoadUserComboBoxs();
            LoadWorkCenterComboBox();
        }

        private void LoadCorrectiveActionComboBox()
        {
            // IsProcessing is true while the combos are filled; JobNumberComboBox_SelectionChanged
            // is one handler that returns at once while it is set, so selection changes caused by
            // loading are not treated as user input.
            IsProcessing = true;
            // The first combo receives the cached list itself, while the second and third receive
            // their own ObservableCollection copies. If two combos were handed one collection as
            // ItemsSource, WPF would give them one shared default view, and each
            // SortDescriptions.Add would land on that same view.
            ObservableCollection<CorrectiveActionType> ca2List = new ObservableCollection<CorrectiveActionType>();
            ObservableCollection<CorrectiveActionType> ca3List = new ObservableCollection<CorrectiveActionType>();
            // ToList takes one snapshot of the cached list so both copies are built from the same
            // items.
            var types = CachedData.CorrectiveActionTypeList.ToList();
            if (types != null)
            {
                ca2List = new ObservableCollection<CorrectiveActionType>(types);
                ca3List = new ObservableCollection<CorrectiveActionType>(types);
            }

            // Each of the three corrective action combos gets its own ascending sort on
            // Description and shows Description as its text.
            GenericUtil<CorrectiveActionType>.LoadComboBoxCachedData(CachedData.CorrectiveActionTypeList, correctiveActionOneComboBox.ComboBox);
            correctiveActionOneComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            correctiveActionOneComboBox.DisplayMemberPath = "Description";
            GenericUtil<CorrectiveActionType>.LoadComboBoxCachedData(ca2List, correctiveActionTwoComboBox.ComboBox);
            correctiveActionTwoComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            correctiveActionTwoComboBox.DisplayMemberPath = "Description";
            GenericUtil<CorrectiveActionType>.LoadComboBoxCachedData(ca3List, correctiveActionThreeComboBox.ComboBox);
            correctiveActionThreeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            correctiveActionThreeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Builds five separate user lists so that each user combo has its own collection, sorted
        /// and displayed by FullName.
        /// </summary>
        private void LoadUserComboBoxs()
        {
            IsProcessing = true;
            ObservableCollection<User> u1List = new ObservableCollection<User>();
            ObservableCollection<User> u2List = new ObservableCollection<User>();
            ObservableCollection<User> u3List = new ObservableCollection<User>();
            ObservableCollection<User> u4List = new ObservableCollection<User>();
            ObservableCollection<User> u5List = new ObservableCollection<User>();
            // The user source follows the division: no division gives the full cached list, the
            // current user's division gives the cached current-division list, and any other
            // division is queried through IUserManager.FindByDivisionId. For example, a record
            // whose division differs from UserContext.CurrentDivision takes the third branch and
            // calls the manager each time this method runs.
            if (this._division == null)
            {
                var users = CachedData.UserList.ToList();
                u1List = new ObservableCollection<User>(users);
                u2List = new ObservableCollection<User>(users);
                u3List = new ObservableCollection<User>(users);
                u4List = new ObservableCollection<User>(users);
                u5List = new ObservableCollection<User>(users);
            }
            else if (this._division.Id == UserContext.CurrentDivision.Id)
            {
                var users = CachedData.UserFromCurrentDivisionList.ToList();
                u1List = new ObservableCollection<User>(users);
                u2List = new ObservableCollection<User>(users);
                u3List = new ObservableCollection<User>(users);
                u4List = new ObservableCollection<User>(users);
                u5List = new ObservableCollection<User>(users);
            }
            else
            {
                IUserManager sm = ManagerFactory.GetInstance().GetManager<IUserManager>();
                var users = sm.FindByDivisionId(_division.Id);
                // A null result from the manager leaves all five lists empty, so the combos load
                // with no users instead of failing.
                if (users != null)
                {
                    u1List = new ObservableCollection<User>(users);
                    u2List = new ObservableCollection<User>(users);
                    u3List = new ObservableCollection<User>(users);
                    u4List = new ObservableCollection<User>(users);
                    u5List = new ObservableCollection<User>(users);
                }
            }

            // approvedBy, correctiveActionApprovedBy, assignedEmployee, inspectedBy and
            // customerInspectedBy each receive their own list; SetBinding ties them to User,
            // User2, User1, User4 and User3 respectively.
            GenericUtil<User>.LoadComboBoxCachedData(u1List, approvedByComboBox.ComboBox);
            approvedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            approvedByComboBox.DisplayMemberPath = "FullName";
            GenericUtil<User>.LoadComboBoxCachedData(u2List, correctiveActionApprovedByComboBox.ComboBox);
            correctiveActionApprovedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            correctiveActionApprovedByComboBox.DisplayMemberPath = "FullName";
            GenericUtil<User>.LoadComboBoxCachedData(u3List, assignedEmployeeComboBox.ComboBox);
            assignedEmployeeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            assignedEmployeeComboBox.DisplayMemberPath = "FullName";
            GenericUtil<User>.LoadComboBoxCachedData(u4List, inspectedByComboBox.ComboBox);
            inspectedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            inspectedByComboBox.DisplayMemberPath = "FullName";
            GenericUtil<User>.LoadComboBoxCachedData(u5List, customerInspectedByComboBox.ComboBox);
            customerInspectedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            customerInspectedByComboBox.DisplayMemberPath = "FullName";
            IsProcessing = false;
        }

        /// <summary>
        /// Same shape as LoadCorrectiveActionComboBox: the first disposition combo uses the cached
        /// list itself, the second and third get separate copies, and all three sort and display by
        /// Description.
        /// </summary>
        private void LoadDispositionComboBox()
        {
            IsProcessing = true;
            ObservableCollection<DispositionType> d2List = new ObservableCollection<DispositionType>();
            ObservableCollection<DispositionType> d3List = new ObservableCollection<DispositionType>();
            var dis = CachedData.DispositionTypeList.ToList();
            if (dis != null)
            {
                d2List = new ObservableCollection<DispositionType>(dis);
                d3List = new ObservableCollection<DispositionType>(dis);
            }

            GenericUtil<DispositionType>.LoadComboBoxCachedData(CachedData.DispositionTypeList, dispositionOneComboBox.ComboBox);
            dispositionOneComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            dispositionOneComboBox.DisplayMemberPath = "Description";
            GenericUtil<DispositionType>.LoadComboBoxCachedData(d2List, dispositionTwoComboBox.ComboBox);
            dispositionTwoComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            dispositionTwoComboBox.DisplayMemberPath = "Description";
            GenericUtil<DispositionType>.LoadComboBoxCachedData(d3List, dispositionThreeComboBox.ComboBox);
            dispositionThreeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            dispositionThreeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Same shape again for failure types: one combo on the cached list and two on copies, each
        /// sorted and shown by Description.
        /// </summary>
        private void LoadFailureTypeComboBox()
        {
            IsProcessing = true;
            ObservableCollection<FailureType> f2List = new ObservableCollection<FailureType>();
            ObservableCollection<FailureType> f3List = new ObservableCollection<FailureType>();
            var failureTypes = CachedData.FailureTypeList.ToList();
            if (failureTypes != null)
            {
                f2List = new ObservableCollection<FailureType>(failureTypes);
                f3List = new ObservableCollection<FailureType>(failureTypes);
            }

            GenericUtil<FailureType>.LoadComboBoxCachedData(CachedData.FailureTypeList, failureTypeOneComboBox.ComboBox);
            failureTypeOneComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            failureTypeOneComboBox.DisplayMemberPath = "Description";
            GenericUtil<FailureType>.LoadComboBoxCachedData(f2List, failureTypeTwoComboBox.ComboBox);
            failureTypeTwoComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            failureTypeTwoComboBox.DisplayMemberPath = "Description";
            GenericUtil<FailureType>.LoadComboBoxCachedData(f3List, failureTypeThreeComboBox.ComboBox);
            failureTypeThreeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            failureTypeThreeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void LoadQualityControlStatusComboBox()
        {
            IsProcessing = true;
            // A single status combo needs no copy, so the cached list is passed directly;
            // CreateData preselects the status whose Code is "001" through the binding set in
            // SetBinding.
            GenericUtil<QualityControlStatus>.LoadComboBoxCachedData(CachedData.QualityControlStatusList, statusComboBox.ComboBox);
            statusComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            statusComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void LoadRejectDescritpionComboBox()
        {
            IsProcessing = true;

            // rejectionTypeComboBox gets the cached list itself and customerRejecttionTypeComboBox
            // a new ObservableCollection built from this snapshot, so the two combos have separate
            // sources and separate sort descriptions on Description.
            var rejectionTypes = CachedData.RejectionTypeList.ToList();

            GenericUtil<RejectionType>.LoadComboBoxCachedData(CachedData.RejectionTypeList, rejectionTypeComboBox.ComboBox);
            GenericUtil<RejectionType>.LoadComboBoxCachedData(new ObservableCollection<RejectionType>(rejectionTypes), customerRejecttionTypeComboBox.ComboBox);
            customerRejecttionTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            rejectionTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            customerRejecttionTypeComboBox.DisplayMemberPath = "Description";
            rejectionTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Same three-way division choice as LoadUserComboBoxs, here using IPartyManager for a
        /// foreign division; both party combos get their own list and sort and display by Name.
        /// </summary>
        private void LoadRespPartyComboBox()
        {
            IsProcessing = true;
            ObservableCollection<Party> p1List = new ObservableCollection<Party>();
            ObservableCollection<Party> p2List = new ObservableCollection<Party>();
            if (this._division == null)
            {
                var parties = CachedData.PartyList.ToList();
                // Each branch fills both lists from the same result; when nothing comes back the
                // lists stay empty and the party combos load with no entries.
                if (parties != null)
                {
                    p1List = new ObservableCollection<Party>(parties);
                    p2List = new ObservableCollection<Party>(parties);
                }

            }
            else if (this._division.Id == UserContext.CurrentDivision.Id)
            {
                var parties = CachedData.PartyFromCurrentDivisionList.ToList();
                if (parties != null)
                {
                    p1List = new ObservableCollection<Party>(parties);
                    p2List = new ObservableCollection<Party>(parties);
                }
            }
            else
            {
                IPartyManager pm = ManagerFactory.GetInstance().GetManager<IPartyManager>();
                var parties = pm.FindByDivisionId(_division.Id);
                if (parties != null)
                {
                    p1List = new ObservableCollection<Party>(parties);
                    p2List = new ObservableCollection<Party>(parties);
                }
            }

            GenericUtil<Party>.LoadComboBoxCachedData(p1List, customerRespPartyComboBox.ComboBox);
            customerRespPartyComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            customerRespPartyComboBox.DisplayMemberPath = "Name";
            GenericUtil<Party>.LoadComboBoxCachedData(p2List, respPartyComboBox.ComboBox);
            respPartyComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            respPartyComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        private void LoadWorkCenterComboBox()
        {
            IsProcessing = true;
            ObservableCollection<WorkCenter> wc1List = new ObservableCollection<WorkCenter>();
            ObservableCollection<WorkCenter> wc2List = new ObservableCollection<WorkCenter>();
            // Division choice as in the other loaders, except that a foreign division filters the
            // cached WorkCenterList by DivisionFK instead of querying a manager. For example, with
            // _division.Id 7 and a different current division, only work centers whose DivisionFK
            // is 7 are offered.
            if (this._division == null)
            {
                var workCenters = CachedData.WorkCenterList.ToList();
                if (workCenters != null)
                {
                    wc1List = new ObservableCollection<WorkCenter>(workCenters);
                    wc2List = new ObservableCollection<WorkCenter>(workCenters);
                }
            }
            else if (this._division.Id == UserContext.CurrentDivision.Id)
            {
                var workCenters = CachedData.WorkCenterFromCurrentDivisionList.ToList();
                if (workCenters != null)
                {
                    wc1List = new ObservableCollection<WorkCenter>(workCenters);
                    wc2List = new ObservableCollection<WorkCenter>(workCenters);
                }
            }
            else
            {
                var workCenters = CachedData.WorkCenterList.Where(wc => wc.DivisionFK == _division.Id).ToList();
                if (workCenters != null)
                {
                    wc1List = new ObservableCollection<WorkCenter>(workCenters);
                    wc2List = new ObservableCollection<WorkCenter>(workCenters);
                }
            }

            // customerWorkCenterComboBox and workCenterComboBox each receive their own list, bound
            // later to WorkCenter and WorkCenter1, and both sort and display by Description.
            GenericUtil<WorkCenter>.LoadComboBoxCachedData(wc1List, customerWorkCenterComboBox.ComboBox);
            customerWorkCenterComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            customerWorkCenterComboBox.DisplayMemberPath = "Description";
            GenericUtil<WorkCenter>.LoadComboBoxCachedData(wc2List, workCenterComboBox.ComboBox);
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            workCenterComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void LoadJobNumberComboBox()
        {
            IsProcessing = true;
            // ItemsSource is cleared first so an earlier list does not remain when neither source
            // applies or a lookup returns null.
            jobNumberComboBox.ItemsSource = null;
            // A sales order offers its lines, a purchase order receiving offers its receiving
            // lines. If both fields were set, the receiving block runs second and its rows and
            // columns replace the sales-order ones.
            if (_salesOrder != null)
            {
                var salesOrderLines = _salesOrderLineManager.FindBySalesOrderId(_salesOrder.Id);
                if (salesOrderLines != null)
                {
                    jobNumberComboBox.ItemsSource = new ObservableCollection<SalesOrderLine>(salesOrderLines);
                }

                // set up job number column
                SetupJobNumberForSOComboBox();
            }

            if (_purchaseOrderReceiving != null)
            {
                // Rows come from the manager on every call, so each rerun of the setup methods
                // queries the receiving lines again.
                var lines = _purchaseOrderReceivingLineManager.FindByPurchaseOrderReceivingId(_purchaseOrderReceiving.Id);
                if (lines != null)
                {
                    jobNumberComboBox.ItemsSource = new ObservableCollection<PurchaseOrderReceivingLine>(lines);
                }
                SetupJobNumberForPOComboBox();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Shows the sales order lines as a two-column grid with job number and part number, and
        /// uses JobNumber as the text of the selected item. Columns.Clear runs first, so repeated
        /// calls from the setup methods do not pile up columns.
        /// </summary>
        private void SetupJobNumberForSOComboBox()
        {
            jobNumberComboBox.DisplayMemberPath = "JobNumber";
            jobNumberComboBox.Columns.Clear();
            int index = 0;
            LorraniaDataGridTextColumn controlColumn = new LorraniaDataGridTextColumn();
            controlColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            controlColumn.ColumnMode = ColumnMode.None;
            controlColumn.Binding = new System.Windows.Data.Binding("JobNumber");
            controlColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            jobNumberComboBox.Columns.Insert(index, controlColumn);
            index++;
            LorraniaDataGridTextColumn controlColumn2 = new LorraniaDataGridTextColumn();
            controlColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            controlColumn2.ColumnMode = ColumnMode.None;
            controlColumn2.Binding = new System.Windows.Data.Binding("PartNumber");
            controlColumn2.Width = System.Windows.Controls.DataGridLength.Auto;
            jobNumberComboBox.Columns.Insert(index, controlColumn2);
            index++;
        }

        /// <summary>
        /// Receiving-line variant: the first column shows LineReferenceNumber under the short
        /// line-number header, and the selected item is shown by PartNumber rather than by a job
        /// number.
        /// </summary>
        private void SetupJobNumberForPOComboBox()
        {
            jobNumberComboBox.DisplayMemberPath = "PartNumber";
            jobNumberComboBox.Columns.Clear();
            int index = 0;
            LorraniaDataGridTextColumn controlColumn = new LorraniaDataGridTextColumn();
            controlColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            controlColumn.ColumnMode = ColumnMode.None;
            controlColumn.Binding = new System.Windows.Data.Binding("LineReferenceNumber");
            controlColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            jobNumberComboBox.Columns.Insert(index, controlColumn);
            index++;
            LorraniaDataGridTextColumn controlColumn2 = new LorraniaDataGridTextColumn();
            controlColumn2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            controlColumn2.ColumnMode = ColumnMode.None;
            controlColumn2.Binding = new System.Windows.Data.Binding("PartNumber");
            controlColumn2.Width = System.Windows.Controls.DataGridLength.Auto;
            jobNumberComboBox.Columns.Insert(index, controlColumn2);
            index++;
        }

        private void JobNumberComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns at once while IsProcessing is set, which covers changes caused by
            // LoadJobNumberComboBox replacing ItemsSource; the handler sets the flag itself so
            // changes it triggers are ignored as well.
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            if (jobNumberComboBox.SelectedItem != null)
            {
                // The selected row is reloaded by Id from the manager rather than used as it is,
                // and its customer, item and identifying fields are copied onto the record. Party1
                // is looked up in the cached party list, so it stays null when that customer is
                // not cached.
                if (_salesOrder != null)
                {
                    var line = jobNumberComboBox.SelectedItem as SalesOrderLine;
                    QualityControl.SalesOrderLine = _salesOrderLineManager.FindById(line.Id);
                    if (QualityControl.SalesOrderLine.CustomerFK != null)
                    {
                        QualityControl.Party1 = CachedData.PartyList.Where(p => p.Id == QualityControl.SalesOrderLine.CustomerFK.Value).FirstOrDefault();
                    }
                    // ItemFK must have a value here, because .Value on an empty nullable throws
                    // InvalidOperationException; the item is then reloaded and its description
                    // copied into ItemDescription.
                    QualityControl.Item = _itemManager.FindById(QualityControl.SalesOrderLine.ItemFK.Value);
                    QualityControl.ItemDescription = QualityControl.Item.Description;
                    QualityControl.JobNumber = QualityControl.SalesOrderLine.JobNumber;
                    QualityControl.PartNumber = QualityControl.SalesOrderLine.PartNumber;
                    QualityControl.Price = QualityControl.SalesOrderLine.Price;
                    QualityControl.Revision = QualityControl.SalesOrderLine.Revision;
                    QualityControl.RMANumber = QualityControl.SalesOrderLine.RMANumber;
                }

                // For a receiving the selected row is a PurchaseOrderReceivingLine; its
                // LineReferenceNumber is stored as JobNumber, and no party or RMA number is set
                // from it.
                if (_purchaseOrderReceiving != null)
                {
                    var line = jobNumberComboBox.SelectedItem as PurchaseOrderReceivingLine;
                    QualityControl.PurchaseOrderReceivingLine = _purchaseOrderReceivingLineManager.FindById(line.Id);
                    QualityControl.Item = _itemManager.FindById(QualityControl.PurchaseOrderReceivingLine.ItemFK.Value);
                    QualityControl.ItemDescription = QualityControl.Item.Description;
                    QualityControl.JobNumber = QualityControl.PurchaseOrderReceivingLine.LineReferenceNumber;
                    QualityControl.PartNumber = QualityControl.PurchaseOrderReceivingLine.PartNumber;
                    QualityControl.Price = QualityControl.PurchaseOrderReceivingLine.Price;
                    QualityControl.Revision = QualityControl.PurchaseOrderReceivingLine.Revision;
                }
            }

            IsProcessing = false;
        }

        #endregion ControlsData

        #region ContorlsStatusAndData

        protected override void CreateData()
        {
            // Builds a new record: every flag starts false, the four rework costs start at zero,
            // CreateDate is today's date with no time part, and the status is the cached
            // QualityControlStatus whose Code is "001", or null when none matches.
            QualityControl = new QualityControl();
            
            QualityControl.Accounting = false;
            QualityControl.Administration = false;
            QualityControl.CorrectiveActionRequired = false;
            QualityControl.CorrectiveActionTaken = false;
            QualityControl.CreateDate = DateTime.Today;

            // DivisionFK is left unset when no division was given.
            if (_division != null)
            {
                QualityControl.DivisionFK = _division.Id;
            }

            QualityControl.DMRCompleted = false;
            QualityControl.MaterialReceivedInMRBArea = false;
            QualityControl.MRBMeetingHeld = false;
            QualityControl.OnHandInventoryChecked = false;
            QualityControl.Prodution = false;
            QualityControl.Purchasing = false;
            QualityControl.QualityControlStatus = CachedData.QualityControlStatusList.Where(qcs => qcs.Code == "001").FirstOrDefault();
            QualityControl.Rejected = false;

            QualityControl.ReworkCostLabor = 0;
            QualityControl.ReworkCostMaterial = 0;
            QualityControl.ReworkCostMiscellaneous = 0;
            QualityControl.ReworkCostScrap = 0;
            QualityControl.Sales = false;
            QualityControl.Shipping = false;
            QualityControl.WIPCheckedForDefect = false;
            
            // The source blocks run in a fixed order and later ones overwrite shared fields. For
            // example, if both _salesOrderLine and _item were set, the _item block runs last and
            // its item description, part number and revision replace the line's values.
            if (_purchaseOrderReceiving != null)
            {
                // Relabels the customer field as vendor; for a receiving the supplier goes into
                // Party3, which SetBinding shows in customerTextBox whenever
                // _purchaseOrderReceiving is set.
                customerLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Vendor");

                QualityControl.PurchaseOrderReceiving = _purchaseOrderReceivingManager.FindById(_purchaseOrderReceiving.Id);
                if (QualityControl.PurchaseOrderReceiving.SupplierFK != null)
                {
                    QualityControl.Party3 = CachedData.PartyList.Where(p => p.Id == QualityControl.PurchaseOrderReceiving.SupplierFK.Value).FirstOrDefault();
                }

            }

            if (_purchaseOrderReceivingLine != null)
            {
                // From a receiving line, the parent receiving is loaded through
                // PurchaseOrderReceivingFK and stored back in _purchaseOrderReceiving, so the
                // vendor label, Party3 binding and search-button rule treat this as a receiving,
                // while the set _purchaseOrderReceivingLine keeps the job number as a plain text
                // box in the setup methods.
                QualityControl.PurchaseOrderReceivingLine = _purchaseOrderReceivingLineManager.FindById(_purchaseOrderReceivingLine.Id);
                QualityControl.PurchaseOrderReceiving = _purchaseOrderReceivingManager.FindById(QualityControl.PurchaseOrderReceivingLine.PurchaseOrderReceivingFK.Value);
                _purchaseOrderReceiving = QualityControl.PurchaseOrderReceiving;
                if (QualityControl.PurchaseOrderReceiving.SupplierFK != null)
                {
                    QualityControl.Party3 = CachedData.PartyList.Where(p => p.Id == QualityControl.PurchaseOrderReceiving.SupplierFK.Value).FirstOrDefault();
                }
                // ItemFK must have a value; the item is reloaded, and LineReferenceNumber becomes
                // JobNumber just as in the selection handler.
                QualityControl.Item = _itemManager.FindById(QualityControl.PurchaseOrderReceivingLine.ItemFK.Value);
                QualityControl.ItemDescription = QualityControl.Item.Description;
                QualityControl.JobNumber = QualityControl.PurchaseOrderReceivingLine.LineReferenceNumber;
                QualityControl.PartNumber = QualityControl.PurchaseOrderReceivingLine.PartNumber;
                QualityControl.Revision = QualityControl.PurchaseOrderReceivingLine.Revision;
                QualityControl.Price = QualityControl.PurchaseOrderReceivingLine.Price;
            }

            // Sales order line: the customer goes into Party1 and SalesOrderNumber is set from the
            // line's SalesOrderFK value, which must be present for .Value to succeed.
            if (_salesOrderLine != null)
            {
                QualityControl.SalesOrderLine = _salesOrderLineManager.FindById(_salesOrderLine.Id);
                if (QualityControl.SalesOrderLine.CustomerFK != null)
                {
                    QualityControl.Party1 = CachedData.PartyList.Where(p => p.Id == QualityControl.SalesOrderLine.CustomerFK.Value).FirstOrDefault();
                }
                QualityControl.Item = _itemManager.FindById(QualityControl.SalesOrderLine.ItemFK.Value);
                QualityControl.ItemDescription = QualityControl.Item.Description;
                QualityControl.JobNumber = QualityControl.SalesOrderLine.JobNumber;
                QualityControl.PartNumber = QualityControl.SalesOrderLine.PartNumber;
                QualityControl.Revision = QualityControl.SalesOrderLine.Revision;
                QualityControl.RMANumber = QualityControl.SalesOrderLine.RMANumber;
                QualityControl.Price = QualityControl.SalesOrderLine.Price;
                QualityControl.SalesOrderNumber = QualityControl.SalesOrderLine.SalesOrderFK.Value;
            }

            // Work order: no JobNumber, Price or RMA number is copied; the router is loaded only
            // when RouterFK is set, and it feeds the Router.RouterNumber binding.
            if (_workOrder != null)
            {
                QualityControl.WorkOrder = _workOrderManager.FindById(_workOrder.Id);
                if (QualityControl.WorkOrder.CustomerFK != null)
                {
                    QualityControl.Party1 = CachedData.PartyList.Where(p => p.Id == QualityControl.WorkOrder.CustomerFK.Value).FirstOrDefault();
                }
                QualityControl.Item = _itemManager.FindById(QualityControl.WorkOrder.ItemFK.Value);
                QualityControl.ItemDescription = QualityControl.Item.Description;
                QualityControl.PartNumber = QualityControl.WorkOrder.PartNumber;
                QualityControl.Revision = QualityControl.WorkOrder.Revision;
                if (QualityControl.WorkOrder.RouterFK != null)
                {
                    QualityControl.Router = _routerManager.FindById(QualityControl.WorkOrder.RouterFK.Value);
                }
            }

            // Sales order: only header values are copied here, namely the order number, the
            // customer purchase order number as ReferencePurchaseOrderNumber, and the customer;
            // item and line fields come later from the job-number combo selection.
            if (_salesOrder != null)
            {
                QualityControl.SalesOrderNumber = _salesOrder.SalesOrderNumber;
                QualityControl.ReferencePurchaseOrderNumber = _salesOrder.PurchaseOrderNumber;
                if (_salesOrder.CustomerFK != null)
                {
                    QualityControl.Party1 = CachedData.PartyList.Where(p => p.Id == _salesOrder.CustomerFK.Value).FirstOrDefault();
                }
            }

            // Item: reloaded by Id, with part number and revision taken from the item itself
            // rather than from any order line.
            if (_item != null)
            {
                QualityControl.Item = _itemManager.FindById(_item.Id);
                QualityControl.ItemDescription = QualityControl.Item.Description;
                QualityControl.PartNumber = QualityControl.Item.PartNumber;
                QualityControl.Revision = QualityControl.Item.Revision;
            }
        }

      
        protected override void CorrectOpenData()
        {
            // Flags that load as null on an opened record are set to false, so their check boxes
            // start unchecked and later code reading .Value, such as
            // QuantityReceivedTextBox_ValueChanged with CorrectiveActionRequired, gets a value.
            // These are the same fourteen flags that CreateData initializes for a new record.
            if (QualityControl.Accounting == null)
            {
                QualityControl.Accounting = false;
            }
            if (QualityControl.Administration == null)
            {
                QualityControl.Administration = false;
            }
            if (QualityControl.CorrectiveActionRequired == null)
            {
                QualityControl.CorrectiveActionRequired = false;
            }
            if (QualityControl.CorrectiveActionTaken == null)
            {
                QualityControl.CorrectiveActionTaken = false;
            }
            if (QualityControl.DMRCompleted == null)
            {
                QualityControl.DMRCompleted = false;
            }
            if (QualityControl.MaterialReceivedInMRBArea == null)
            {
                QualityControl.MaterialReceivedInMRBArea = false;
            }
            if (QualityControl.MRBMeetingHeld == null)
            {
                QualityControl.MRBMeetingHeld = false;
            }
            if (QualityControl.OnHandInventoryChecked == null)
            {
                QualityControl.OnHandInventoryChecked = false;
            }
            if (QualityControl.Prodution == null)
            {
                QualityControl.Prodution = false;
            }
            if (QualityControl.Purchasing == null)
            {
                QualityControl.Purchasing = false;
            }
            if (QualityControl.Rejected == null)
            {
                QualityControl.Rejected = false;
            }
            if (QualityControl.Sales == null)
            {
                QualityControl.Sales = false;
            }
            if (QualityControl.Shipping == null)
            {
                QualityControl.Shipping = false;
            }
            if (QualityControl.WIPCheckedForDefect == null)
            {
                QualityControl.WIPCheckedForDefect = false;
            }
        }

        protected override void SetBinding()
        {
            // Each SetBinding call here creates a path binding, so it resolves against the
            // control's DataContext rather than against a source named here; the paths must match
            // QualityControl property names exactly, including Prodution.
            accountingCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Accounting");
            administrationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Administration");
            purchasingCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Purchasing");
            productionCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Prodution");
            salesCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Sales");
            shippingCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Shipping");
            statusComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "QualityControlStatus");
            createDateLabel1.SetBinding(ContentProperty, "CreateDate");
            dueDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            receivedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ReceivedDate");
            quantityAuthorizedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityAuthorized");
            quantityReceivedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityReceived");
            quantityReturnedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityReturned");
            customerNCRTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomerNCRNumber");
            invoiceTextBox.SetBinding(LorraniaTextBox.TextProperty, "InvoiceNumber");
            referenceOrderTextBox.SetBinding(LorraniaTextBox.TextProperty, "ReferenceOrderNumber");
            referencePOTextBox.SetBinding(LorraniaTextBox.TextProperty, "ReferencePurchaseOrderNumber");
            // The customer text shows Party3 when a receiving is the context and Party1 otherwise,
            // matching where CreateData and the selection handler put the party.
            if (_purchaseOrderReceiving == null)
            {
                customerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party1.Name");
            }
            else
            {
                customerTextBox.SetBinding(LorraniaTextBox.TextProperty, "Party3.Name");
            }
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "ItemDescription");
            itemFieldTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.ItemField");
            jobNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "JobNumber");
            partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PartNumber");
            priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
            purchaseOrderTextBox.SetBinding(LorraniaTextBox.TextProperty, "PurchaseOrderReceiving.PurchaseOrderReceivingNumber");
            revisionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Revision");
            rmaTextBox.SetBinding(LorraniaTextBox.TextProperty, "RMANumber");
            routerNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Router.RouterNumber");
            salesOrderNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "SalesOrderNumber");
            workOrderNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrder.WorkOrderNumber");   
            // The customer-side inspection group binds to User3, RejectionType, Party and
            // WorkCenter, while the internal group below uses User4, RejectionType1, Party2 and
            // WorkCenter1; exchanging these paths would store selections in the other group's
            // properties.
            customerInspectedByComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "User3");
            customerRejecttionTypeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "RejectionType");
            customerRespPartyComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Party");
            customerWorkCenterComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "WorkCenter");
            customerInspectedByDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CustomerInspectionDate");
            customerDiscrepancyTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomerDiscrepancy");
            customerCausesTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomerCause");
            inspectedByComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "User4");
            rejectionTypeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "RejectionType1");
            respPartyComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Party2");
            workCenterComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "WorkCenter1");
            inspectedByDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "InspectionDate");
            discrepancyTextBox.SetBinding(LorraniaTextBox.TextProperty, "Discrepancy");
            causesTextBox.SetBinding(LorraniaTextBox.TextProperty, "Cause");
            approvedByComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "User");
            // For dispositions, failure types and corrective actions alike, the second combo of
            // each trio binds to the property ending in 2 and the third to the one ending in 1.
            dispositionOneComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "DispositionType");
            dispositionTwoComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "DispositionType2");
            dispositionThreeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "DispositionType1");
            failureTypeOneComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "FailureType");
            failureTypeTwoComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "FailureType2");
            failureTypeThreeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "FailureType1");
            correctiveActionRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "CorrectiveActionRequired");
            dmrCompletedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "DMRCompleted");
            materialReceivedInMRBAreaCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "MaterialReceivedInMRBArea");
            mrbMeetingHeldCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "MRBMeetingHeld");
            onHandInventoryCheckedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "OnHandInventoryChecked");
            rejectedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Rejected");            
            wipCheckedForDefectCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "WIPCheckedForDefect");
            approvalDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ApprovedDate");
            materialReceivedInMRBAreaDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "MaterialReceivedVerifiedDate");
            mrbMeetingHeldDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "MRBMeetingDate");
            onHandInventoryDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "OnHandInventoryVerifiedDate");
            wipCheckedForDefectDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "WIPCheckedVerifiedDate");
            laborReworkTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReworkCostLabor");
            materialTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReworkCostMaterial");
            miscellaneousReworkTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReworkCostMiscellaneous");
            quantityReworkTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRework");
            quantityScrapTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityScrap");
            scrapReworkTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReworkCostScrap");
            explanationTextBox.SetBinding(LorraniaTextBox.TextProperty, "Explanation");
            correctiveActionCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "CorrectiveActionTaken");
            correctiveActionApprovalDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CorrectiveActionApprovedDate");
            assignedEmployeeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "User1");
            correctiveActionApprovedByComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "User2");
            completedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CompletedDate");
            correctiveActionOneComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "CorrectiveActionType");
            correctiveActionTwoComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "CorrectiveActionType2");
            correctiveActionThreeComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "CorrectiveActionType1");
            correctiveActionTextBox.SetBinding(LorraniaTextBox.TextProperty, "CorrectiveAction");
            preventiveActionTextBox.SetBinding(LorraniaTextBox.TextProperty, "PreventiveAction");
            // The total is computed once from the record at bind time and is not bound;
            // ReworkTextBox_ValueChanged recomputes it from the four cost boxes. For example,
            // labor 10, material 5, miscellaneous 0 and scrap 2.5 show 17.5.
            totalReworkTextBox.Value = QualityControl.ReworkCostLabor + QualityControl.ReworkCostMaterial + QualityControl.ReworkCostMiscellaneous + QualityControl.ReworkCostScrap;
            base.SetBinding();
        }
    
        protected override void SetControlsStatus()
        {
            // Every editable control gets the same rule: on a new record it follows AddPrivilege,
            // on an existing one ModifyPrivilege, and a null privilege counts as false. The two
            // branches list the same controls, so a control added to one branch belongs in the
            // other too; the tab items and the job-number combo are not part of this list.
            if (IsNew)
            {
                accountingCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                administrationCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                purchasingCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                productionCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                salesCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                shippingCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                dueDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                receivedDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                quantityAuthorizedTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                quantityReceivedTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                purchaseOrderTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                rmaTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerInspectedByComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerRejecttionTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerRespPartyComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerWorkCenterComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerInspectedByDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerDiscrepancyTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                customerCausesTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                inspectedByComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                rejectionTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                respPartyComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                workCenterComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                inspectedByDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                discrepancyTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                causesTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                approvedByComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                dispositionOneComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                dispositionTwoComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                dispositionThreeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                failureTypeOneComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                failureTypeTwoComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                failureTypeThreeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionRequiredCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                dmrCompletedCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                materialReceivedInMRBAreaCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                mrbMeetingHeldCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                onHandInventoryCheckedCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                wipCheckedForDefectCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                approvalDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                materialReceivedInMRBAreaDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                mrbMeetingHeldDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                onHandInventoryDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                wipCheckedForDefectDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                laborReworkTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                materialTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                miscellaneousReworkTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                quantityReworkTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                quantityScrapTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                scrapReworkTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                explanationTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionCheckBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                assignedEmployeeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                completedDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                preventiveActionTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                totalReworkTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionOneComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionTwoComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionThreeComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionApprovedByComboBox.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
                correctiveActionApprovalDatePicker.IsEnabled = MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value;
            }
            else
            {
                accountingCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                administrationCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                purchasingCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                productionCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                salesCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                shippingCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                dueDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                receivedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                quantityAuthorizedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                quantityReceivedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                purchaseOrderTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                rmaTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerInspectedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerRejecttionTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerRespPartyComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerWorkCenterComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerInspectedByDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerDiscrepancyTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                customerCausesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                inspectedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                rejectionTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                respPartyComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                workCenterComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                inspectedByDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                discrepancyTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                causesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                approvedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                dispositionOneComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                dispositionTwoComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                dispositionThreeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                failureTypeOneComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                failureTypeTwoComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                failureTypeThreeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionRequiredCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                dmrCompletedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                materialReceivedInMRBAreaCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                mrbMeetingHeldCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                onHandInventoryCheckedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                wipCheckedForDefectCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                approvalDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                materialReceivedInMRBAreaDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                mrbMeetingHeldDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                onHandInventoryDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                wipCheckedForDefectDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                laborReworkTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                materialTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                miscellaneousReworkTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                quantityReworkTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                quantityScrapTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                scrapReworkTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                explanationTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                assignedEmployeeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                completedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                preventiveActionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                totalReworkTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionOneComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionTwoComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionThreeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionApprovedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
                correctiveActionApprovalDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                // Save and reset need both pending edits (IsEdit) and the matching privilege, add
                // for a new record and modify for an existing one, with a null privilege counting
                // as false.
                saveButton.IsEnabled = IsEdit && (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                resetButton.IsEnabled = IsEdit && (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
            }
            else
            {
                saveButton.IsEnabled = IsEdit && (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                resetButton.IsEnabled = IsEdit && (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
            }

            // The party search button shows only while the relevant party is still empty, Party3
            // for a receiving context and Party1 otherwise; Hidden keeps the button's layout space
            // instead of collapsing it.
            if (_purchaseOrderReceiving != null)
            {
                searchPartyButton.Visibility = QualityControl.Party3 == null ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                searchPartyButton.Visibility = QualityControl.Party1 == null ? Visibility.Visible : Visibility.Hidden;
            }
            

            // Associating needs a saved record; documents need a saved record plus document
            // access, with a null AccessPrivilege counting as no access.
            associateButton.IsEnabled = !QualityControl.IsNew;
            documentButton.IsEnabled = !IsNew && (_documentPermission.AccessPrivilege != null && _documentPermission.AccessPrivilege.Value);
        }

        protected override void SetupControlsForCreateNew()
        {
            // Focus goes to the received-quantity box before the base setup runs.
            quantityReceivedTextBox.Focus();
            base.SetupControlsForCreateNew();
            // The two lower tabs start disabled on a new record and are unlocked by
            // QuantityReceivedTextBox_ValueChanged and by the CorrectiveActionRequired check box
            // handlers.
            dispositionExplanationCostTabItem.IsEnabled = false;
            correctivePreventionActionTabItem.IsEnabled = false;

            // With a sales order the job number is picked from a combo of its lines instead of
            // typed; for an RMA order the original job number and original sales order number
            // labels are filled from the record.
            if (_salesOrder != null)
            {
                jobNumberComboBox.Visibility = Visibility.Visible;
                jobNumberTextBox.Visibility = Visibility.Hidden;
                if (_salesOrder.RMA != null && _salesOrder.RMA.Value)
                {
                    originalLineNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "OriginalJobNumberLabel");
                    originalLineNumberLabel1.Content = QualityControl.OriginalJobNumber;
                    originalOrderNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "OriginalSONumberLabel");
                    originalOrderNumberLabel1.Content = QualityControl.OriginalSalesOrderNumber;
                }
                LoadJobNumberComboBox();
            }

            if (_purchaseOrderReceiving != null)
            {
                // With a receiving, the customer label becomes vendor and the job number label the
                // receiving line label; the combo is used only when no specific receiving line was
                // given, otherwise the text box bound to JobNumber stays visible.
                customerLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Vendor");
                jobNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "PORecLineNumber");
                if (_purchaseOrderReceivingLine == null)
                {
                    jobNumberComboBox.Visibility = Visibility.Visible;
                    jobNumberTextBox.Visibility = Visibility.Hidden;
                    LoadJobNumberComboBox();
                }
            }

            // A single candidate line is selected automatically. For example, a sales order with
            // one line gets SelectedIndex 0; IsProcessing has already been cleared by
            // LoadJobNumberComboBox, so a SelectionChanged handler that tests it is not
            // suppressed.
            if (jobNumberComboBox.Items.Count == 1)
            {
                jobNumberComboBox.SelectedIndex = 0;
            }

            // Refreshes the document count shown on documentButton.
            LoadDocumentAmount();
        }
        
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the record by Id through the quality-control manager; returns null when
            // existData is not a QualityControl or the manager has not been resolved.
            BusinessEntityBase data = null;
            QualityControl pc = existData as QualityControl;
            if (pc != null && _qualityControlManager != null)
            {
                data = _qualityControlManager.FindById(pc.Id);
            }
            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            // Open-existing counterpart of SetupControlsForCreateNew with the same sales order,
            // receiving and single-line steps, except that the document count loads before the
            // base setup and the tab state is taken from saved values at the end.
            quantityReceivedTextBox.Focus();
            LoadDocumentAmount();
            base.SetupControlsForOpenExist();

            if (_salesOrder != null)
            {
                jobNumberComboBox.Visibility = Visibility.Visible;
                jobNumberTextBox.Visibility = Visibility.Hidden;

                if (_salesOrder.RMA != null && _salesOrder.RMA.Value)
                {
                    originalLineNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "OriginalJobNumberLabel");
                    originalLineNumberLabel1.Content = QualityControl.OriginalJobNumber;
                    originalOrderNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "OriginalSONumberLabel");
                    originalOrderNumberLabel1.Content = QualityControl.OriginalSalesOrderNumber;
                }
                LoadJobNumberComboBox();
            }
            
            if (_purchaseOrderReceiving != null)
            {
                customerLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Vendor");
                jobNumberLabel.Content = LorraniaGUILanguage.GetGUIText("QualityControlWindow", "PORecLineNumber");
                if (_purchaseOrderReceivingLine == null)
                {
                    jobNumberComboBox.Visibility = Visibility.Visible;
                    jobNumberTextBox.Visibility = Visibility.Hidden;
                    LoadJobNumberComboBox();
                }
            }

            if (jobNumberComboBox.Items.Count == 1)
            {
                jobNumberComboBox.SelectedIndex = 0;
            }

            // Open-time tab state comes from the saved values: the disposition tab is enabled when
            // QuantityReceived is zero or more, and the corrective tab when
            // CorrectiveActionRequired is true, with null treated as false.
            dispositionExplanationCostTabItem.IsEnabled = QualityControl.QuantityReceived >= 0;
            correctivePreventionActionTabItem.IsEnabled = QualityControl.CorrectiveActionRequired == null ? false : QualityControl.CorrectiveActionRequired.Value;
        }

        private void QuantityReceivedTextBox_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // A positive quantity enables the disposition tab; zero or a negative value disables
            // it and sets the corrective tab from CorrectiveActionRequired, and an empty box
            // disables both tabs. For example, typing 3 enables disposition, while clearing the
            // box locks both tabs.
            if (quantityReceivedTextBox.Value != null)
            {
                // The box's Value is unboxed straight to decimal, so it must hold a decimal
                // whenever it is not null.
                decimal quantityReceived = (decimal)quantityReceivedTextBox.Value;
                if (quantityReceived > 0)
                {
                    dispositionExplanationCostTabItem.IsEnabled = true;
                }
                else
                {
                    dispositionExplanationCostTabItem.IsEnabled = false;
                    // .Value assumes CorrectiveActionRequired is not null, which CreateData and
                    // CorrectOpenData arrange by setting it to false.
                    correctivePreventionActionTabItem.IsEnabled = QualityControl.CorrectiveActionRequired.Value;
                }
            }
            else
            {
                dispositionExplanationCostTabItem.IsEnabled = false;
                correctivePreventionActionTabItem.IsEnabled = false;
            }

            // Every change, like the check box handlers below, ends with ChangeEditStatus.
            ChangeEditStatus();
        }

        private void CorrectiveActionRequiredCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checking CorrectiveActionRequired unlocks the corrective and preventive action tab,
            // unchecking locks it again, and both count as an edit.
            correctivePreventionActionTabItem.IsEnabled = true;
            ChangeEditStatus();
        }

        private void CorrectiveActionRequiredCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            correctivePreventionActionTabItem.IsEnabled = false;
            ChangeEditStatus();
        }

        private void ReworkTextBox_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // Recomputes the displayed total from the four cost boxes, treating an empty box as
            // zero; only totalReworkTextBox is updated here, not any record property.
            decimal value = 0;
            if (laborReworkTextBox.Value != null)
            {
                value += (decimal)laborReworkTextBox.Value;
            }

            if (materialTextBox.Value != null)
            {
                value += (decimal)materialTextBox.Value;
            }

            if (miscellaneousReworkTextBox.Value != null)
            {
                value += (decimal)miscellaneousReworkTextBox.Value;
            }

            if (scrapReworkTextBox.Value != null)
            {
                value += (decimal)scrapReworkTextBox.Value;
            }

            totalReworkTextBox.Value = value;
        }

        protected override bool ValidateSaveData()
        {
            // Quantity checks apply only with a sales order context, an entered authorized
            // quantity and a linked sales order line.
            if (_salesOrder != null && quantityAuthorizedTextBox.Value != null && QualityControl.SalesOrderLine != null)
            {
                decimal qa = (decimal)quantityAuthorizedTextBox.Value;
                if (_salesOrder.RMA == null)
                {
                    // Writing false into the order's RMA flag changes the shared _salesOrder
                    // object, so the .Value reads below and later RMA tests in the setup methods
                    // see false instead of null.
                    _salesOrder.RMA = false;
                }

                // For a normal order, an authorized quantity above QuantityShipped asks for
                // confirmation, and declining stops the save with focus on the quantity box; a
                // null QuantityShipped makes the comparison false, so no prompt appears. For
                // example, shipped 10, authorized 12, not RMA and the user declines: returns
                // false.
                if (qa > QualityControl.SalesOrderLine.QuantityShipped && QualityControl.SalesOrderLine.QuantityShipped != null && !_salesOrder.RMA.Value && !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "AuthorizedQtyExceedsOrderQuanityDiaglogBox")))
                {
                    quantityAuthorizedTextBox.Focus();
                    return false;
                }

                // For an RMA order the limit is QuantityOrdered instead, checked the same way with
                // its own confirmation message.
                if (qa > QualityControl.SalesOrderLine.QuantityOrdered && QualityControl.SalesOrderLine.QuantityOrdered != null && _salesOrder.RMA.Value && !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "AuthorizedQtyExceedsQtyOrderQuanityDiaglogBox")))
                {
                    quantityAuthorizedTextBox.Focus();
                    return false;
                }
            }

            if (_salesOrder != null )
            {
                // A non-RMA sales order with the job-number combo visible must have a line
                // selected; otherwise a warning is shown and the save is refused. RMA orders may
                // be saved without a selection.
                if ((_salesOrder.RMA == null || !_salesOrder.RMA.Value) && jobNumberComboBox.Visibility == Visibility.Visible && jobNumberComboBox.SelectedItem == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("QualityControlWindow", "NoJobNumberSelectedDiaglogBox"));
                    quantityAuthorizedTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        private void DocumentButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the document picker for this record, keyed by the record's Id as text and the
            // cached document type whose Code is "014", which is null when not cached.
            DocumentType docType = CachedData.DocumentTypeList.Where(dt => dt.Code == "014").FirstOrDefault();
            UIManager.UIManager.ShowPickDocumentWindow(QualityControl.Id.ToString(), docType);
        }

        /// <summary>
        /// Rebuilds the party, user and work center combos, the three loaders that pick their lists
        /// according to _division.
        /// </summary>
        private void DivisionComboBox_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            LoadRespPartyComboBox();
            LoadUserComboBoxs();
            LoadWorkCenterComboBox();
        }

        #endregion ContorlsStatusAndData

        #region Buttons

        protected override bool SaveData()
        {
            // Saves inside a LorraniaTransaction; Complete is reached only when Save returns
            // without throwing. An exception shows the error text with the exception details and
            // returns false, leaving IsEdit as it was.
            if (QualityControl != null && _qualityControlManager != null)
            {
                try
                {
                    using (var tran = new LorraniaTransaction())
                    {
                        _qualityControlManager.Save(QualityControl);
                        tran.Complete();
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveQualityControlErrorDialogMessage", ex.ToString()));
                    return false;
                }
            }
            // Reached after a successful save and also when QualityControl or the manager is null,
            // in which case nothing is saved but IsEdit is still cleared and true is returned.
            this.IsEdit = false;
            return true;
        }

        private void SearchPartyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SearchParty();
        }

        private void SearchParty()
        {
            // These ref variables exist only because ShowPartyAdvanceSearchDialog takes them by
            // reference; only selectParty is read afterwards.
            int resultView = 1;
            int isShowDialog = 0;
            int Party2_Changed = 0;
            string custommerSearchText = string.Empty;
            Party selectParty = null;
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref resultView, ref isShowDialog, ref Party2_Changed, ref custommerSearchText, null, false, ref selectParty, Lorrania.BusinessObjects.Enums.PartySearchEnum.None, false);
            // A picked party becomes Party1 and is written into customerTextBox while IsProcessing
            // is set, and the form is then marked as edited; a null result leaves everything
            // unchanged.
            if (selectParty != null)
            {
                IsProcessing = true;
                QualityControl.Party1 = selectParty;
                customerTextBox.Text = QualityControl.Party1.Name;
                IsProcessing = false;
                ChangeEditStatus();
            }
        }

        private void AssociateButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With an Item and no receiving, sales order number or work order the association type
            // is ITEM; otherwise the last non-null of PurchaseOrderReceivingFK, SalesOrderNumber
            // and WorkOrderFK decides, so WO wins over SO and SO over PO. Without an Item, the
            // dialog opens with NONE and no record.
            if (QualityControl.Item != null )
            {
                if (QualityControl.PurchaseOrderReceivingFK == null && QualityControl.SalesOrderNumber == null && QualityControl.WorkOrderFK == null)
                {
                    var qualityControl = UIManager.UIManager.ShowADDQualityControlWindow(this.QualityControl, QualityControlDictionary.QCTypeEnum.ITEM);
                    if (qualityControl != null)
                    {
                        this.QualityControl = qualityControl;
                    }
                }
                else
                {
                    QualityControlDictionary.QCTypeEnum type = QualityControlDictionary.QCTypeEnum.NONE;
                    if (QualityControl.PurchaseOrderReceivingFK != null)
                    {
                        type = QualityControlDictionary.QCTypeEnum.PO;
                    }
                    if (QualityControl.SalesOrderNumber != null)
                    {
                        type = QualityControlDictionary.QCTypeEnum.SO;
                    }
                    if (QualityControl.WorkOrderFK != null)
                    {
                        type = QualityControlDictionary.QCTypeEnum.WO;
                    }
                    var qualityControl = UIManager.UIManager.ShowADDQualityControlWindow(QualityControl, type);
                    if (qualityControl != null)
                    {
                        this.QualityControl = qualityControl;
                    }
                }
            }
            else
            {
                var qualityControl = UIManager.UIManager.ShowADDQualityControlWindow(QualityControlDictionary.QCTypeEnum.NONE);
                if (qualityControl != null)
                {
                    this.QualityControl = qualityControl;
                }
            }
            // A returned record replaces QualityControl, and the open-existing setup reruns either
            // way, refreshing labels, the job combo, the document count and the tab state.
            SetupControlsForOpenExist();
            ChangeEditStatus();
        }

        private void AdjustInventoryButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddItemInventoryLocation();
        }

        private void AddItemInventoryLocation()
        {
            // Does nothing without an ItemFK; otherwise the item is reloaded by Id and passed to
            // the inventory adjustment window in edit mode.
            if (QualityControl.ItemFK == null)
            {
                return;
            }
            UIManager.UIManager.ShowInventoryAdjustment(new Util.InventoryParameter { Item = _itemManager.FindById(QualityControl.ItemFK.Value) }, Lorrania.BusinessObjects.Enums.FileMode.EditMode);
        }

        #endregion Buttons

        #region Report

        protected override Lorrania.Controls.LorraniaReport CreateReport(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            // A report is created only when the report division carries a Report, and it is always
            // the single quality control report design, whatever report was chosen.
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                report = new Lorrania.Client.QualityControls.Report.Design.SingleQualityControlReport();
            }
            return report;
        }

        protected override object LoadReportData(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            // Report data is the current record wrapped in a list, built by GetCurrentDataTable.
            return GetCurrentDataTable(reportDivision);
        }

        private object GetCurrentDataTable(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            // Returns null when there is no record, otherwise a one-element list holding the
            // current QualityControl.
            if (QualityControl == null)
            {
                return null;
            }

            List<QualityControl> _listQualityControl = new List<QualityControl>() { QualityControl };

            return _listQualityControl;
        }

        /// <summary>
        /// The override is empty, so no parameters are added to the report here.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {

        }

        #endregion Report

        #region Document

        private decimal GetDocumentCount()
        {
            // Counts the documents for the record through FindByQualityControlId, passing true as
            // the second argument; a missing record or a null list counts as zero.
            if (QualityControl == null)
            {
                return 0;
            }

            List<Document> documents = _documentManager.FindByQualityControlId(this.QualityControl.Id, true);
            if (documents == null)
            {
                return 0;
            }

            return documents.Count;
        }

        private void LoadDocumentAmount()
        {
            // Writes the count into documentButton's text through the Common Documents GUI text;
            // for example, two documents pass "2" as the argument.
            decimal amount = GetDocumentCount();
            documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", amount.ToString());
        }

        #endregion Documents
    }
}
