/*
 * Shows the bill-of-material rows of one router in a grid and lets the user add, edit and delete
 * them. Initialize gets the item, router and row managers, and LoadSecurityPermissions reads the
 * maintenance permission. LoadControlsData prepares both search panels and fills the grid with an
 * ObservableCollection, so later adds, edits and deletes change the grid directly. Picking a
 * search result opens the detail dialog and appends the row it returns, and deletes go through the
 * row manager inside a transaction. The IsProcessing flag mutes the selection and radio handlers
 * during programmatic changes, and _changeData records any edit so CanClose can publish the final
 * rows in WorkCenters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.RouterDictionary;
using Lorrania.Client.Log;
using Lorrania.Client.Search;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for RouterBOM.xaml
    /// </summary>
    public partial class RouterBOM : LorraniaWindowUserControl
    {
        #region instance variables
        /// <summary>
        /// Manager fields stay null until Initialize runs, so every handler that uses them depends
        /// on Initialize having run first.
        /// </summary>
        private IItemManager _itemManager;
        private IRouterManager _routerManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        private Item _item;
        /// <summary>
        /// Router picked in the router search; it is reloaded by id and passed to the detail dialog
        /// as the child router.
        /// </summary>
        private Router _childRouter;
        /// <summary>
        /// Router whose bill of material is shown; when it is null the grid gets no rows.
        /// </summary>
        private Router _router;
        /// <summary>
        /// Currently selected row; at load time it also decides whether the item search or the
        /// router search is shown first, and a null value tells the detail dialog to create a new
        /// row.
        /// </summary>
        private RouterWorkCenter _routerWorkCenter;
        private SecurityGroupModulePermission _maintenancePermission;
        /// <summary>
        /// Full router tree, loaded lazily for the loop check; CanClose later replaces it with the
        /// grid's rows when something changed, or with null.
        /// </summary>
        public List<RouterWorkCenter> WorkCenters;
        private RouterSearchByEnum RouterSearchBy;
        /// <summary>
        /// Id of the router at the top of the tree; it is passed to the detail dialog and used to
        /// load WorkCenters.
        /// </summary>
        private int _topLevelRouterId;

        /// <summary>
        /// Part dimensions handed to the dialog for item adds; they start at 0, can be copied from
        /// an existing component row, and are set to null after every add attempt.
        /// </summary>
        private decimal? _partLength = 0;
        private decimal? _partWidth = 0;

        /// <summary>
        /// Set by any successful add, edit or delete; CanClose reads it.
        /// </summary>
        bool _changeData;

        #endregion

        #region Constructor Code

        /// <summary>
        /// Initializes a new instance of the RouterBOM control.
        /// </summary>
        public RouterBOM()
            : base(Lorrania.Client.UIManager.UIManager.CurrentUserContext)
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Stores the context before InitializeComponent so the later load steps have the router,
        /// current row and top-level id available.
        /// </summary>
        public RouterBOM(Router router, RouterWorkCenter currentRouterWorkCenter, int topLevelRouterId)
            : base(Lorrania.Client.UIManager.UIManager.CurrentUserContext)
        {
            _router = router;
            _routerWorkCenter = currentRouterWorkCenter;
            _topLevelRouterId = topLevelRouterId;

            InitializeComponent();
        }

        #endregion

        #region Initialization Code

        /// <summary>
        /// Initialize components and variables prior to loading data
        /// </summary>
        public override void Initialize()
        {
            // Managers come from the shared factory; they must exist before base.Initialize, which
            // may start loading.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();

            base.Initialize();
        }

        #endregion

        #region Custom Methods

        protected override void LoadSecurityPermissions()
        {
            // A null permission is handled in LoadControlsData by hiding the Add button.
            _maintenancePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "500", "500001");

            base.LoadSecurityPermissions();
        }

        protected override void SetMainButtonsStatus()
        {
        }

        /// <summary>
        /// Chooses the starting search mode from the current row. If the row has an ItemRouter, for
        /// example one with RouterNumber "R-100", the router radio is checked and the router search
        /// is prefilled with "R-100". Otherwise the item search is shown, prefilled with the row's
        /// part number, or left blank when there is no current row.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Raised first so the Checked handlers ignore the programmatic IsChecked changes
            // below, because visibility is set explicitly in each branch.
            IsProcessing = true;
            var result = false;
            if (_routerWorkCenter != null && _routerWorkCenter.ItemRouter != null)
                result = true;

            if (result)
            {
                // Setup the item search control
                routerRadioButton.IsChecked = true;

                // Both search controls are initialized and searched in either branch, so switching
                // the radio buttons later only has to swap their visibility.
                itemSearchUserControl.Visibility = Visibility.Hidden;
                itemSearchUserControl.UserContext = UserContext;
                itemSearchUserControl.SearchMode = SearchMode.Normal;
                itemSearchUserControl.SearchType = UserContext.ItemSearchType;
                itemSearchUserControl.SearchBy = UserContext.ItemSearchBy;
                itemSearchUserControl.SearchAt = UserContext.ItemSearchAt;
                itemSearchUserControl.SearchValue = string.Empty;
                itemSearchUserControl.Initialize();
                itemSearchUserControl.Search();

                // Setup the router search control
                routerSearchUserControl.Visibility = Visibility.Visible;
                routerSearchUserControl.UserContext = UserContext;
                routerSearchUserControl.SearchMode = SearchMode.Normal;
                routerSearchUserControl.SearchBy = RouterSearchByEnum.RouterNumber;
                routerSearchUserControl.SearchAt = 0;
                routerSearchUserControl.SearchValue = _routerWorkCenter.ItemRouter.RouterNumber;
                routerSearchUserControl.Initialize();
                routerSearchUserControl.Search();
            }
            else
            {
                // Setup the item search control
                itemRadioButton.IsChecked = true;

                itemSearchUserControl.Visibility = Visibility.Visible;
                itemSearchUserControl.UserContext = UserContext;
                itemSearchUserControl.SearchMode = SearchMode.Normal;
                itemSearchUserControl.SearchType = UserContext.ItemSearchType;
                itemSearchUserControl.SearchBy = UserContext.ItemSearchBy;
                itemSearchUserControl.SearchAt = UserContext.ItemSearchAt;

                // Here the row has no ItemRouter, so its Item part number is used as the starting
                // search text.
                if (_routerWorkCenter != null)
                    itemSearchUserControl.SearchValue = _routerWorkCenter.Item.PartNumber;
                else
                    itemSearchUserControl.SearchValue = string.Empty;

                itemSearchUserControl.Initialize();
                itemSearchUserControl.Search();

                // Setup the router search control
                routerSearchUserControl.Visibility = Visibility.Hidden;
                routerSearchUserControl.UserContext = UserContext;
                routerSearchUserControl.SearchMode = SearchMode.Normal;
                routerSearchUserControl.SearchBy = UserContext.RouterSearchBy;
                // The stored setting is an int; it is cast back to the search enum, and CanClose
                // stores it again as an int.
                routerSearchUserControl.SearchAt = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv)UserContext.RouterSearchAt;
                routerSearchUserControl.SearchValue = string.Empty;
                routerSearchUserControl.Initialize();
                routerSearchUserControl.Search();
            }

            // The Add button is shown only when a permission was found and its AddPrivilege is
            // true; in every other case it is hidden.
            if (_maintenancePermission != null)
            {
                if (_maintenancePermission.AddPrivilege == true)
                    itemSearchUserControl.ShowAddButton = Visibility.Visible;
                else
                    itemSearchUserControl.ShowAddButton = Visibility.Hidden;
            }
            else
            {
                itemSearchUserControl.ShowAddButton = Visibility.Hidden;
            }
            IsProcessing = false;

            // The grid is loaded after the search setup; the loader sets and clears IsProcessing
            // itself.
            LoadBillOfMaterialDataGridData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Reads the rows of type ItemRouter for _router, orders them by Number and wraps them in
        /// an ObservableCollection. The add, edit and delete handlers cast ItemsSource back to that
        /// collection type. The columns are rebuilt even when no rows were loaded.
        /// </summary>
        private void LoadBillOfMaterialDataGridData()
        {
            IsProcessing = true;
            // Cleared first so that a missing router or a null result leaves an empty grid rather
            // than stale rows.
            billOfMaterialListDataGrid.ItemsSource = null;

            if (_router != null)
            {
                List<RouterWorkCenter> _workCenters = _routerWorkCenterManager.FindByRouterId(_router.Id, FindByRouterTypeId.ItemRouter);

                if (_workCenters != null)
                {
                    _workCenters = (from r in _workCenters
                                   orderby r.Number
                                   select r).ToList();

                    ObservableCollection<RouterWorkCenter> _ResultCollection = new ObservableCollection<RouterWorkCenter>(_workCenters)
                        ;
                    billOfMaterialListDataGrid.ItemsSource = _ResultCollection;
                }
            }

            SetupBillOfMaterialListDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the columns from scratch on every load. Clearing them first prevents duplicate
        /// columns. columnIndex places them in this order: Router, Sequence Number, Number,
        /// Description, Revision, Pull, Quantity Required. All of them are display-only.
        /// </summary>
        private void SetupBillOfMaterialListDataGrid()
        {
            billOfMaterialListDataGrid.Columns.Clear();

            var columnIndex = 0;
            Binding columnBinding = null;

            #region Router

            var isRouterAssemblyRouterColumn = new LorraniaDataGridCheckBoxColumn();
            isRouterAssemblyRouterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Router"));
            isRouterAssemblyRouterColumn.ColumnMode = ColumnMode.Display;
            columnBinding = new Binding("IsRouterAssemblyRouter");
            // OneWay because this column only displays the flag.
            columnBinding.Mode = System.Windows.Data.BindingMode.OneWay;
            isRouterAssemblyRouterColumn.Binding = columnBinding;
            isRouterAssemblyRouterColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, isRouterAssemblyRouterColumn);
            columnIndex++;

            #endregion

            #region Sequence Number

            var sequenceNumberDataGridColumn = new LorraniaDataGridIntegerColumn();
            sequenceNumberDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort"));
            sequenceNumberDataGridColumn.ColumnMode = ColumnMode.Display;
            sequenceNumberDataGridColumn.Binding = new Binding("SequenceNumber");
            sequenceNumberDataGridColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, sequenceNumberDataGridColumn);
            columnIndex++;

            #endregion

            #region Number

            var numberColumn = new LorraniaDataGridTextColumn();
            numberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number"));
            numberColumn.ColumnMode = ColumnMode.Display;
            numberColumn.Binding = new Binding("Number");
            numberColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, numberColumn);
            columnIndex++;

            #endregion

            #region Description

            var descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Display;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, descriptionColumn);
            columnIndex++;

            #endregion

            #region Revision

            var revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.Display;
            revisionColumn.Binding = new Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, revisionColumn);
            columnIndex++;

            #endregion

            #region Pulled

            var setStatusToPullFromInventoryColumn = new LorraniaDataGridCheckBoxColumn();
            setStatusToPullFromInventoryColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Pull"));
            setStatusToPullFromInventoryColumn.ColumnMode = ColumnMode.Display;
            setStatusToPullFromInventoryColumn.Binding = new Binding("SetStatusToPullFromInventory");
            setStatusToPullFromInventoryColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, setStatusToPullFromInventoryColumn);
            columnIndex++;

            #endregion

            #region Quantity Required

            var quantityRequiredDataGridColumn = new LorraniaDataGridQuantityColumn();
            quantityRequiredDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequired"));
            quantityRequiredDataGridColumn.ColumnMode = ColumnMode.Display;
            quantityRequiredDataGridColumn.Binding = new Binding("QuantityRequired");
            quantityRequiredDataGridColumn.Width = DataGridLength.Auto;
            billOfMaterialListDataGrid.Columns.Insert(columnIndex, quantityRequiredDataGridColumn);
            columnIndex++;

            #endregion
            
            #region Buttons

            billOfMaterialListDataGrid.ShowButtons(false, true, true);

            #endregion

            // The default sort uses SequenceNumber, so the grid's display order can differ from
            // the Number order of the underlying collection.
            billOfMaterialListDataGrid.Sort("SequenceNumber", ListSortDirection.Ascending);
            // Runs after every column exists, so the stored preferences have columns to apply to.
            billOfMaterialListDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Tries to reselect the current row. Setting SelectedItem to an object that is not in the
        /// grid leaves the index at -1, so in that case the first row is selected instead.
        /// Afterwards _routerWorkCenter matches the selection, or is null when the grid is empty.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            billOfMaterialListDataGrid.SelectedIndex = -1;

            if (billOfMaterialListDataGrid.Items.Count > 0)
            {
                if (_routerWorkCenter != null)
                    billOfMaterialListDataGrid.SelectedItem = _routerWorkCenter;

                if (billOfMaterialListDataGrid.SelectedIndex == -1)
                    billOfMaterialListDataGrid.SelectedIndex = 0;
            }

            _routerWorkCenter = billOfMaterialListDataGrid.SelectedItem as RouterWorkCenter;

            IsProcessing = false;
        }

        private void ItemRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Ignored while LoadControlsData sets the radio state, because that code already sets
            // visibility itself.
            if (IsProcessing)
                return;

            IsProcessing = true;

            routerSearchUserControl.Visibility = Visibility.Hidden;
            itemSearchUserControl.Visibility = Visibility.Visible;

            IsProcessing = false;
        }

        private void RouterRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;

            itemSearchUserControl.Visibility = Visibility.Hidden;
            routerSearchUserControl.Visibility = Visibility.Visible;

            IsProcessing = false;
        }

        private void ItemSearchUserControl_ItemMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // Adding from a double-click requires the add privilege.
            if (_maintenancePermission.AddPrivilege == false)
                return;

            var itemListView = e.OriginalSource as LorraniaListView;

            if (itemListView != null)
            {
                var selectedItem = itemListView.SelectedItem as Item;

                if (selectedItem != null)
                {
                    // The full item is reloaded by id. _routerWorkCenter is cleared so the dialog
                    // treats the entry as a new row.
                    this._item = _itemManager.FindById(selectedItem.Id);
                    _routerWorkCenter = null;

                    // When the chosen item's type code is "005", the loop scans every row and
                    // keeps the dimensions of the last row whose item type code is "002". For
                    // example, with two such rows of 120x40 and 200x50, the values 200x50 are
                    // passed on.
                    if (_item.ItemType.Code == "005")
                    {
                        var lsRouterWorkCenters = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                        for (int i = 0 ; i < lsRouterWorkCenters.Count; i++)
                        {
                            if (lsRouterWorkCenters[i].Item != null && lsRouterWorkCenters[i].Item.ItemType != null)
                                if (lsRouterWorkCenters[i].Item.ItemType.Code == "002")
                                {
                                    _partLength = lsRouterWorkCenters[i].PartLength;
                                    _partWidth = lsRouterWorkCenters[i].PartWidth;
                                }
                        }
                    }

                    AddItemBillOfMaterial();
                }
            }
        }

        /// <summary>
        /// Adds the item returned by the search control. This path does no dimension lookup, so the
        /// dialog gets whatever _partLength and _partWidth hold: 0 before the first add and null
        /// after any earlier add.
        /// </summary>
        private void ItemSearchUserControl_ReturnItem(object sender, RoutedEventArgs e)
        {
            Item item = e.OriginalSource as Item;
            if (item != null)
            {
                _item = _itemManager.FindById(item.Id);
                _routerWorkCenter = null;
                
                AddItemBillOfMaterial();
            }
        }

        /// <summary>
        /// Opens the detail dialog for an item component, with no child router. A returned row is
        /// appended to the grid's collection, selected and made current, and the change flag is
        /// set.
        /// </summary>
        private void AddItemBillOfMaterial()
        {
            var routerWorkCenter = UIManager.UIManager.ShowRouterBillOfMaterialDetailDialog(_routerWorkCenter, _router, null, _item, _topLevelRouterId, _partLength, _partWidth);

            if (routerWorkCenter != null)
            {
                IsProcessing = true;

                var collection = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                collection.Add(routerWorkCenter);
                billOfMaterialListDataGrid.SelectedItem = routerWorkCenter;
                _routerWorkCenter = routerWorkCenter;

                IsProcessing = false;

                if (_changeData != true)
                    _changeData = true;
            }

            // Reset whether or not the dialog returned a row, so dimensions copied for one add are
            // not reused by the next.
            _partLength = null;
            _partWidth = null;
        }

        /// <summary>
        /// Adds a sub-router. The complete tree is loaded only once, until CanClose replaces
        /// WorkCenters. RouterUtil.CheckForLoops returns an error message, and a non-empty message
        /// is shown and stops the add before any dialog opens.
        /// </summary>
        private void RouterSearchUserControl_ItemMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_maintenancePermission.AddPrivilege == false)
                return;

            var itemListView = e.OriginalSource as LorraniaListView;

            if (itemListView != null)
            {
                var selectedItem = itemListView.SelectedItem as Router;

                if (selectedItem != null)
                {
                    
                    if (WorkCenters == null)
                        WorkCenters = _routerWorkCenterManager.ReturnCompleteTreeRouter(_topLevelRouterId);

                    var errorMessage = RouterUtil.CheckForLoops(selectedItem, _router, _topLevelRouterId, UserContext, WorkCenters);

                    if (errorMessage != string.Empty)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(errorMessage);
                        return;
                    }

                    // The selected router is reloaded by id, and the current row is cleared so the
                    // dialog creates a new row.
                    this._childRouter = _routerManager.FindById(selectedItem.Id);
                    _routerWorkCenter = null;

                    AddRouterBillOfMaterial();
                }
            }
        }

        private Boolean CheckForLoops(RouterWorkCenter routerWorkCenter, Router selectedRouter)
        {
            var results1 = WorkCenters.Where(wc => wc.MasterRouter.Id == routerWorkCenter.ItemRouter.Id).ToList();

            for (var i = 0; i < results1.Count; i++ )
            {
                if (results1[i].ItemRouter.Id == _router.Id)
                    return true;

                var results2 = WorkCenters.Where(wc => wc.MasterRouter.Id == results1[i].ItemRouter.Id).ToList();
                for (int j = 0; j < results2.Count; j++)
                {
                    bool result = CheckForLoops(results2[j], selectedRouter);
                    if (result)
                        return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Opens the detail dialog with the child router and no item or dimensions. A returned row
        /// is appended, selected and made current.
        /// </summary>
        private void AddRouterBillOfMaterial()
        {
            var routerWorkCenter = UIManager.UIManager.ShowRouterBillOfMaterialDetailDialog(_routerWorkCenter, _router, _childRouter, null, _topLevelRouterId, null, null);

            if (routerWorkCenter != null)
            {
                IsProcessing = true;

                var collection = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                collection.Add(routerWorkCenter);
                billOfMaterialListDataGrid.SelectedItem = routerWorkCenter;
                _routerWorkCenter = routerWorkCenter;

                IsProcessing = false;

                if (_changeData != true)
                    _changeData = true;
            }
        }

        /// <summary>
        /// Tracks selections made by the user. During programmatic changes the handler returns, and
        /// the code that made the change sets _routerWorkCenter itself.
        /// </summary>
        private void BillOfMaterialListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _routerWorkCenter = billOfMaterialListDataGrid.SelectedItem as RouterWorkCenter;
        }

        private void BillOfMaterialListDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            EditBOM();
        }

        /// <summary>
        /// Opens the dialog for the current row and its item. The returned row replaces the old one
        /// at the same index in the collection, so its position is kept; for example, a row at
        /// index 3 is removed and its replacement is inserted at index 3.
        /// </summary>
        private void EditBOM()
        {
            if (_routerWorkCenter == null)
                return;

            var routerWorkCenter = UIManager.UIManager.ShowRouterBillOfMaterialDetailDialog(_routerWorkCenter, _router, null, _routerWorkCenter.Item, _topLevelRouterId, null, null);
            
            if (routerWorkCenter != null)
            {
                IsProcessing = true;

                var collection = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                var index = collection.IndexOf(_routerWorkCenter);
                collection.Remove(_routerWorkCenter);
                collection.Insert(index, routerWorkCenter);
                billOfMaterialListDataGrid.SelectedItem = routerWorkCenter;
                _routerWorkCenter = routerWorkCenter;

                IsProcessing = false;

                if (_changeData != true)
                    _changeData = true;
            }
        }

        /// <summary>
        /// Deleting runs in this order: confirm, validate, capture the row's index and description,
        /// delete through the manager, write the activity log, remove the row from the grid and
        /// select a neighbouring row.
        /// </summary>
        private void BillOfMaterialListDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (_routerWorkCenter == null)
                return;

            if (ConfirmDelete())
            {
                if (!ValidateDeleteData())
                    return;

                // The index is taken from Items, the sorted view, because the new selection is
                // later read back from that same view.
                var currentIndex = billOfMaterialListDataGrid.Items.IndexOf(_routerWorkCenter);
                string componentItemNumber = string.Empty;
                string itemNumber = string.Empty;

                if (_routerWorkCenter.Router != null)
                {
                    componentItemNumber = "Router #" + _routerWorkCenter.Router.RouterNumber;
                }

                // When a row has both a router and an item, the item's part number replaces the
                // "Router #" text.
                if (_routerWorkCenter.Item != null)
                {
                    componentItemNumber = _routerWorkCenter.Item.PartNumber;
                }

                // If the delete fails, the grid, the selection and the log are left untouched.
                if (!DeleteData())
                    return;

                var activityLog = LogActivity.CreatedBasicLog("050", itemNumber, string.Empty, componentItemNumber);
                activityLog.RouterFK = _router.Id;

                // A failure to save the log only shows a message; the row was already deleted and
                // is still removed from the grid.
                try
                {
                    LogActivity.SaveActivityLog(activityLog);
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
                }

                IsProcessing = true;

                var collection = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                collection.Remove(_routerWorkCenter);

                IsProcessing = false;

                // Selects the row just before the deleted one. For example, deleting index 2 of
                // five rows selects index 1, and deleting index 0 selects the new index 0. When
                // the grid becomes empty, nothing is selected and the current row becomes null.
                if (billOfMaterialListDataGrid.Items.Count > 0)
                {
                    if (currentIndex > 0)
                        currentIndex--;
                }
                else
                {
                    currentIndex = -1;
                }

                var routerWorkCenter = (RouterWorkCenter)null;

                if (currentIndex >= 0)
                    routerWorkCenter = (RouterWorkCenter)billOfMaterialListDataGrid.Items.GetItemAt(currentIndex);


                _routerWorkCenter = routerWorkCenter;


                // Guarded so the SelectionChanged handler does not run while the new selection is
                // set.
                IsProcessing = true;
                billOfMaterialListDataGrid.SelectedItem = routerWorkCenter;
                IsProcessing = false;

                if (_changeData != true)
                    _changeData = true;
            }
        }

        private bool ConfirmDelete()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool ValidateDeleteData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the current row inside a LorraniaTransaction, and Complete is reached only when
        /// Delete does not throw. An exception shows a message and returns false. When there is no
        /// current row or no manager, nothing is deleted and the method returns true.
        /// </summary>
        private bool DeleteData()
        {
            if (_routerWorkCenter != null && _routerWorkCenterManager != null)
            {
                IsProcessing = true;

                try
                {
                    using (var transaction = new LorraniaTransaction())
                    {
                        _routerWorkCenterManager.Delete(_routerWorkCenter);
                        transaction.Complete();
                    }
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Copies the search panels' settings into UserContext, where LoadControlsData reads them
        /// on the next opening. WorkCenters becomes the grid's rows when anything was added, edited
        /// or deleted, and null otherwise. The method always allows the close.
        /// </summary>
        protected override bool CanClose()
        {
            UserContext.ItemSearchType = itemSearchUserControl.SearchType;
            UserContext.ItemSearchBy = itemSearchUserControl.SearchBy;
            UserContext.ItemSearchAt = itemSearchUserControl.SearchAt;
            UserContext.ItemSearchIncludeArchived = itemSearchUserControl.IncludeArchived;
            UserContext.RouterSearchType = routerSearchUserControl.SearchType;
            UserContext.RouterSearchBy = routerSearchUserControl.SearchBy;
            UserContext.RouterSearchAt = (int)routerSearchUserControl.SearchAt;
            UserContext.RouterSearchIncludeArchived = routerSearchUserControl.IncludeArchived;

            if (_changeData == true)
            {
                var lsRouterWorkCenters = billOfMaterialListDataGrid.ItemsSource as ObservableCollection<RouterWorkCenter>;
                WorkCenters = lsRouterWorkCenters.ToList();
            }
            else
                WorkCenters = null;
            return true;
        }

        /// <summary>
        /// A double-click on a row edits it in the same way as the grid's Edit button.
        /// </summary>
        private void BillOfMaterialListDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditBOM();
        }

        #endregion
    }
}
