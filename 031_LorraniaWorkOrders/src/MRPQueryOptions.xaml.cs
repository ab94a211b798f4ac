/*
 * Lets the user pick an existing MRP run or start a new one, set its description, division and
 * requery flags, and then rebuild and save its detail rows. Saving goes through SaveData,
 * ValidateSaveData, SetCriteria and CreateMRPDetails. Detail rows come from sales order lines,
 * which are expanded through their router work centers (recursively for nested routers), and from
 * work order releases. A running net on hand is then computed per part, the MRP is saved, and it
 * is reloaded with its details into Criteria.MRP for the caller. The methods share _mrp,
 * _deleteMRPDetail and Criteria, so the build steps must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for MRPQueryOptions.xaml
    /// </summary>
    public partial class MRPQueryOptions
    {
        // Service instance
        private IItemManager _itemManager;
        /// <summary>
        /// Service managers are null until Initialize resolves them from ManagerFactory. Every
        /// load, save and delete path below calls through them.
        /// </summary>
        private IMRPManager _mrpManager;
        private IMRPDetailManager _mrpDetailManager;
        private IMRPQueryManager _mrpQueryManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        private IWorkOrderReleaseManager _workOrderReleaseManager;

        /// <summary>
        /// The MRP header currently being rebuilt. CreateMRP or CreateMRPDetails assign it, the
        /// detail builders append to its MRPDetailList, and SaveMRP replaces it with the copy
        /// reloaded from the store.
        /// </summary>
        private MRP _mrp;
        /// <summary>
        /// Supplied by the caller. SetCriteria writes the checkbox flags into it, the sales order
        /// query reads it, and CreateMRPDetails leaves the saved MRP with its reloaded details in
        /// Criteria.MRP.
        /// </summary>
        public MRPMainSearchCriteria Criteria;
        /// <summary>
        /// When true, SaveMRP deletes every stored detail row of _mrp before saving, so a rerun
        /// replaces the old rows instead of adding to them. It is reset to false for a new MRP.
        /// </summary>
        private bool _deleteMRPDetail;

        /// <summary>
        /// The criteria object is kept before the XAML is loaded, so it is available to every later
        /// step.
        /// </summary>
        public MRPQueryOptions(MRPMainSearchCriteria criteria)
        {
            Criteria = criteria;
            InitializeComponent();
        }

        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _mrpManager = ManagerFactory.GetInstance().GetManager<IMRPManager>();
            _mrpDetailManager = ManagerFactory.GetInstance().GetManager<IMRPDetailManager>();
            _mrpQueryManager = ManagerFactory.GetInstance().GetManager<IMRPQueryManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
            _deleteMRPDetail = false;
            // The managers are assigned before base.Initialize runs, so they are already set if
            // the base calls the overridden load and setup members from there.
            base.Initialize();
        }

        /// <summary>
        /// Loads Combos
        /// </summary>
        protected override void LoadControlsData()
        {
            // Both combos are filled here; SetupControls then picks default selections from the
            // items they hold.
            LoadMRPComboBoxData();
            LoadDivisionComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Load Mrp combo box
        /// </summary>
        private void LoadMRPComboBoxData()
        {
            IsProcessing = true;
            // The old source is cleared first, so a null result from FindAll leaves the combo
            // empty instead of showing a stale list. This matters when Delete reloads the combo.
            mrpComboBox.ItemsSource = null;
            var mrps = _mrpManager.FindAll();
            if (mrps != null)
            {
                mrpComboBox.ItemsSource = new ObservableCollection<MRP>(mrps);
            }
            // SetupMRPComboBox runs on every load, and its Columns.Clear keeps reloads from
            // duplicating the columns.
            SetupMRPComboBox();
            IsProcessing = false;
        }

        /// <summary>
        /// Setup Mrp combo box headers and display
        /// </summary>
        private void SetupMRPComboBox()
        {
            // Newest runs sort first. The selected text shows the description, while the drop-down
            // shows two columns: description and last run time.
            mrpComboBox.Items.SortDescriptions.Add(new SortDescription("MRPLastRunTime", ListSortDirection.Descending));
            mrpComboBox.DisplayMemberPath = "MRPDescription";
            mrpComboBox.Columns.Clear();

            // count is the insertion index for the next column, so the description column lands at
            // 0 and the last run time column at 1.
            var count = 0;
            var descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.NoPicker;
            descriptionColumn.Binding = new Binding("MRPDescription");
            descriptionColumn.Width = DataGridLength.Auto;
            mrpComboBox.Columns.Insert(count, descriptionColumn);
            count++;

            var lastRunDateColumn = new LorraniaDataGridDateTimeColumn();
            lastRunDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastRunTime"));
            lastRunDateColumn.ColumnMode = ColumnMode.NoPicker;
            lastRunDateColumn.Binding = new Binding("MRPLastRunTime");
            lastRunDateColumn.Width = DataGridLength.Auto;
            mrpComboBox.Columns.Insert(count, lastRunDateColumn);
            count++;
        }

        /// <summary>
        /// Loads DivisionCombo data
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;
            // Divisions come from the client cache rather than a service call and are loaded into
            // the inner ComboBox of the searchable control.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox.ComboBox });
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Setup controls data
        /// </summary>
        protected override void SetupControls()
        {
            // Default values
            displayForeCastOrdersCheckBox.IsChecked = true;
            displayPlannedOrdersCheckBox.IsChecked = true;
            doNotDisplayReworkOrdersCheckBox.IsChecked = true;
            doNotDisplayRMAOrdersCheckBox.IsChecked = true;
            excludeAllWorkOrdersCheckBox.IsChecked = false;
            includeWorkOrdersOnlyCheckBox.IsChecked = false;
            makeComponetEndOnStartDateCheckBox.IsChecked = false;
            splitSalesQuantityCheckBox.IsChecked = false;

            // The division defaults to the user's current division. If an MRP gets selected below,
            // the selection handler replaces this default with that MRP's division.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            // When any MRP exists, the most recently run one is preselected.
            if (mrpComboBox.Items.Count > 0)
            {
                // The cast relies on LoadMRPComboBoxData having set an ObservableCollection of MRP
                // as the source.
                var mrpItemsSource = mrpComboBox.ItemsSource as ObservableCollection<MRP>;
                var mrpList = mrpItemsSource.ToList();

                MRP records = null;

                // The loop keeps the first item and replaces it only when a later item has a
                // strictly greater MRPLastRunTime. For example, with run times T1 < T2 = T3, the
                // T2 item wins.
                for (var count = 0; count < mrpList.Count; count++)
                {
                    if (records == null)
                    {
                        records = mrpList[count];
                        continue;
                    }
                    if (records.MRPLastRunTime < mrpList[count].MRPLastRunTime)
                        records = mrpList[count];
                }
                // Setting SelectedItem raises MRPComboBox_SelectionChanged, which copies this
                // MRP's description and division into the form.
                mrpComboBox.SelectedItem = records;

                descriptionTextBox.TextBox.Text = records.MRPDescription;
            }
            base.SetupControls();
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Rows are built and saved only after validation passes. A false result from any step
            // keeps the dialog from treating the save as done.
            if (ValidateSaveData())
            {
                SetCriteria();
                return CreateMRPDetails();
            }
            return false;
        }

        /// <summary>
        /// Validate save data
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Only an exactly empty description is rejected; text made only of spaces passes.
            // Focus moves to the field the user must fix.
            if (descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }

            if (divisionComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDivisionDialogMessage"));
                divisionComboBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set criteria for MRP
        /// </summary>
        private void SetCriteria()
        {
            // Each checkbox is read with .Value, so each is expected to hold true or false, as
            // SetupControls sets them.
            Criteria.DisplayForecastOrders = displayForeCastOrdersCheckBox.IsChecked.Value;
            Criteria.DisplayPlannedOrders = displayPlannedOrdersCheckBox.IsChecked.Value;
            Criteria.DoNotDisplayReworkOrders = doNotDisplayReworkOrdersCheckBox.IsChecked.Value;
            Criteria.DoNotDisplayRMAOrders = doNotDisplayRMAOrdersCheckBox.IsChecked.Value;
            Criteria.ExcludeAllWorkOrders = excludeAllWorkOrdersCheckBox.IsChecked.Value;
            Criteria.IncludeWorkOrdersOnly = includeWorkOrdersOnlyCheckBox.IsChecked.Value;
            Criteria.MakeComponetEndOnStartDate = makeComponetEndOnStartDateCheckBox.IsChecked.Value;
            Criteria.SplitSalesQuantity = splitSalesQuantityCheckBox.IsChecked.Value;
        }

        /// <summary>
        /// Create Mrp details
        /// </summary>
        /// <returns></returns>
        private bool CreateMRPDetails()
        {
            // With no MRP selected, CreateMRP first saves a new header so that it has an Id. That
            // header stays in _mrp, while the combo selection stays empty, so the next block is
            // skipped.
            if (mrpComboBox.SelectedItem == null)
            {
                if (!CreateMRP())
                {
                    return false;
                }
            }
            // For an existing MRP, a fresh copy is loaded by Id and its run time, description and
            // division are updated.
            if (mrpComboBox.SelectedItem != null)
            {
                var mrp = mrpComboBox.SelectedItem as MRP;
                if (mrp == null)
                {
                    return false;
                }
                _mrp = _mrpManager.FindById(mrp.Id);
                if (_mrp == null)
                {
                    return false;
                }
                _mrp.MRPLastRunTime = DateTime.Now;
                _mrp.MRPDescription = descriptionTextBox.Text;
                var division = divisionComboBox.ComboBox.SelectedItem as Division;

                // The Division object is replaced only when the chosen Id differs from the stored
                // DivisionFK. The matching entry is looked up in the cached division list.
                if (division.Id != _mrp.DivisionFK.Value)
                {
                    _mrp.Division =
                        CachedData.DivisionList.Where(d => d.Id == division.Id).FirstOrDefault();
                }

                // The boolean result decides whether SaveMRP deletes the MRP's stored detail rows
                // before saving the rebuilt ones.
                _deleteMRPDetail = _mrpDetailManager.FindByMRPId1(_mrp.Id);
                _mrp.IsChanged = true;
            }
            // The rows are always rebuilt from scratch into an empty list; old rows are never
            // merged in.
            _mrp.MRPDetailList = new ObservableCollection<MRPDetail>();

            // Sales order rows and their router components come first, then work order release
            // rows. CalculateNetOnHand needs the complete list, so it runs only after both.
            CreateSOMRPDetailsList();
            CreateWOMRPDetailsList();
            CalculateNetOnHand();
            if (!SaveMRP())
            {
                return false;
            }
            // The caller gets a freshly loaded MRP with the details read back from the store, not
            // the in-memory rows built above.
            Criteria.MRP = _mrpManager.FindById(_mrp.Id);
            Criteria.MRP.MRPDetailList = new ObservableCollection<MRPDetail>();

            var detailList = _mrpDetailManager.FindByMRPId(_mrp.Id);
            if (detailList != null)
                Criteria.MRP.MRPDetailList = new ObservableCollection<MRPDetail>(detailList);
            return true;
        }

        /// <summary>
        /// Create Mrp details for Work orders
        /// </summary>
        private void CreateWOMRPDetailsList()
        {
            // Without the release manager, no work order rows are added and the MRP holds sales
            // order rows only.
            if (_workOrderReleaseManager == null)
            {
                return;
            }
            var resultBySalesOrderLine = _workOrderReleaseManager.FindForMRP();

            var rLength = resultBySalesOrderLine.Count;

            for (var rowCounter = 0; rowCounter < rLength; rowCounter++)
            {
                var detail = new MRPDetail();
                var woRelease = resultBySalesOrderLine[rowCounter];

                // A new MRP has no usable Id yet, so each detail links to the object itself;
                // otherwise it stores the foreign key. CreateSOMRPDetailsList and
                // CreateMRPDetailFromRouter use the same rule.
                if (_mrp.IsNew)
                    detail.MRP = _mrp;
                else
                    detail.MRPFK = _mrp.Id;

                detail.CustomerName = woRelease.WorkOrder.Party.Name;

                detail.WorkOrderDueDate = woRelease.WorkOrder.DueDate;

                // Lead days come from Router1.ProductDays and default to 0. With 0, the start date
                // equals the due date.
                var leadDays = 0;
                if (woRelease.Router1 != null && woRelease.Router1.ProductDays != null)
                    leadDays = woRelease.Router1.ProductDays.Value;

                // A release without a due date is treated as due today. Its start date is then
                // counted back by lead days through CalculateDate.GetPastDate. For example, a due
                // date of day 20 with ProductDays 4 gives a start date 4 days earlier, as
                // GetPastDate counts.
                var pDueDate = DateTime.Today;  
                if (woRelease.DueDate != null)
                    pDueDate = woRelease.DueDate.Value;
                if (woRelease.Router != null)
                    detail.AssemblyPartNumber = woRelease.Router.PartNumber;
                detail.PartDueDate = pDueDate;
                detail.PartStartDate = CalculateDate.GetPastDate(pDueDate, leadDays, UserContext);
                detail.ItemFK = woRelease.ItemFK;
                if (woRelease.Router1 != null)
                    detail.PartNumber = woRelease.Router1.PartNumber;
                detail.RouterFK = woRelease.RouterFK;
                detail.QuantityShipped = woRelease.QuantityShipped;
                detail.QuantityFab = woRelease.QuantityToFabricate;
                detail.QuantityPull = woRelease.QuantityToPull;
                detail.WorkOrderDueDate = woRelease.WorkOrder.DueDate;
                detail.WorkOrderFK = woRelease.WorkOrder.Id;
                detail.WorkOrderNumber = woRelease.WorkOrder.WorkOrderNumber;
                detail.WorkOrderReleaseFK = woRelease.Id;

                // Inventory figures and stock size are copied only when Item1 is present.
                // Otherwise they stay null, and CalculateNetOnHand treats a null on hand as 0.
                // QuantityDue is never set for these rows, so they add no demand to the net on
                // hand.
                if (woRelease.Item1 != null)
                {
                    detail.QuantityOrdered = woRelease.Item1.ItemInventory.QuantityOrdered;
                    detail.QuantityDemand = woRelease.Item1.ItemInventory.QuantityDemand;
                    detail.QuantityOnHand = woRelease.Item1.ItemInventory.QuantityOnHand;
                    detail.QuantityReserved = woRelease.Item1.ItemInventory.QuantityReserved;
                    detail.QuantityWorkInProcess = woRelease.Item1.ItemInventory.QuantityWorkInProcess;
                    detail.StockLength = woRelease.Item1.StockLength;
                    detail.StockWidth = woRelease.Item1.StockWidth;
                }
                _mrp.MRPDetailList.Add(detail);
            }
        }

        /// <summary>
        /// Create MRP detils for sales order
        /// </summary>
        private void CreateSOMRPDetailsList()
        {
            // One detail row is built per row of the sales order line query, which is filtered by
            // Criteria.
            var dsResults = _mrpQueryManager.FindBySalesOrderLine(Criteria);

            var rLength = dsResults.Rows.Count;

            for (var rowCounter = 0; rowCounter < rLength; rowCounter++)
            {
                var detail = new MRPDetail();

                if (_mrp.IsNew)
                    detail.MRP = _mrp;
                else
                    detail.MRPFK = _mrp.Id;
                // Database nulls turn into empty strings through ToString, which is why the
                // optional columns below are compared with string.Empty. These four keys are
                // converted without that check, so each row must carry them.
                detail.ItemFK = Convert.ToInt32(dsResults.Rows[rowCounter]["Item_ItemPK"].ToString());
                detail.SalesOrderFK = Convert.ToInt32(dsResults.Rows[rowCounter]["SalesOrder_SalesOrderPK"].ToString());
                detail.SalesOrderLineFK = Convert.ToInt32(dsResults.Rows[rowCounter]["SalesOrderLine_SalesOrderLinePK"].ToString());
                detail.SalesOrderLineLotFK = Convert.ToInt32(dsResults.Rows[rowCounter]["SalesOrderLineLot_SalesOrderLineLotPK"].ToString());
                // The lot due date is used as both the order due date and the part due date. The
                // start date is counted back from it by Router_ProductDays, or by 0 days when that
                // column is empty. Without a due date, PartStartDate stays unset.
                if (dsResults.Rows[rowCounter]["SalesOrderLineLot_DueDate"].ToString() != string.Empty)
                {
                    detail.DueDate = Convert.ToDateTime(dsResults.Rows[rowCounter]["SalesOrderLineLot_DueDate"].ToString());
                    detail.PartDueDate = Convert.ToDateTime(dsResults.Rows[rowCounter]["SalesOrderLineLot_DueDate"].ToString());
                    var leadDays = 0;

                    if (dsResults.Rows[rowCounter]["Router_ProductDays"].ToString() != string.Empty)
                    {
                        leadDays = Convert.ToInt32(dsResults.Rows[rowCounter]["Router_ProductDays"].ToString());
                    }
                    detail.PartStartDate = CalculateDate.GetPastDate(detail.PartDueDate.Value, leadDays, UserContext);
                }

                detail.QuantityShipped = 0;
                if (dsResults.Rows[rowCounter]["SalesOrderLine_QuantityShipped"].ToString() != string.Empty)
                {
                    detail.QuantityShipped = Convert.ToDecimal(dsResults.Rows[rowCounter]["SalesOrderLine_QuantityShipped"].ToString());
                }
                if (dsResults.Rows[rowCounter]["SalesOrderLineLot_ExpectedReleaseDate"].ToString() != string.Empty)
                {
                    detail.ExpectedReleaseDate = Convert.ToDateTime(dsResults.Rows[rowCounter]["SalesOrderLineLot_ExpectedReleaseDate"].ToString());
                }
                detail.CustomerName = dsResults.Rows[rowCounter]["Party_Name"].ToString();
                detail.JobNumber = dsResults.Rows[rowCounter]["SalesOrderLine_JobNumber"].ToString();
                detail.ItemNumber = dsResults.Rows[rowCounter]["ItemNumber_ItemName"].ToString();
                if (dsResults.Rows[rowCounter]["SalesOrderLine_LineReferenceNumber"].ToString() != string.Empty)
                {
                    detail.LineReferenceNumber = Convert.ToInt32(dsResults.Rows[rowCounter]["SalesOrderLine_LineReferenceNumber"].ToString());
                }
                detail.PartNumber = dsResults.Rows[rowCounter]["SalesOrderLine_PartNumber"].ToString();
                detail.Revision = dsResults.Rows[rowCounter]["SalesOrderLine_Revision"].ToString();
                detail.WorkOrderNumber = dsResults.Rows[rowCounter]["SalesOrderLineLot_WorkOrderNumber"].ToString();
                // Empty stock size, due, on hand, ordered, reserved and work-in-process columns
                // become 0. Demand, fab and pull start at 0.
                detail.StockLength = dsResults.Rows[rowCounter]["Item_StockLength"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["Item_StockLength"].ToString()) : 0;
                detail.StockWidth = dsResults.Rows[rowCounter]["Item_StockWidth"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["Item_StockWidth"].ToString()) : 0;
                detail.QuantityDemand = 0;
                detail.QuantityDue = dsResults.Rows[rowCounter]["SalesOrderLineLot_QuantityDue"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["SalesOrderLineLot_QuantityDue"].ToString()) : 0;
                detail.QuantityFab = 0;
                detail.QuantityOnHand = dsResults.Rows[rowCounter]["ItemInventory_QuantityOnHand"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["ItemInventory_QuantityOnHand"].ToString()) : 0;
                detail.QuantityOrdered = dsResults.Rows[rowCounter]["SalesOrderLine_QuantityOrdered"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["SalesOrderLine_QuantityOrdered"].ToString()) : 0;
                // QuantityNeeded starts as the ordered quantity; CalculateNetOnHand later
                // overwrites it.
                detail.QuantityNeeded = detail.QuantityOrdered;
                detail.QuantityPull = 0;
                detail.QuantityReserved = dsResults.Rows[rowCounter]["ItemInventory_QuantityReserved"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["ItemInventory_QuantityReserved"].ToString()) : 0;
                detail.QuantityWorkInProcess = dsResults.Rows[rowCounter]["ItemInventory_QuantityWorkInProcess"].ToString() != string.Empty ? Convert.ToDecimal(dsResults.Rows[rowCounter]["ItemInventory_QuantityWorkInProcess"].ToString()) : 0;


                detail.AssemblyPartNumber = string.Empty;
                // RouterFK stays null when the line has no router, which blocks the component
                // expansion below.
                if (dsResults.Rows[rowCounter]["Router_RouterPK"].ToString() != string.Empty)
                    detail.RouterFK = Convert.ToInt32(dsResults.Rows[rowCounter]["Router_RouterPK"].ToString());

                var wo = dsResults.Rows[rowCounter]["SalesOrderLineLot_WorkOrderNumber"].ToString();

                // The sales order row is added before its components. Order does not matter here,
                // because CalculateNetOnHand sorts a copy of the list.
                _mrp.MRPDetailList.Add(detail);

                // Components are expanded only for lines with a router and no work order number on
                // the lot.
                if (detail.RouterFK != null && wo == string.Empty)
                {
                    var resultsRouterWorkCenter = _routerWorkCenterManager.FindByRouterId(detail.RouterFK.Value, FindByRouterTypeId.MRP);
                    for (var rowCounter1 = 0; rowCounter1 < resultsRouterWorkCenter.Count; rowCounter1++)
                    {
                        var rwc = resultsRouterWorkCenter[rowCounter1];
                        // A work center without QuantityRequired counts as 1 per parent.
                        var quantity = 1m;
                        if (rwc.QuantityRequired != null)
                            quantity = rwc.QuantityRequired.Value;

                        // The component is due two days before the parent start, or before today
                        // when the parent has no start date. It then starts ProductDays (default
                        // 1) before that. For example, a parent start of day 10 with ProductDays 3
                        // gives due day 8 and start day 5, as GetPastDate counts.
                        var sDate = CalculateDate.GetPastDate(detail.PartStartDate ?? DateTime.Today, 2, UserContext);

                        var leadDays = 1;
                        if (rwc.Router != null && rwc.Router.ProductDays != null)
                            leadDays = rwc.Router.ProductDays.Value;

                        var cDate = CalculateDate.GetPastDate(sDate, leadDays, UserContext);

                        // CreateMRPDetailFromRouter takes the completion date before the start
                        // date. So sDate becomes the component's PartDueDate and cDate its
                        // PartStartDate, and the parent line's part number is recorded as the
                        // assembly.
                        CreateMRPDetailFromRouter(detail, rwc, quantity, sDate, cDate, detail.PartNumber);

                        // When the work center points to its own router, that router's work
                        // centers are expanded one level deeper. The component's start date
                        // becomes their parent start date.
                        if (rwc.ItemRouterFK == null) continue;
                        var rChildren = _routerWorkCenterManager.FindByRouterId(rwc.ItemRouterFK.Value, FindByRouterTypeId.MRP);

                        if (rChildren.Count > 0)
                            GetRouterChildren(detail, rwc.ItemRouterFK.Value, rChildren, quantity, cDate, rwc.ItemRouter.PartNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Get Router children
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="routerID"></param>
        /// <param name="resultsRouterWorkCenter"></param>
        /// <param name="quantity"></param>
        /// <param name="parentStartDate"></param>
        /// <param name="parentPartNumber"></param>
        private void GetRouterChildren(MRPDetail detail, int routerID, List<RouterWorkCenter> resultsRouterWorkCenter, decimal quantity, DateTime parentStartDate, string parentPartNumber)
        {
            // Adds one detail per work center of a nested router, then recurses into any router
            // that work center points to. Every level is still attached to the original sales
            // order detail. At each level the dates move back by two days plus the lead days from
            // the level above.
            var rLength = resultsRouterWorkCenter.Count;

            for (var rowCounter = 0; rowCounter < rLength; rowCounter++)
            {
                var rwc = resultsRouterWorkCenter[rowCounter];
                var new_qty = 1m;
                if (rwc.QuantityRequired != null)
                    new_qty = rwc.QuantityRequired.Value;

                // Quantities accumulate down the tree. A parent quantity of 2 and a
                // QuantityRequired of 3 give 6, while a parent quantity of 1 or less leaves the
                // work center's own quantity unchanged.
                if (quantity > 1)
                    new_qty = new_qty * quantity;

                // The child is due two days before the parent's start and starts ProductDays
                // (default 1) before that. The argument order below stores startDate as
                // PartDueDate and completionDate as PartStartDate.
                var startDate = CalculateDate.GetPastDate(parentStartDate, 2, UserContext);

                var leadDays = 1;
                if (rwc.Router != null && rwc.Router.ProductDays != null)
                {
                    leadDays = rwc.Router.ProductDays.Value;
                }

                var completionDate = CalculateDate.GetPastDate(startDate, leadDays, UserContext);

                // parentPartNumber is the part number of the router one level up, recorded as the
                // assembly for this row.
                CreateMRPDetailFromRouter(detail, rwc, new_qty, startDate, completionDate, parentPartNumber);

                //Recursively get more mrp child details.
                if (rwc.ItemRouterFK == null) continue;
                // Recursion ends when a work center has no ItemRouterFK or the referenced router
                // has no work centers.
                var rChildren = _routerWorkCenterManager.FindByRouterId(rwc.ItemRouterFK.Value, FindByRouterTypeId.MRP);

                if (rChildren.Count > 0)
                    GetRouterChildren(detail, rwc.ItemRouterFK.Value, rChildren, new_qty, completionDate, rwc.ItemRouter.PartNumber);
            }
        }

        /// <summary>
        /// Calculate NetOnHand
        /// </summary>
        private void CalculateNetOnHand()
        {
            // OrderBy is a stable sort and each call re-sorts the whole sequence. The last key
            // therefore wins: rows group by PartNumber, then PartStartDate, then JobNumber.
            var detailDict = _mrp.MRPDetailList.OrderBy(r => r.JobNumber).OrderBy(r => r.PartStartDate).OrderBy(r => r.PartNumber);
            var details = detailDict.ToList();

            // The results are written onto the same detail objects held in _mrp.MRPDetailList;
            // only the copied list is sorted.
            var partNumber = string.Empty;
            decimal netOnHand = 0;

            for (var rowCounter = 0; rowCounter < details.Count; rowCounter++)
            {
                var result = details[rowCounter];
                decimal qd = 0;
                decimal qf = 0;
                decimal qoh = 0;
                decimal qp = 0;

                if (result.QuantityDue != null)
                    qd = result.QuantityDue.Value;
                if (result.QuantityFab != null)
                    qf = result.QuantityFab.Value;
                if (result.QuantityOnHand != null)
                    qoh = result.QuantityOnHand.Value;
                if (result.QuantityPull != null)
                    qp = result.QuantityPull.Value;

                // The first row of each part starts the balance from its own on hand plus fab,
                // minus pull and due. On hand and pull are counted once per part.
                if (partNumber != result.PartNumber)
                {
                    netOnHand = 0;
                    partNumber = result.PartNumber;
                    netOnHand = (qoh + qf) - (qp + qd);
                }
                else
                {
                    // Each later row of the same part carries the balance forward, adding fab and
                    // subtracting due. For example, on hand 10, pull 2 and due 5 give 3; a next
                    // row due 6 gives -3.
                    netOnHand = (netOnHand + qf) - qd;
                }

                result.NetOnHand = netOnHand;
                // A positive balance needs nothing. Zero or a shortfall sets the need to the
                // absolute balance, so -3 becomes a need of 3.
                if (netOnHand > 0)
                {
                    result.QuantityNeeded = 0;
                }
                else
                {
                    result.QuantityNeeded = Math.Abs(netOnHand);
                }

                details.RemoveAt(rowCounter);
                details.Insert(rowCounter, result);
            }
        }

        /// <summary>
        /// Create Mrp
        /// </summary>
        /// <returns></returns>
        private bool CreateMRP()
        {
            // The new header is saved at once so that it gets an Id. _deleteMRPDetail is false
            // because a new MRP has no stored details to remove.
            _mrp = new MRP();
            _mrp.MRPDescription = descriptionTextBox.Text;
            _mrp.MRPLastRunTime = DateTime.Now;

            var division = divisionComboBox.ComboBox.SelectedItem as Division;
            // The division is known to be set here, because ValidateSaveData rejects a missing
            // one.
            _mrp.DivisionFK = division.Id;
            _deleteMRPDetail = false;
            return SaveMRP();
        }

        /// <summary>
        /// Save Mrp
        /// </summary>
        /// <returns></returns>
        private bool SaveMRP()
        {
            // Old detail rows are deleted before the header and its new detail list are saved.
            // IsEdit is cleared only when the save succeeds.
            if (_mrp != null && _mrpManager != null)
            {
                IsProcessing = true;
                try
                {
                    if (_deleteMRPDetail)
                    {

                        _mrpDetailManager.DeleteAllByMRPID(_mrp.Id);
                    }
                    _mrpManager.Save(_mrp);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // Any exception is shown with its full text, the processing flag is cleared,
                    // and false stops the calling save path.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            // _mrp is replaced with the stored copy, so later steps and callers see the persisted
            // Id and state.
            _mrp = _mrpManager.FindById(_mrp.Id);
            return true;
        }

        /// <summary>
        /// Mrp combo box on selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MRPComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Choosing an MRP copies its description and division into the form. Clearing the
            // selection blanks both, which makes the next save create a new MRP.
            var mrp = mrpComboBox.SelectedItem as MRP;

            descriptionTextBox.Text = (mrp == null ? string.Empty : mrp.MRPDescription);
            divisionComboBox.ComboBox.SelectedItem = (mrp == null ? null : mrp.Division);
        }

        /// <summary>
        /// Delete
        /// </summary>
        protected override void Delete()
        {
            var selectedMRP = mrpComboBox.SelectedItem as MRP;

            if (selectedMRP == null)
            {
                return;
            }

            // The index is taken before deleting and refers to the sorted view, newest run first.
            if (ConfirmDelete())
            {
                var selectedIndex = mrpComboBox.SelectedIndex;
                if (DeleteData())
                {
                    // After a reload, the entry just above the deleted one is selected; for
                    // example, deleting index 3 selects 2. Deleting index 0 selects the new first
                    // item when any remain; otherwise -1 leaves nothing selected.
                    selectedIndex = selectedIndex - 1;
                    LoadMRPComboBoxData();

                    if (mrpComboBox.Items.Count >= 1 && selectedIndex == -1)
                        selectedIndex = 0;

                    mrpComboBox.SelectedIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// Delete data
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            var mrp = mrpComboBox.SelectedItem as MRP;

            if (mrp != null && _mrpManager != null)
            {
                // Detail rows are removed before the header. Success, or having no MRP selected,
                // returns true; an exception shows an error and returns false.
                var deleteMRPDetail = _mrpDetailManager.FindByMRPId1(mrp.Id);

                IsProcessing = true;
                try
                {
                    if (deleteMRPDetail)
                    {
                        _mrpDetailManager.DeleteAllByMRPID(mrp.Id);
                    }
                    _mrpManager.Delete(mrp);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Create Mrp details for router
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="rwc"></param>
        /// <param name="quantity"></param>
        /// <param name="completionDate"></param>
        /// <param name="startDate"></param>
        /// <param name="parentPartNumber"></param>
        private void CreateMRPDetailFromRouter(MRPDetail detail, RouterWorkCenter rwc, decimal quantity, DateTime completionDate, DateTime startDate, string parentPartNumber)
        {
            // Builds one component row that copies the sales order keys, dates, customer, job,
            // item number and work order number from the top-level detail. Its own dates, part,
            // inventory figures and quantities come from the work center.
            var newDetail = new MRPDetail();

            if (_mrp.IsNew)
                newDetail.MRP = _mrp;
            else
                newDetail.MRPFK = _mrp.Id;

            // When both are present, the router's ItemFK overwrites the work center's ItemFK.
            if (rwc.Item != null)
                newDetail.ItemFK = rwc.ItemFK;
            if (rwc.Router != null)
                newDetail.ItemFK = rwc.Router.ItemFK;

            newDetail.SalesOrderFK = detail.SalesOrderFK;
            newDetail.SalesOrderLineFK = detail.SalesOrderLineFK;
            newDetail.SalesOrderLineLotFK = detail.SalesOrderLineLotFK;
            newDetail.DueDate = detail.DueDate;
            newDetail.PartDueDate = completionDate;
            newDetail.ExpectedReleaseDate = detail.ExpectedReleaseDate;
            newDetail.PartStartDate = startDate;
            newDetail.CustomerName = detail.CustomerName;
            newDetail.JobNumber = detail.JobNumber;
            newDetail.ItemNumber = detail.ItemNumber;


            Item item = null;

            // The item read for part number and inventory comes from the work center's Item. When
            // ItemRouter carries an ItemFK, that item is loaded instead and wins.
            if (rwc.Item != null)
            {
                item = _itemManager.FindById(rwc.Item.Id);
            }
            if (rwc.ItemRouter != null)
            {
                if (rwc.ItemRouter.ItemFK != null)
                {
                    item = _itemManager.FindById(rwc.ItemRouter.ItemFK.Value);
                }
            }
            if (item != null)
            {
                newDetail.PartNumber = item.PartNumber;
                newDetail.QuantityOrdered = item.ItemInventory.QuantityOrdered;
                newDetail.QuantityDemand = item.ItemInventory.QuantityDemand;
                newDetail.QuantityOnHand = item.ItemInventory.QuantityOnHand;
                newDetail.QuantityPull = item.ItemInventory.QuantityPull;
                newDetail.QuantityReserved = item.ItemInventory.QuantityReserved;
                newDetail.QuantityWorkInProcess = item.ItemInventory.QuantityWorkInProcess;
            }
            newDetail.Revision = rwc.Revision;
            newDetail.WorkOrderNumber = detail.WorkOrderNumber;
            // Due and needed are the top-level ordered quantity times the accumulated quantity.
            // For example, ordered 10 with quantity 6 gives 60. CalculateNetOnHand later
            // overwrites QuantityNeeded.
            newDetail.QuantityDue = detail.QuantityOrdered * quantity;
            newDetail.QuantityNeeded = detail.QuantityOrdered * quantity;
            newDetail.QuantityFab = 0;
            newDetail.QuantityShipped = detail.QuantityShipped;
            newDetail.AssemblyPartNumber = parentPartNumber;
            _mrp.MRPDetailList.Add(newDetail);
        }
    }
}
