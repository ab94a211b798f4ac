/*
 * Lets the user pick an item, lists the work orders, sales order lines and purchase order
 * receivings that the quality control manager finds for it, and turns the chosen row into
 * references on a QualityControl before closing with an OK result. The QC type given to the
 * constructor fixes, in SetupControls, which order kinds are searched and whether the item may be
 * changed. The chosen item (_item) drives everything: it feeds every grid load, enables
 * add-by-part-number, and decides whether a check box change reloads the grid or opens the search
 * dialog. Initialize fetches the managers that the load and double-click paths call without null
 * checks. The last accepted advanced search settings are kept in fields and offered again on the
 * next search.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.QualityControlDictionary;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

#endregion // using

namespace Lorrania.Client.QualityControls
{
    /// <summary>
    /// AddQualityControl class
    /// </summary>
    public partial class AddQualityControl : LorraniaWindowUserControl
    {
        #region Properties

        /// <summary>
        /// The QC being filled in. It stays null for a new QC until CreateQC runs, and callers read
        /// it after the dialog closes with OK.
        /// </summary>
        public QualityControl QualityControl { get; set; }

        #endregion // Properties

        #region Fields

        private IDivisionManager _divisionManager;
        private IItemManager _itemManager;
        private IQualityControlManager _qualityControlManager;
        private IPurchaseOrderReceivingManager _purchaseOrderReceivingManager;
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderManager _salesOrderManager;
        private IWorkOrderManager _workOrderManager;
        
        /// <summary>
        /// Row currently selected in the results grid, kept up to date by the SelectionChanged
        /// handler. A double-click acts on this row.
        /// </summary>
        private AddQCSearch _addQCSearch;
        /// <summary>
        /// Item whose orders are listed. While it is null, addByPartNumberButton is disabled and
        /// check box changes open the item search instead of reloading the grid.
        /// </summary>
        private Item _item;
        /// <summary>
        /// Read in SetupControls to choose which order kinds are checked and which search controls
        /// stay usable.
        /// </summary>
        private QCTypeEnum _qcTypeEnum;

        /// <summary>
        /// These five fields hold the settings from the last advanced search that returned an item.
        /// SearchItem passes them back, so the dialog reopens with the same choices.
        /// </summary>
        private bool _includeAllDivisions;
        private bool _includeArchive;
        private int _searchType;
        private int _searchBy;
        private int _searchAt;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Starts a new QC: no item and no QualityControl yet. CreateQC builds the QualityControl
        /// once the user commits.
        /// </summary>
        public AddQualityControl(QCTypeEnum qcTypeEnum)
            : base(UIManager.UIManager.CurrentUserContext)
        {
            _qcTypeEnum = qcTypeEnum;
            InitializeComponent();
        }

        /// <summary>
        /// Edits an existing QC. Its item is copied to _item so SetupControls fills in the part
        /// number and loads the grid at once; qc must not be null because qc.Item is read.
        /// </summary>
        public AddQualityControl(QualityControl qc, QCTypeEnum qcTypeEnum)
            : base(UIManager.UIManager.CurrentUserContext)
        {
            QualityControl = qc;
            _item = qc.Item;
            _qcTypeEnum = qcTypeEnum;
            InitializeComponent();
        }

        #endregion // Constructors

        #region Methods

        public override void Initialize()
        {
            // Every manager comes from the shared ManagerFactory instance.
            _divisionManager = ManagerFactory.GetInstance().GetManager<IDivisionManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _purchaseOrderReceivingManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
            _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            base.Initialize();
        }

        protected override void SetupControls()
        {
            // The check box handlers return while IsProcessing is true, so setting IsChecked below
            // does not trigger a grid load or the item search.
            IsProcessing = true;
            
            switch (_qcTypeEnum)
            {
                // BOM and Job search all three order kinds and leave the item editable.
                case QCTypeEnum.BOM:
                    purchaseOrderReceivingCheckBox.IsChecked = true;
                    salesOrderCheckBox.IsChecked = true;
                    workOrderCheckBox.IsChecked = true;
                    break;
                case QCTypeEnum.Job:
                    purchaseOrderReceivingCheckBox.IsChecked = true;
                    salesOrderCheckBox.IsChecked = true;
                    workOrderCheckBox.IsChecked = true;
                    break;
                // Order-specific types search only their own order kind. They also disable the
                // item search, make the part number read-only and hide add-by-part-number, so the
                // item cannot be changed.
                case QCTypeEnum.PurchaseOrderReceiving:
                    purchaseOrderReceivingCheckBox.IsChecked = true;
                    salesOrderCheckBox.IsChecked = false;
                    workOrderCheckBox.IsChecked = false;
                    salesOrderCheckBox.IsEnabled = false;
                    workOrderCheckBox.IsEnabled = false;
                    searchItemButton.IsEnabled = false;
                    searchPartNumberTextBox.IsReadOnly = true;
                    addByPartNumberButton.Visibility = Visibility.Collapsed;
                    break;
                case QCTypeEnum.SalesOrderAgents:
                    purchaseOrderReceivingCheckBox.IsChecked = false;
                    salesOrderCheckBox.IsChecked = true;
                    workOrderCheckBox.IsChecked = false;
                    purchaseOrderReceivingCheckBox.IsEnabled = false;
                    workOrderCheckBox.IsEnabled = false;
                    searchItemButton.IsEnabled = false;
                    searchPartNumberTextBox.IsReadOnly = true;
                    addByPartNumberButton.Visibility = Visibility.Collapsed;
                    break;
                case QCTypeEnum.WorkOrder:
                    purchaseOrderReceivingCheckBox.IsChecked = false;
                    salesOrderCheckBox.IsChecked = false;
                    workOrderCheckBox.IsChecked = true;
                    purchaseOrderReceivingCheckBox.IsEnabled = false;
                    salesOrderCheckBox.IsEnabled = false;
                    searchItemButton.IsEnabled = false;
                    searchPartNumberTextBox.IsReadOnly = true;
                    addByPartNumberButton.Visibility = Visibility.Collapsed;
                    break;
            }

            // Only happens when the second constructor supplied a QC with an item; a new QC starts
            // with an empty grid.
            if (_item != null)
            {
                searchPartNumberTextBox.Text = _item.PartNumber;
                LoadQCDataGridData();
            }

            IsProcessing = false;

            SetMainButtonsStatus();

            base.SetupControls();
        }

        /// <summary>
        /// Queries by _item.Id with the three order-kind flags and the open-orders flag, so _item
        /// must be set. Reading IsChecked.Value throws if a check box is in its null
        /// (indeterminate) state.
        /// </summary>
        private void LoadQCDataGridData()
        {
            IsProcessing = true;

            // Cleared first, so a null result leaves the grid empty instead of showing the
            // previous item's rows.
            resultsForQCDataGrid.ItemsSource = null;

            var qcs = _qualityControlManager.FindForADDQC(
                workOrderCheckBox.IsChecked.Value,
                salesOrderCheckBox.IsChecked.Value,
                purchaseOrderReceivingCheckBox.IsChecked.Value,
                showOnlyOpenOrdersCheckBox.IsChecked.Value,
                _item.Id);

            if (qcs != null)
            {
                resultsForQCDataGrid.ItemsSource =
                    new ObservableCollection<AddQCSearch>(qcs);
            }

            // Columns are rebuilt on every load, after ItemsSource is set.
            SetupRecentViewDataGrid();

            IsProcessing = false;
        }

        private void SetupRecentViewDataGrid()
        {
            // Clearing first stops repeated loads from adding duplicate columns.
            resultsForQCDataGrid.Columns.Clear();

            // Each Insert uses the running index, so the columns land in order 0 to 3: work order,
            // sales order, receiving number, status. Their bindings must match AddQCSearch
            // property names.
            int columnIndex = 0;

            var workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrder"));
            workOrderNumberColumn.ColumnMode = ColumnMode.Star;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            resultsForQCDataGrid.Columns.Insert(columnIndex, workOrderNumberColumn);
            columnIndex++;

            var salesOrderNumberColumn = new LorraniaDataGridTextColumn();
            salesOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrder"));
            salesOrderNumberColumn.ColumnMode = ColumnMode.Star;
            salesOrderNumberColumn.Binding = new System.Windows.Data.Binding("SalesOrderNumber");
            salesOrderNumberColumn.Width = DataGridLength.Auto;
            resultsForQCDataGrid.Columns.Insert(columnIndex, salesOrderNumberColumn);
            columnIndex++;

            var purchaseOrderReceivingNumberColumn = new LorraniaDataGridTextColumn();
            purchaseOrderReceivingNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceivingNumberShort"));
            purchaseOrderReceivingNumberColumn.ColumnMode = ColumnMode.Star;
            purchaseOrderReceivingNumberColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderReceivingNumber");
            purchaseOrderReceivingNumberColumn.Width = DataGridLength.Auto;
            resultsForQCDataGrid.Columns.Insert(columnIndex, purchaseOrderReceivingNumberColumn);
            columnIndex++;

            var statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.Star;
            statusColumn.Binding = new System.Windows.Data.Binding("Status");
            statusColumn.Width = DataGridLength.Auto;
            resultsForQCDataGrid.Columns.Insert(columnIndex, statusColumn);
            columnIndex++;

            // User preferences are applied only after all four columns exist.
            resultsForQCDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Creates the QC if needed, then checks the row's receiving, sales order and work order
        /// numbers in that order; each block whose number is set fills in the QC and sets an OK
        /// result. A failed lookup returns early and leaves the window open, with QualityControl
        /// already created if it was null.
        /// </summary>
        private void ResultsForQCDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {            
            if (_addQCSearch == null)
            {
                return;
            }

            if (QualityControl == null)
            {
                CreateQC();
            }

            if (_addQCSearch.PurchaseOrderReceivingNumber != null)
            {
                // Reading .Value throws InvalidOperationException if the row has a receiving
                // number but no receiving line number.
                var poReceivingLine = _purchaseOrderReceivingLineManager.FindById(_addQCSearch.PurchaseOrderReceivingLineNumber.Value);

                if (poReceivingLine == null)
                {
                    return;
                }

                var poReceving = _purchaseOrderReceivingManager.FindById(_addQCSearch.PurchaseOrderReceivingNumber.Value);

                if (poReceving == null)
                {
                    return;
                }

                // Division comes from the loaded object, else from its DivisionFK looked up in the
                // cached list, else from the user's current division. For example, Division null
                // and DivisionFK 7 gives the cached division with Id 7, or null if 7 is not
                // cached.
                Division division = null;

                if (poReceving.Division != null)
                {
                    division = poReceving.Division;
                }
                else if (poReceving.Division == null && poReceving.DivisionFK != null)
                {
                    division = CachedData.DivisionList.Where(dl => dl.Id == poReceving.DivisionFK.Value).FirstOrDefault();
                } 
                else
                {
                    division = UserContext.CurrentDivision;
                }

                // Receiving and line are loaded again by id rather than reusing the objects
                // already loaded above.
                QualityControl.PurchaseOrderReceiving = _purchaseOrderReceivingManager.FindById(poReceving.Id);
                QualityControl.PurchaseOrderReceivingLine = _purchaseOrderReceivingLineManager.FindById(poReceivingLine.Id);
                QualityControl.Division = division;
                // For receivings, the QC job number comes from the line's LineReferenceNumber.
                QualityControl.JobNumber = poReceivingLine.LineReferenceNumber;
                
                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            } 

            if (_addQCSearch.SalesOrderNumber != null)
            {
                var salesOrderLine = _salesOrderLineManager.FindById(_addQCSearch.SalesOrderLineNumber.Value);

                if (salesOrderLine == null)
                {
                    return;
                }

                SalesOrder mainSalesOrder = null;

                // The order is found through the line's SalesOrderFK; .Value throws if the line
                // has none.
                var order = _salesOrderManager.FindById(salesOrderLine.SalesOrderFK.Value);

                // A QC that already points at a sales order has that order loaded, so the RMA test
                // below can look at it.
                if (QualityControl.SalesOrderNumber != null)
                {
                    mainSalesOrder = _salesOrderManager.FindById(QualityControl.SalesOrderNumber.Value);
                }

                if (order == null)
                {
                    return;
                }

                Division division = null;

                if (order.Division != null)
                {
                    division = order.Division;
                }
                else if (order.Division == null && order.DivisionFK != null)
                {
                    division = CachedData.DivisionList.Where(dl => dl.Id == order.DivisionFK.Value).FirstOrDefault();
                }
                else
                {
                    division = UserContext.CurrentDivision;
                }
                  
                if (mainSalesOrder != null && mainSalesOrder.RMA != null && mainSalesOrder.RMA.Value)
                {
                    QualityControl.OriginalSalesOrderNumber = order.Id;
                    QualityControl.OriginalJobNumber = salesOrderLine.Id;
                }
                else
                {
                    QualityControl.SalesOrderNumber = order.Id;
                    QualityControl.SalesOrderLine = _salesOrderLineManager.FindById(salesOrderLine.Id);
                    QualityControl.JobNumber = salesOrderLine.JobNumber;
                }
                QualityControl.Division = division;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();

            }

            if (_addQCSearch.WorkOrderNumber != null)
            {
                // The row's work order number is converted to an int and used as the work order
                // id.
                var wo = _workOrderManager.FindById(Convert.ToInt32(_addQCSearch.WorkOrderNumber));

                if (wo == null)
                {
                    return;
                }

                Division division = null;

                if (wo.Division != null)
                {
                    division = wo.Division;
                }
                else if (wo.Division == null && wo.DivisionFK != null)
                {
                    division = CachedData.DivisionList.Where(dl => dl.Id == wo.DivisionFK.Value).FirstOrDefault();
                }
                else
                {
                    division = UserContext.CurrentDivision;
                }

                // The work order is loaded a second time by id, the same way the receiving and
                // sales order line are.
                QualityControl.WorkOrder = _workOrderManager.FindById(wo.Id);
                QualityControl.Division = division;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            }                           
        }

        private void ResultsForQCDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast yields null when nothing is selected, so a later double-click does
            // nothing.
            _addQCSearch = resultsForQCDataGrid.SelectedItem as AddQCSearch;
        }

        /// <summary>
        /// Enter with non-empty trimmed text looks up that exact part number. A match loads the
        /// grid and shows the stored part number; no match opens the advanced search, with the
        /// typed text as its starting value.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (e.Key == Key.Return)
            {
                string searchPartNumber = searchPartNumberTextBox.Text.Trim();

                if (searchPartNumber.Length > 0)
                {
                    _item = _itemManager.FindByPartNumber(searchPartNumber);

                    if (_item != null)
                    {
                        searchPartNumberTextBox.Text = _item.PartNumber;
                        LoadQCDataGridData();
                    }
                    else
                    {
                        SearchItem();
                    }
                }
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Works on local copies, so a search that returns no item leaves the stored settings and
        /// _item unchanged. The settings are copied back only when an item comes back, and that
        /// item is loaded again by id. SetMainButtonsStatus runs in either case.
        /// </summary>
        private void SearchItem()
        {
            int searchType = _searchType;
            int searchBy = _searchBy;
            int searchAt = _searchAt;
            string searchPartNumber = searchPartNumberTextBox.Text.Trim();
            bool includeArchive = _includeArchive;
            bool includeAllDivisions = _includeAllDivisions;
            
            Item item = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchPartNumber, ref includeArchive, ref item, ref includeAllDivisions, false);

            if (item != null)
            {
                item = _itemManager.FindById(item.Id);

                _item = item;
                _searchType = searchType;
                _searchBy = searchBy;
                _searchAt = searchAt;
                _includeArchive = includeArchive;
                _includeAllDivisions = includeAllDivisions;
                searchPartNumberTextBox.Text = _item.PartNumber;
                LoadQCDataGridData();
            }

            SetMainButtonsStatus();
        }

        protected override void SetMainButtonsStatus()
        {
            // Adding by part number needs a chosen item, because CreateQC reads _item.Id.
            addByPartNumberButton.IsEnabled = _item != null;            

            base.SetMainButtonsStatus();
        }

        /// <summary>
        /// Checked and Unchecked do the same thing, so toggling any order-kind filter either way
        /// refreshes the grid. If no item is chosen yet, it prompts for one instead.
        /// </summary>
        private void CheckBox1_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (_item == null)
            {
                SearchItem();
            }
            else
            {
                LoadQCDataGridData();
            }
        }

        /// <summary>
        /// Same behaviour as the Checked handler, so unchecking also refreshes.
        /// </summary>
        private void CheckBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (_item == null)
            {
                SearchItem();
            }
            else
            {
                LoadQCDataGridData();
            }
        }

        /// <summary>
        /// Commits a QC that has only a division and an item, with no order reference. It relies on
        /// the button being enabled only while _item is set.
        /// </summary>
        private void AddByPartNumberButton_Click(object sender, RoutedEventArgs e)
        {
            CreateQC();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseWindow();
        }

        /// <summary>
        /// Replaces any existing QualityControl with a new one set to the user's current division
        /// and the item loaded again by id. The double-click path calls it only when QualityControl
        /// is null.
        /// </summary>
        private void CreateQC()
        {
            QualityControl = new QualityControl();
            QualityControl.Division = UserContext.CurrentDivision;
            QualityControl.Item = _itemManager.FindById(_item.Id);
        }

        #endregion // Methods
    }
}
