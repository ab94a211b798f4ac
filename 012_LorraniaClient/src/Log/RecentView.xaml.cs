/*
 * Lists a user's recently viewed records for one module in a data grid and opens the chosen record
 * through a caller-supplied event. The module code passed to the constructor picks three things:
 * which shared CachedData collection backs the grid, which extra column is shown, and which
 * manager looks up the record. Loading fills that cache from the view-log manager only once, trims
 * it, binds it, then rebuilds the columns. Clicking opens the selected row's record. If the record
 * no longer exists, the click deletes its log entry, shows an error and removes the row from the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Client.Log
{
    /// <summary>
    /// RecentView.xaml 的交互逻辑
    /// </summary>
    public partial class RecentView : LorraniaWindowUserControl
    {
        #region component
        /// <summary>
        /// Obtained in Initialize. It is used to fetch logs on a cache miss and to delete logs
        /// whose record is gone.
        /// </summary>
        IViewLogManager _viewLogManager;
        ObservableCollection<BusinessObjects.ViewLog> _viewLogCollection;
        /// <summary>
        /// Raised with the found business object when a row is opened. The handler passed to the
        /// constructor is subscribed to it.
        /// </summary>
        public delegate void ViewSelectedEventHandler(BusinessEntityBase entity);
        public event ViewSelectedEventHandler ViewSelected;
        #endregion

        /// <summary>
        /// Selects the cache, the second column and the lookup. Codes other than 013, 201, 500, 029
        /// and 501 leave the grid unbound and add only the ID column.
        /// </summary>
        string _moduleCode = "";

        /// <summary>
        /// The handler is subscribed before the view is built, so ViewSelected can be raised as
        /// soon as a row is opened. The base receives the current user context.
        /// </summary>
        public RecentView(string moduleCode, ViewSelectedEventHandler eventHandler)
            : base(UIManager.UIManager.CurrentUserContext)
        {
            _moduleCode = moduleCode;
            ViewSelected += eventHandler;

            InitializeComponent();
        }

        /// <summary>
        /// _viewLogManager must be set before the grid loads, because LoadRecentViewDataGridData
        /// calls it on a cache miss.
        /// </summary>
        public override void Initialize()
        {
            _viewLogManager = ManagerFactory.GetInstance().GetManager<IViewLogManager>();
            base.Initialize();
        }

        /// <summary>
        /// Same as RefreshData and LoadControlsData: each reruns the full load, including cache
        /// trimming and the column rebuild.
        /// </summary>
        public void ReloadDataGrid()
        {
            LoadRecentViewDataGridData();
        }

        #region Privates

        protected override void LoadControlsData()
        {
            LoadRecentViewDataGridData();
        }

        /// <summary>
        /// Every module branch follows one pattern: fill the static cache on first use, drop its
        /// oldest entry if it holds more than 20, then bind it. Because CachedData is static, all
        /// RecentViews of the same module share one collection. Later loads reuse it without
        /// querying again.
        /// </summary>
        private void LoadRecentViewDataGridData()
        {
            // IsProcessing stays true for the whole load, so RecentViewDataGrid_SelectionChanged
            // ignores selection changes raised while rebinding.
            IsProcessing = true;

            // Unbinding first means an unmatched module code leaves the grid empty rather than
            // showing the previous list.
            recentViewDataGrid.ItemsSource = null;
            List<BusinessObjects.ViewLog> list = null;

            switch (_moduleCode)
            {
                case "013":
                    if (CachedData.ItemRecentlyViewed == null)
                    {
                        // An empty collection is assigned before the query, so the cache is
                        // non-null even if the lookup returns null. The Count check below then
                        // works, and the next load does not query again.
                        CachedData.ItemRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>();
                        list = _viewLogManager.FindByUserIdAndModuleCode(UserContext.CurrentUser.Id, _moduleCode);

                        if (list != null)
                        {
                            CachedData.ItemRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>(list);
                        }
                    }
                    // Only one entry, the one with the earliest ViewTime, is removed per load. A
                    // cache of 23 entries becomes 22, not 20.
                    if (CachedData.ItemRecentlyViewed.Count > 20)
                    {
                        List<BusinessObjects.ViewLog> oldestViewLog = CachedData.ItemRecentlyViewed.OrderBy(o => o.ViewTime).ToList();
                        CachedData.ItemRecentlyViewed.Remove(oldestViewLog[0]);
                    }
                    // Binding the ObservableCollection itself lets removals made in the Open
                    // methods show in the grid at once.
                    this.recentViewDataGrid.ItemsSource = CachedData.ItemRecentlyViewed;
                    break;
                case "201":
                    if (CachedData.QuoteRecentlyViewed == null)
                    {
                        CachedData.QuoteRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>();
                        list = _viewLogManager.FindByUserIdAndModuleCode(UserContext.CurrentUser.Id, _moduleCode);

                        if (list != null)
                        {
                            CachedData.QuoteRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>(list);
                        }
                    }
                    if (CachedData.QuoteRecentlyViewed.Count > 20)
                    {
                        List<BusinessObjects.ViewLog> oldestViewLog = CachedData.QuoteRecentlyViewed.OrderBy(o => o.ViewTime).ToList();
                        CachedData.QuoteRecentlyViewed.Remove(oldestViewLog[0]);
                    }
                    recentViewDataGrid.ItemsSource = CachedData.QuoteRecentlyViewed;
                    break;
                case "500":
                    if (CachedData.RouterRecentlyViewed == null)
                    {
                        CachedData.RouterRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>();
                        list = _viewLogManager.FindByUserIdAndModuleCode(UserContext.CurrentUser.Id, _moduleCode);

                        if (list != null)
                        {
                            CachedData.RouterRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>(list);
                        }
                    }
                    if (CachedData.RouterRecentlyViewed.Count > 20)
                    {
                        List<BusinessObjects.ViewLog> oldestViewLog = CachedData.RouterRecentlyViewed.OrderBy(o => o.ViewTime).ToList();
                        CachedData.RouterRecentlyViewed.Remove(oldestViewLog[0]);
                    }
                    recentViewDataGrid.ItemsSource = CachedData.RouterRecentlyViewed;
                    break;
                case "029":
                    if (CachedData.SalesOrderRecentlyViewed == null)
                    {
                        CachedData.SalesOrderRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>();
                        list = _viewLogManager.FindByUserIdAndModuleCode(UserContext.CurrentUser.Id, _moduleCode);

                        if (list != null)
                        {
                            CachedData.SalesOrderRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>(list);
                        }
                    }
                    if (CachedData.SalesOrderRecentlyViewed.Count > 20)
                    {
                        List<BusinessObjects.ViewLog> oldestViewLog = CachedData.SalesOrderRecentlyViewed.OrderBy(o => o.ViewTime).ToList();
                        CachedData.SalesOrderRecentlyViewed.Remove(oldestViewLog[0]);
                    }
                    recentViewDataGrid.ItemsSource = CachedData.SalesOrderRecentlyViewed;
                    break;
                case "501":
                    if (CachedData.WorkOrderRecentlyViewed == null)
                    {
                        CachedData.WorkOrderRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>();
                        list = _viewLogManager.FindByUserIdAndModuleCode(UserContext.CurrentUser.Id, _moduleCode);

                        if (list != null)
                        {
                            CachedData.WorkOrderRecentlyViewed = new ObservableCollection<BusinessObjects.ViewLog>(list);
                        }
                    }
                    if (CachedData.WorkOrderRecentlyViewed.Count > 20)
                    {
                        List<BusinessObjects.ViewLog> oldestViewLog = CachedData.WorkOrderRecentlyViewed.OrderBy(o => o.ViewTime).ToList();
                        CachedData.WorkOrderRecentlyViewed.Remove(oldestViewLog[0]);
                    }
                    recentViewDataGrid.ItemsSource = CachedData.WorkOrderRecentlyViewed;
                    break;
            }

            // Columns are rebuilt after binding, on every load.
            SetupRecentViewDataGrid();

            IsProcessing = false;
        }

        private void SetupRecentViewDataGrid()
        {
            // Clearing first keeps repeated loads from stacking duplicate columns.
            recentViewDataGrid.Columns.Clear();
            int insertIndex = 0;
            LorraniaDataGridTextColumn idColumn = new LorraniaDataGridTextColumn();
            {
                #region idColumn
                idColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ID"));
                idColumn.ColumnMode = ColumnMode.Edit;
                // Shows ViewId, the same key the Open methods use to look up the record.
                idColumn.Binding = new System.Windows.Data.Binding("ViewId");
                idColumn.Width = 50;
                idColumn.IsReadOnly= true;
                #endregion
            }
            recentViewDataGrid.Columns.Insert(insertIndex, idColumn);
            insertIndex++;

            // Exactly one second column is added for the known codes. All three variants bind
            // Description and differ only in their header text.
            switch (_moduleCode)
            {
                case "201":
                case "500":
                case "501":
                    LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
                    {
                        #region descriptionColumn
                        descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
                        descriptionColumn.ColumnMode = ColumnMode.Edit;
                        descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
                        descriptionColumn.Width = DataGridLength.Auto;
                        descriptionColumn.IsReadOnly = true;
                        #endregion
                    }
                    recentViewDataGrid.Columns.Insert(insertIndex, descriptionColumn);
                    insertIndex++;
                    break;
                case "029":
                    LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
                    {
                        #region customerColumn
                        customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                        customerColumn.ColumnMode = ColumnMode.Edit;
                        customerColumn.Binding = new System.Windows.Data.Binding("Description");
                        customerColumn.Width = DataGridLength.Auto;
                        customerColumn.IsReadOnly = true;
                        #endregion
                    }
                    recentViewDataGrid.Columns.Insert(insertIndex, customerColumn);
                    insertIndex++;
                    break;
                case "013":
                    LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
                    {
                        #region partNumberColumn
                        partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                        partNumberColumn.ColumnMode = ColumnMode.Edit;
                        partNumberColumn.Binding = new System.Windows.Data.Binding("Description");
                        partNumberColumn.Width = DataGridLength.Auto;
                        partNumberColumn.IsReadOnly = true;
                        #endregion
                    }
                    recentViewDataGrid.Columns.Insert(insertIndex, partNumberColumn);
                    insertIndex++;
                    break;
            }

            // Rows are shown newest first by ViewTime, whatever order the cache holds them in.
            recentViewDataGrid.Sort("ViewTime", System.ComponentModel.ListSortDirection.Descending);
            // Loaded after the columns exist, so saved user settings apply to the rebuilt columns.
            recentViewDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Selects the first row when the grid has any, or clears the selection with -1 when it is
        /// empty. IsProcessing keeps the selection handler from scrolling during this.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            int selectedIndex = -1;
            if (recentViewDataGrid.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            recentViewDataGrid.SelectedIndex = selectedIndex;
            IsProcessing = false;
        }

        public void RefreshData()
        {
            LoadRecentViewDataGridData();
        }

        /// <summary>
        /// Opens the selected row on a mouse press, and does nothing when no ViewLog is selected.
        /// The branch uses the row's own Module.Code, while the Open methods delete by this view's
        /// _moduleCode.
        /// </summary>
        private void OtherControlsGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // SelectedItem is read rather than the clicked element, so the press opens whichever
            // row is currently selected.
            BusinessObjects.ViewLog viewLog = recentViewDataGrid.SelectedItem as BusinessObjects.ViewLog;
            if (viewLog == null)
            {
                return;
            }

            switch (viewLog.Module.Code)
            {
                case "013":
                    OpenItem(viewLog);
                    break;
                case "201":
                    OpenQuote(viewLog);
                    break;
                case "500":
                    OpenRouter(viewLog);
                    break;
                case "029":
                    OpenSalesOrder(viewLog);
                    break;
                case "501":
                    OpenWorkOrder(viewLog);
                    break;
            }

        }

        /// <summary>
        /// Item, sales order and work order lookups convert ViewId to an integer id. Quote and
        /// router lookups pass ViewId as a number string. Each Open method either raises
        /// ViewSelected with the found object or, when the lookup returns null, removes the stale
        /// entry from the stored log and from the cache and shows an error naming the ViewId.
        /// </summary>
        private void OpenItem(BusinessObjects.ViewLog viewLog)
        {
            IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            Item item = itemManager.FindById(Convert.ToInt32(viewLog.ViewId));

            if (viewLog != null && item != null)
            {
                ViewSelected(item);
            }
            else
            {
                if (item == null)
                {
                    // The stored entry is deleted so the missing record does not come back when
                    // the cache is next filled from the manager.
                    _viewLogManager.DeleteByUserIdAndModuleCodeAndViewId(UserContext.CurrentUser.Id, _moduleCode, viewLog.ViewId);
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemRecentView", "CannotFindItemDialogMessage", viewLog.ViewId));
                    // Removing from the bound cache drops the row from the grid without a reload.
                    CachedData.ItemRecentlyViewed.Remove(viewLog);
                }
            }
        }

        private void OpenQuote(BusinessObjects.ViewLog viewLog)
        {
            IQuoteManager quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            // Quotes are found by number, so ViewId holds the quote number text here.
            Quote quote = quoteManager.FindByQuoteNumber(viewLog.ViewId);

            if (viewLog != null && quote != null)
            {
                ViewSelected(quote);
            }
            else
            {
                if (quote == null)
                {
                    _viewLogManager.DeleteByUserIdAndModuleCodeAndViewId(UserContext.CurrentUser.Id, _moduleCode, viewLog.ViewId);
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "CannotFindQuoteNumberDialogMessage", viewLog.ViewId));
                    CachedData.QuoteRecentlyViewed.Remove(viewLog);
                }
            }
        }

        private void OpenRouter(BusinessObjects.ViewLog viewLog)
        {
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            // Routers are found by router number, the same way as quotes.
            Router router = routerManager.FindByRouterNumber(viewLog.ViewId);

            if (viewLog != null && router != null)
            {
                ViewSelected(router);
            }
            else
            {
                if (router == null)
                {
                    _viewLogManager.DeleteByUserIdAndModuleCodeAndViewId(UserContext.CurrentUser.Id, _moduleCode, viewLog.ViewId);
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Router", "CannotFindRouterNumberDialogMessage", viewLog.ViewId));
                    CachedData.RouterRecentlyViewed.Remove(viewLog);
                }
            }
        }

        private void OpenSalesOrder(BusinessObjects.ViewLog viewLog)
        {
            ISalesOrderManager salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            // Sales orders are found by the integer id converted from ViewId.
            SalesOrder salesOrder = salesOrderManager.FindById(Convert.ToInt32(viewLog.ViewId));

            if (viewLog != null && salesOrder != null)
            {
                ViewSelected(salesOrder);
            }
            else
            {
                if (salesOrder == null)
                {
                    _viewLogManager.DeleteByUserIdAndModuleCodeAndViewId(UserContext.CurrentUser.Id, _moduleCode, viewLog.ViewId);
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderRecentView", "CannotFindSalesOrderDialogMessage", viewLog.ViewId));
                    CachedData.SalesOrderRecentlyViewed.Remove(viewLog);
                }
            }
        }

        private void OpenWorkOrder(BusinessObjects.ViewLog viewLog)
        {
            IWorkOrderManager workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            WorkOrder workOrder = workOrderManager.FindById(Convert.ToInt32(viewLog.ViewId));

            if (viewLog != null && workOrder != null)
            {
                ViewSelected(workOrder);
            }
            else
            {
                if (workOrder == null)
                {
                    _viewLogManager.DeleteByUserIdAndModuleCodeAndViewId(UserContext.CurrentUser.Id, _moduleCode, viewLog.ViewId);
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderRecentView", "CannotFindWorkOrderDialogMessage", viewLog.ViewId));
                    CachedData.WorkOrderRecentlyViewed.Remove(viewLog);
                }
            }
        }

        /// <summary>
        /// Keeps the newly selected row visible by scrolling to it. This is skipped while a load or
        /// setup has IsProcessing set.
        /// </summary>
        private void RecentViewDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Columns[0] is the ID column, which SetupRecentViewDataGrid always inserts first.
            recentViewDataGrid.ScrollIntoView(recentViewDataGrid.SelectedItem, recentViewDataGrid.Columns[0]);
        }

        #endregion

    }
}
