using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.RouterDictionary;
using Lorrania.Client;
using Lorrania.Client.Log;
using Lorrania.Client.Report;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.Services.WorkOrders;
using DevExpress.XtraReports.UI;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for RouterMain.xaml
    /// </summary>
    public partial class RouterMain : LorraniaWindowUserControl
    {
        #region Constants
        const int _maximunDepthLevel = 5;

        #endregion

        #region Fields
        /// <summary>
        /// Service managers resolved from ManagerFactory in Initialize. They are null until then,
        /// which is why OpenExistParentRouter checks two of them before any lookup.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IItemManager _itemManager;
        private IRouterManager _routerManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        /// <summary>
        /// Log entries queued by CreateData, SaveData and DeleteData. CreateLineActivityLogs stamps
        /// them with a router id, saves them and then replaces this list with a new empty one.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Router shown in the item-details area and the thumbnail. OpenExistChildRouter refetches
        /// it by id from the router it is given: the master router from OpenExistParentRouter, or
        /// the clicked node's router from RouterTreeView_Selected.
        /// </summary>
        private Router _childRouter;
        /// <summary>
        /// Router currently being worked on in the tree: a copy of the master after
        /// OpenExistParentRouter, or the Router header of the node last selected or expanded. The
        /// work-center and BOM dialogs, the child-details grid, child saves and the activity log
        /// all act on it.
        /// </summary>
        private Router _editRouter;
        /// <summary>
        /// Router opened for the current item, found by id or as the item's last router. Its
        /// RouterWorkCenterList also holds the cached rows of every nested router the tree, list
        /// views and report read.
        /// </summary>
        private Router _masterRouter;
        /// <summary>
        /// Item whose routers are shown. OpenExistItem always holds a copy freshly loaded by id, or
        /// null when no item is selected.
        /// </summary>
        private Item _item;
        /// <summary>
        /// Permission sets loaded in LoadSecurityPermissions. SetControlsStatus and
        /// SetMainButtonsStatus dereference them, so both must be assigned before either method
        /// runs.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;
        private SecurityGroupModulePermission _documentPermission;
        /// <summary>
        /// Tree icons created once in Initialize and bound by CreateHeaderDataTemplate: the home
        /// image marks the root router node and the header image marks each nested router node.
        /// </summary>
        private BitmapImage _imageBillOfMaterialHeader;
        private BitmapImage _imageBillOfMaterialItem;
        private BitmapImage _imageHome;
        /// <summary>
        /// True once the activity log grid holds data for the current router. Selecting a tree node
        /// clears it, so the tab reloads the next time it gains focus.
        /// </summary>
        private bool _activityLogLoad;
        /// <summary>
        /// Set when the user ticks the default-router check box. SaveData then demotes the item's
        /// previous default router in the same transaction and clears this flag.
        /// </summary>
        private bool _defaultRouterChanged;
        /// <summary>
        /// Second pending-edit flag that SetMainButtonsStatus checks next to IsEdit;
        /// OpenExistParentRouter resets it to false together with IsEdit.
        /// </summary>
        private bool _isEditQuantity;
        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
        private bool _childIsEdit;
        /// <summary>
        /// Item search settings remembered between runs of the item advanced-search dialog.
        /// SearchItemButton_Click writes them back only when the user actually picks an item.
        /// </summary>
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;
        /// <summary>
        /// Tells SearchRouterButton_Click which search box seeds the router search. The
        /// text-changed and key-down handlers switch it to the box typed in last and reset the
        /// search-at value to its zero value.
        /// </summary>
        private RouterSearchByEnum _routerSearchBy;
        private SearchDictionary.SearchAtEnumAdv _routerSearchAt;
        private IPictureManager _pictureManager;
        /// <summary>
        /// Picture record of _childRouter's item, used to fill thumbnailImage; cleared whenever
        /// there is no router, picture key or picture record.
        /// </summary>
        private Picture _pictureDetail;
        #endregion

        #region Properties

        /// <summary>
        /// Report group code that PrintReport passes to the print option dialog; Initialize sets
        /// it. The setter assigns only when the new value differs from the current one by Equals.
        /// </summary>
        public string ReportGroupCode { 
            get {
                return _reportGroupCode;
            }
            set
            {
                if (!_reportGroupCode.Equals(value))
                {
                    _reportGroupCode = value;
                }
            }
        }
        /// <summary>
        /// Starts as an empty string so the setter's Equals call has a non-null receiver the first
        /// time a value is assigned.
        /// </summary>
        string _reportGroupCode = "";

        #endregion

        #region Constructors
        /// <summary>
        /// Opens with no item or router; Initialize then clears both the item and the router areas.
        /// </summary>
        public RouterMain()
            :base(UIManager.UIManager.CurrentUserContext)
        {
            InitializeComponent();
        }
    

        /// <summary>
        /// Opens on an existing router. The field is set before InitializeComponent so Initialize
        /// can open the router's item and the router itself, and OpenExistParentRouter keeps this
        /// instance because its id matches.
        /// </summary>
        public RouterMain(Router currentRouter)
            :base(UIManager.UIManager.CurrentUserContext)
        {
            _editRouter = currentRouter;
            InitializeComponent();
        }

        /// <summary>
        /// Opens on an item. Initialize opens the item but passes null to OpenExistParentRouter, so
        /// no router is loaded until the user searches for or adds one.
        /// </summary>
        public RouterMain(Item item) 
            :base(UIManager.UIManager.CurrentUserContext)
        {
            _item = item;
            InitializeComponent();
        }

        /// <summary>
        /// Assigns the managers, icons and combo box data before base.Initialize. Afterwards it
        /// chooses the starting state from the constructor argument and loads the cached activity
        /// log types.
        /// </summary>
        public override void Initialize()
        {
            // The managers must exist before any OpenExist call and before the actions from
            // CreateActionList run, because those lambdas read these fields when they are invoked.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();

            _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
            _imageBillOfMaterialItem = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitem.png");
            _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");

            // Group code that PrintReport hands to the print option dialog to list the reports it
            // may offer.
            ReportGroupCode = "018";

            _activityLogs = new List<ActivityLog>();

            /***
             * NOT calling base.Initialize before because we need to load the BusinessObject before create the action items
             * ***/
            LoadDivisionComboBoxData();
            LoadChangedByUserComboBox();

            base.Initialize();
            // There are three start states. An item alone opens with no router, no argument opens
            // an empty window, and a router opens with its item and the router itself. load=true
            // also fills the router-number search box.
            if (_item != null)
            {
                OpenExistItem(_item);
                OpenExistParentRouter(null,true);
            }
            else if (_editRouter == null)
            {
                OpenExistItem(null);
                OpenExistParentRouter(null,true);
            }
            else
            {
                // _editRouter.Item is used only for its Id, since OpenExistItem reloads the item
                // from the manager.
                OpenExistItem(_editRouter.Item);
                OpenExistParentRouter(_editRouter, true);
            }

            CachedData.LoadActivityLogTypeList();
        }

        /// <summary>
        /// Returns actions that call CompileFunction for the lookups this window uses: FindById on
        /// routers and items, and FindByRouterId on router work centers. The lambdas read the
        /// manager fields when they are invoked, not when the list is built.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>()
            { 
                () => _routerManager         .CompileFunction("FindById"), 
                () => _routerWorkCenterManager.CompileFunction("FindByRouterId"),
                () => _itemManager            .CompileFunction("FindById"),
            };
        }

        /// <summary>
        /// Fills the changed-by combo box from the cached users of the current division, sorted and
        /// shown by FullName. IsProcessing is raised during the fill so change handlers ignore the
        /// resulting selection updates.
        /// </summary>
        private void LoadChangedByUserComboBox()
        {
            IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, changedByUserComboBox.ComboBox);
            changedByUserComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            changedByUserComboBox.ComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the division combo box from the cached division list, sorted and shown by Name,
        /// using the same IsProcessing guard as the user combo box.
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.ComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a BitmapImage from a relative pack path into the resources assembly. UriSource
        /// must be set between BeginInit and EndInit, since the image takes its settings when
        /// EndInit is called.
        /// </summary>
        public BitmapImage CreateBitmapImage(string fileName)
        {
            BitmapImage bitmapImageConverter = new BitmapImage();
            bitmapImageConverter.BeginInit();
            bitmapImageConverter.UriSource = new Uri(fileName, UriKind.Relative);
            bitmapImageConverter.EndInit();
            return bitmapImageConverter;
        }

        /// <summary>
        /// Looks up both permission sets for the current user and division before the base class
        /// continues. The first one gates this window and all router editing, and the second one
        /// only gates the document button.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            _maintenancePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "500", "500001");
            _documentPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");
            base.LoadSecurityPermissions();
        }
        #endregion

        #region Business Method
        /// <summary>
        /// Reloads the item by id so the window works on the manager's current copy, then rebinds
        /// the item area and recomputes control and button enablement. Passing null clears the
        /// item, and every control that depends on the item becomes disabled.
        /// </summary>
        public void OpenExistItem(Item existItem)
        {
            if (existItem != null)
            {
                _item = _itemManager.FindById(existItem.Id);
            }
            else
            {
                _item = null;
            }
            LoadItemData();
            SetControlsStatus();
            SetMainButtonsStatus();
        }

        /// <summary>
        /// DataContext is cleared first, so the bindings drop the previous item even when there is
        /// no new one to show.
        /// </summary>
        public void LoadItemData()
        {
            IsProcessing = true;

            itemInformationGrid.DataContext = null;

            if (_item != null)
            {
                itemInformationGrid.DataContext = _item;
            }

            SetItemBinding();

            IsProcessing = false;
        }

        /// <summary>
        /// The part-number search box is filled by direct assignment rather than bound, so typing a
        /// search term never writes into the item. The other search boxes bind to item properties
        /// through the DataContext set in LoadItemData.
        /// </summary>
        public void SetItemBinding()
        {
            if (_item != null)
            {
                searchPartNumberTextBox.Text = _item.PartNumber;
            }
            else
            {
                searchPartNumberTextBox.Text = "";
            }
            searchClassTextBox.SetBinding(TextBox.TextProperty           , "ItemClass.Name");
            searchCustomerTextBox.SetBinding(TextBox.TextProperty        , "Party.Name");
            searchDescriptionTextBox.SetBinding(TextBox.TextProperty     , "Description");
            searchDrawingNumberTextBox.SetBinding(TextBox.TextProperty   , "DrawingNumber");
            searchDrawingRevisionTextBox.SetBinding(TextBox.TextProperty , "DrawingRevision");
            searchItemNumberTextBox.SetBinding(TextBox.TextProperty      , "ItemNumber.Name");
            searchOtherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");
            searchRevisionTextBox.SetBinding(TextBox.TextProperty        , "Revision");
            searchUserDefinedTextBox.SetBinding(TextBox.TextProperty     , "UserDefined1");

            // Item searches span all divisions when the division has a parameter record whose
            // ShowAllItemsAcrossDivisions is unset or true. Examples: a record with a null flag
            // gives true; no record, or a record with false, gives false. Each call overwrites the
            // value the item search dialog last returned.
            if (UserContext.CurrentDivision.DivisionParameter != null &&
                (!UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.HasValue ||
                UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.Value))
            {
                _itemIncludeAllDivisions = true;
            }
            else
            {
                _itemIncludeAllDivisions = false;
            }
        }

        /// <summary>
        /// Central reload for the master router. existValue may be a Router, looked up by Id, or an
        /// Item, whose last router is taken; null or any other type leaves no master router. It
        /// then rebinds the router area, rebuilds the tree, clears both edit flags and opens the
        /// master as the child router.
        /// </summary>
        public void OpenExistParentRouter(BusinessEntityBase existValue, bool load)
        {
            // Returns before changing any state while the managers are not yet assigned, which
            // happens before Initialize has run.
            if (_routerManager == null || _routerWorkCenterManager == null)
            {
                return;
            }
            // Cleared first, so a failed lookup leaves the window without a master router rather
            // than keeping the previous one.
            _masterRouter = null;

            if (existValue != null)
            {
                // The GetType comparison is exact, so a subclass of Router or Item matches neither
                // branch and leaves _masterRouter null.
                if (existValue.GetType() == typeof(Router))
                {
                    _masterRouter = _routerManager.FindById(existValue.Id);
                }
                else if (existValue.GetType() == typeof(Item))
                {
                    _masterRouter = _routerManager.FindLastByItemId(existValue.Id);
                }

                if (_masterRouter != null)
                {
                    // Order matters: LoadAssembliesData replaces RouterWorkCenterList with fresh
                    // rows, and both list views then filter that list by router.
                    LoadAssembliesData();
                    LoadWorkCenterListView(_masterRouter);
                    LoadBomListView(_masterRouter);
                    CreateRouterViewLog();
                    // _editRouter becomes a copy of the master unless it already has the same id.
                    // This way a router passed to the constructor keeps its instance, and a router
                    // from another item is replaced.
                    if (_editRouter == null || _masterRouter.Id != _editRouter.Id)
                    {
                        _editRouter = new Router();
                        _editRouter.CopyFrom(_masterRouter);
                    }
                }
                else
                {
                    workCenterListView.ItemsSource = null;
                    bomListView.ItemsSource = null;
                }
            }
            else
            {
                workCenterListView.ItemsSource = null;
                bomListView.ItemsSource = null;
            }

            // load=false keeps whatever the user typed in the router-number box, as after a
            // router-number key search, a save or a reset.
            if (load)
            {
                LoadSearchRouterData();
            }

            // If the activity tab is already selected, the log reloads now. Otherwise the flag is
            // cleared so ActivityLogTabItem_GotFocus loads the log for this router later.
            LorraniaTabItem selectedTabItem = itemInformationTabControl.SelectedItem as LorraniaTabItem;
            if (selectedTabItem != null)
            {
                if (selectedTabItem.Name == "activityLogTabItem")
                {
                    LoadActivityLogDataGridData();
                    _activityLogLoad = true;
                }
                else
                {
                    _activityLogLoad = false;
                }
            }

            LoadRouterData();
            LoadRouterTreeViewData();
            // The edit flags are cleared after rebinding, so the freshly loaded router counts as
            // unedited and the save and reset buttons start disabled.
            IsEdit              = false;
            _isEditQuantity     = false;
            // Opening the master as the child router refetches it by id for the item-details area
            // and thumbnail, then recomputes enablement with the new item, master and child state.
            OpenExistChildRouter(_masterRouter);
        }

        /// <summary>
        /// Replaces the master's RouterWorkCenterList with the rows fetched for its id. An empty
        /// collection is used when the manager returns null, so later Where calls over the list
        /// never see null.
        /// </summary>
        private void LoadAssembliesData()
        {
            if (_masterRouter == null)
            {
                return;
            }

            List<RouterWorkCenter> routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(_masterRouter.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

            if (routerWorkCenterList != null)
            {
                _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(routerWorkCenterList);
            }

            if (_masterRouter.RouterWorkCenterList == null)
            {
                _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>();
            }
        }

        /// <summary>
        /// Writes a view log entry with the current user, the code "500", the router number and the
        /// item's part number (empty when the router has no item), then calls
        /// ShowRouterRecentViewWindow.
        /// </summary>
        private void CreateRouterViewLog()
        {
            if (_masterRouter == null)
            {
                return;
            }
            string routerNumber = _masterRouter.RouterNumber;
            String partNumber = string.Empty;
            if (_masterRouter.Item != null)
            {
                partNumber = _masterRouter.Item.PartNumber;
            }
            Lorrania.Client.Log.ViewLog.CreateViewLog(UserContext.CurrentUser, "500",
                                                 routerNumber, partNumber);

            UIManager.UIManager.ShowRouterRecentViewWindow();
        }

        /// <summary>
        /// Fills the router-number search box while IsProcessing is raised, so
        /// SearchRouterNumberTextBox_TextChanged does not switch the router search mode.
        /// </summary>
        private void LoadSearchRouterData()
        {
            IsProcessing = true;

            if (_masterRouter != null)
            {
                searchRouterNumberTextBox.Text = _masterRouter.RouterNumber;
            }
            else
            {
                searchRouterNumberTextBox.Text = ""; 
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as LoadItemData: clear the DataContext, set it to the master router if
        /// there is one, then rebind the router area.
        /// </summary>
        private void LoadRouterData()
        {
            IsProcessing = true;

            otherControlsGrid.DataContext = null;

            if (_masterRouter != null)
            {
                otherControlsGrid.DataContext = _masterRouter;
            }
            SetRouterBinding();

            IsProcessing = false;
        }

        /// <summary>
        /// Binds the router area to the master router through otherControlsGrid's DataContext. When
        /// both an item and a master router exist, it then writes defaults into the router for
        /// fields whose controls are still empty.
        /// </summary>
        private void SetRouterBinding()
        {
            changedByUserComboBox.ComboBox.SetBinding       (Selector.SelectedItemProperty,       "CheckedByUser");
            cellPhoneTextBox.SetBinding(TextBox.TextProperty,         "Party.CellPhone");
            commentTextBox.SetBinding(TextBox.TextProperty,           "Comment");
            customerTextBox.SetBinding(TextBox.TextProperty,          "Party.Name");
            defaultRouterCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "DefaultRouter");
            divisionComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,    "Division");
            emailTextBox.SetBinding(TextBox.TextProperty,             "Party.Email");
            engineerChangeCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "EngineeringChange");
            expectReleaseDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,     "ExpectReleaseDays");
            faxTextBox.SetBinding(TextBox.TextProperty,               "Party.Fax");
            lastChangedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,      "LastChangedDateStamp");
            lastReviewedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,     "LastReviewDateStamp");
            leadTimeTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,              "LeadTime");
            onDockDaysHardwareTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,    "OnDockDaysHardware");
            onDockDaysMaterialTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,    "OnDockDaysMaterial");
            onDockDaysOutsideProcessingTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "OnDockDaysOutsideProcessing");
            partNumberTextBox.SetBinding(TextBox.TextProperty,        "PartNumber");
            phoneTextBox.SetBinding(TextBox.TextProperty,             "Party.Phone");
            productDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,           "ProductDays");
            projectedDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,           "ProjectedDays");
            routerPurposeTextBox.SetBinding(TextBox.TextProperty,     "RouterPurpose");
            quoteNumberLabel1.SetBinding(ContentControl.ContentProperty, "QuoteNumber");
            revisionTextBox.SetBinding(TextBox.TextProperty,          "Revision");
            routerNumberTextBox.SetBinding(TextBox.TextProperty,      "RouterNumber");

            // Each default is written only when the control bound to that field shows nothing, so
            // values the router already has are kept. For example, an item with revision B and a
            // router with an empty Revision gives the router Revision B.
            if (_item != null && _masterRouter != null)
            {
                // Only change the value when the corressponding controls does not have value
                if (!lockCheckBox.IsChecked.HasValue)
                {
                    // An undetermined lock check box state sets Lock to false.
                    _masterRouter.Lock = false;
                }

                if (revisionTextBox.Text == String.Empty)
                {
                    _masterRouter.Revision = _item.Revision;
                }

                if (partNumberTextBox.Text == String.Empty)
                {
                    _masterRouter.PartNumber = _item.PartNumber;
                }

                if (divisionComboBox.ComboBox.SelectedItem == null )
                {
                    _masterRouter.Division = UserContext.CurrentDivision;
                }

                if (_masterRouter.User1 == null)
                {
                    _masterRouter.User1 = UserContext.CurrentUser;
                }

                if (_masterRouter.RouterStatus == null)
                {
                    // The status is taken from the cached router status list by code.
                    // FirstOrDefault leaves it null when no cached status has that code.
                    _masterRouter.RouterStatus = CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Refetches the given router by id into _childRouter and loads the thumbnail from its
        /// item's picture. _pictureDetail and the image are cleared when there is no router, no
        /// picture key or no picture record. Every path ends by rebinding the item-details grid and
        /// recomputing control and button enablement.
        /// </summary>
        private void OpenExistChildRouter(Router existRouter)
        {
            if (existRouter != null)
            {
                _childRouter = _routerManager.FindById(existRouter.Id);
                if (_childRouter != null)
                {
                    if (_childRouter.Item.PictureFK != null)
                    {
                        _pictureDetail = _pictureManager.FindById(_childRouter.Item.PictureFK.Value);

                        if (_pictureDetail != null)
                        {
                            // The stored picture bytes are turned into an image source by the
                            // client utility.
                            thumbnailImage.Source = Lorrania.Client.Util.Util.GetImageFromBinary(_pictureDetail.Photo);
                        }
                        else
                        {
                            thumbnailImage.Source = null;
                        }
                    }
                    else
                    {
                        _pictureDetail = null;
                        thumbnailImage.Source = null;
                    }
                }
                else
                {
                    _pictureDetail = null;
                    thumbnailImage.Source = null;
                }
            }
            else
            {
                _childRouter = null;
                _pictureDetail = null;
                thumbnailImage.Source = null;
            }

            LoadChildRouterData();
            SetControlsStatus();
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Clears and then sets the item-details DataContext to the child router, so bindings drop
        /// old values even when there is no child router.
        /// </summary>
        private void LoadChildRouterData()
        {
            IsProcessing = true;

            itemDetailsInformationGrid.DataContext = null;

            if (_childRouter != null)
            {
                itemDetailsInformationGrid.DataContext = _childRouter;
            }
            SetChildRouterBinding();

            IsProcessing = false;
        }

        /// <summary>
        /// These fields bind through the router's Item, so they show the child router's item, which
        /// for a nested router differs from _item.
        /// </summary>
        private void SetChildRouterBinding()
        {
            
            descriptionTextBox.SetBinding           (TextBox. TextProperty,   "Item.Description");
            drawingNumberTextBox.SetBinding         (TextBox. TextProperty,   "Item.DrawingNumber");
            drawingRevisionTextBox.SetBinding       (TextBox. TextProperty,   "Item.DrawingRevision");
            otherDescriptionTextBox.SetBinding      (TextBox. TextProperty,   "Item.OtherDescription");
            partNumberItemDetailsTextBox.SetBinding (TextBox. TextProperty,   "Item.PartNumber");
            revisionItemDetailsTextBox.SetBinding   (TextBox. TextProperty,   "Item.Revision");
            userDefinedTextBox.SetBinding           (TextBox. TextProperty,   "Item.UserDefined1");
        }

        /// <summary>
        /// Enables controls from the maintenance permission and from which of the item, master
        /// router and child router are present. Without access privilege the window is closed and
        /// nothing else is set.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Closes the window unless AccessPrivilege is exactly true.
            if (_maintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            // Search and add controls depend only on permissions, so the user can search for an
            // item or router in every state.
            searchPartNumberTextBox.IsEnabled                           = true;
            searchItemButton.IsEnabled                                  = true;
            addItemButton.IsEnabled                                     = _maintenancePermission.AddPrivilege == true;
            routerNumberTextBox.IsEnabled                               = true;
            searchRouterButton.IsEnabled                                = true;
            addRouterButton.IsEnabled                                   = _maintenancePermission.AddPrivilege == true;
            
            // With an item, the router fields follow the modify privilege only while a master
            // router exists. With no item, every editable field is disabled.
            if (_item != null)
            {
                editItemButton.IsEnabled                                = _maintenancePermission.ModifyPrivilege == true;
                documentItemButton.IsEnabled                            = _maintenancePermission.ModifyPrivilege == true;
                if (_masterRouter != null)
                {
                    routerTreeView.IsEnabled                            = true;
                    cellPhoneTextBox.IsEnabled                          = _maintenancePermission.ModifyPrivilege == true;
                    commentTextBox.IsEnabled                            = _maintenancePermission.ModifyPrivilege == true;
                    customerTextBox.IsEnabled                           = _maintenancePermission.ModifyPrivilege == true;
                    divisionComboBox.IsEnabled                          = _maintenancePermission.ModifyPrivilege == true;
                    expectReleaseDaysTextBox.IsEnabled                  = _maintenancePermission.ModifyPrivilege == true;
                    engineerChangeCheckBox.IsEnabled                    = _maintenancePermission.ModifyPrivilege == true;
                    emailTextBox.IsEnabled                              = _maintenancePermission.ModifyPrivilege == true;
                    faxTextBox.IsEnabled                                = _maintenancePermission.ModifyPrivilege == true;
                    leadTimeTextBox.IsEnabled                           = _maintenancePermission.ModifyPrivilege == true;
                    lockCheckBox.IsEnabled                              = _maintenancePermission.ModifyPrivilege == true;
                    onDockDaysHardwareTextBox.IsEnabled                 = _maintenancePermission.ModifyPrivilege == true;
                    onDockDaysMaterialTextBox.IsEnabled                 = _maintenancePermission.ModifyPrivilege == true;
                    onDockDaysOutsideProcessingTextBox.IsEnabled        = _maintenancePermission.ModifyPrivilege == true;
                    partNumberTextBox.IsEnabled                         = _maintenancePermission.ModifyPrivilege == true;
                    phoneTextBox.IsEnabled                              = _maintenancePermission.ModifyPrivilege == true;
                    productDaysTextBox.IsEnabled                        = _maintenancePermission.ModifyPrivilege == true;
                    projectedDaysTextBox.IsEnabled                      = _maintenancePermission.ModifyPrivilege == true;
                    revisionTextBox.IsEnabled                           = _maintenancePermission.ModifyPrivilege == true;
                    routerPurposeTextBox.IsEnabled                      = _maintenancePermission.ModifyPrivilege == true;
                    routerNumberTextBox.IsEnabled                       = _maintenancePermission.ModifyPrivilege == true;
                    searchCustomerButton.IsEnabled                      = _maintenancePermission.ModifyPrivilege == true;
                    // DefaultRouter must have a value here. A router that is already the default
                    // cannot be unticked, since the check box is only editable on routers that are
                    // not the default.
                    if (!_masterRouter.DefaultRouter.Value)
                    {
                        defaultRouterCheckBox.IsEnabled                 = _maintenancePermission.ModifyPrivilege == true;
                    }
                    else
                    {
                        defaultRouterCheckBox.IsEnabled                 = false;
                    }
                    lastChangedDatePicker.IsEnabled                     = _maintenancePermission.ModifyPrivilege == true;
                    lastReviewedDatePicker.IsEnabled                    = _maintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    cellPhoneTextBox.IsEnabled                          = false;
                    commentTextBox.IsEnabled                            = false;
                    customerTextBox.IsEnabled                           = false;
                    defaultRouterCheckBox.IsEnabled                     = false;
                    divisionComboBox.IsEnabled                          = false;
                    expectReleaseDaysTextBox.IsEnabled                  = false;
                    engineerChangeCheckBox.IsEnabled                    = false;
                    emailTextBox.IsEnabled                              = false;
                    faxTextBox.IsEnabled                                = false;
                    leadTimeTextBox.IsEnabled                           = false;
                    lockCheckBox.IsEnabled                              = false;
                    onDockDaysHardwareTextBox.IsEnabled                 = false;
                    onDockDaysMaterialTextBox.IsEnabled                 = false;
                    onDockDaysOutsideProcessingTextBox.IsEnabled        = false;
                    partNumberTextBox.IsEnabled                         = false;
                    phoneTextBox.IsEnabled                              = false;
                    productDaysTextBox.IsEnabled                        = false;
                    projectedDaysTextBox.IsEnabled                      = false;
                    revisionTextBox.IsEnabled                           = false;
                    routerNumberTextBox.IsEnabled                       = false;
                    routerPurposeTextBox.IsEnabled                      = false;
                    // The tree stays enabled in every branch, so nested routers can still be
                    // browsed while the fields are disabled.
                    routerTreeView.IsEnabled                            = true;
                    searchCustomerButton.IsEnabled                      = false;
                    lastChangedDatePicker.IsEnabled                     = false;
                    lastReviewedDatePicker.IsEnabled                    = false;
                }

                // Item-details fields follow the modify privilege only while a child router is
                // open.
                if (_childRouter != null)
                {
                    descriptionTextBox.IsEnabled         = _maintenancePermission.ModifyPrivilege == true;
                    drawingRevisionTextBox.IsEnabled     = _maintenancePermission.ModifyPrivilege == true;
                    drawingRevisionTextBox.IsEnabled     = _maintenancePermission.ModifyPrivilege == true;
                    otherDescriptionTextBox.IsEnabled    = _maintenancePermission.ModifyPrivilege == true;
                    userDefinedTextBox.IsEnabled         = _maintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    descriptionTextBox.IsEnabled         = false;
                    drawingRevisionTextBox.IsEnabled     = false;
                    drawingRevisionTextBox.IsEnabled     = false;
                    otherDescriptionTextBox.IsEnabled    = false;
                    userDefinedTextBox.IsEnabled         = false;
                }
            }
            else
            {
                cellPhoneTextBox.IsEnabled                          = false;
                commentTextBox.IsEnabled                            = false;
                customerTextBox.IsEnabled                           = false;
                defaultRouterCheckBox.IsEnabled                     = false;
                descriptionTextBox.IsEnabled                        = false;
                divisionComboBox.IsEnabled                          = false;
                documentItemButton.IsEnabled                        = false;
                drawingRevisionTextBox.IsEnabled                    = false;
                editItemButton.IsEnabled                            = false;
                expectReleaseDaysTextBox.IsEnabled                  = false;
                emailTextBox.IsEnabled                              = false;
                engineerChangeCheckBox.IsEnabled                    = false;
                faxTextBox.IsEnabled                                = false;
                leadTimeTextBox.IsEnabled                           = false;
                lockCheckBox.IsEnabled                              = false;
                onDockDaysHardwareTextBox.IsEnabled                 = false;
                onDockDaysMaterialTextBox.IsEnabled                 = false;
                onDockDaysOutsideProcessingTextBox.IsEnabled        = false;
                otherDescriptionTextBox.IsEnabled                   = false;
                partNumberTextBox.IsEnabled                         = false;
                phoneTextBox.IsEnabled                              = false;
                productDaysTextBox.IsEnabled                        = false;
                projectedDaysTextBox.IsEnabled                      = false;
                revisionTextBox.IsEnabled                           = false;
                routerNumberTextBox.IsEnabled                       = false;
                routerPurposeTextBox.IsEnabled                      = false;
                routerTreeView.IsEnabled                            = true;
                searchCustomerButton.IsEnabled                      = false;
                userDefinedTextBox.IsEnabled                        = false;
                lastChangedDatePicker.IsEnabled                     = false;
                lastReviewedDatePicker.IsEnabled                    = false;
            }
        }

        /// <summary>
        /// Save and reset are enabled only when there is a pending edit (IsEdit or _isEditQuantity)
        /// and the user may modify. The other router actions need an item, a master router and a
        /// child router together.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (_item != null)
            {
                if (_masterRouter != null && _childRouter != null)
                {
                    if (!IsEdit && !_isEditQuantity)
                    {
                        saveButton.IsEnabled                        = false;
                        resetButton.IsEnabled                       = false;
                    }
                    else
                    {
                        saveButton.IsEnabled                        = _maintenancePermission.ModifyPrivilege == true;
                        resetButton.IsEnabled                       = _maintenancePermission.ModifyPrivilege == true;
                    }
                    // Update is offered only for routers that carry a QuoteNumber and only with
                    // the delete privilege, the same privilege copy and delete require.
                    updateButton.IsEnabled                          = (_masterRouter.QuoteNumber != null &&
                                                                        _maintenancePermission.DeletePrivilege == true);
                    copyButton.IsEnabled                            = _maintenancePermission.DeletePrivilege == true;
                    deleteRouterButton.IsEnabled                    = _maintenancePermission.DeletePrivilege == true;
                    // The document button uses the separate document permission rather than the
                    // maintenance one.
                    documentButton.IsEnabled                        = _documentPermission.AccessPrivilege == true;
                    commentTextBoxEditButton.IsEnabled              = _maintenancePermission.AddPrivilege == true;
                    editWorkCenterButton.IsEnabled                  = _maintenancePermission.AddPrivilege == true;
                    editBOMButton.IsEnabled                         = _maintenancePermission.AddPrivilege == true;
                    searchActivityButton.IsEnabled                  = _maintenancePermission.AddPrivilege == true;

                }
                else
                {
                    saveButton.IsEnabled                        = false;
                    resetButton.IsEnabled                       = false;
                    copyButton.IsEnabled                        = false;
                    deleteRouterButton.IsEnabled                = false;
                    documentButton.IsEnabled                    = false;
                    updateButton.IsEnabled                      = false;
                    commentTextBoxEditButton.IsEnabled          = false;
                    editWorkCenterButton.IsEnabled              = false;
                    editBOMButton.IsEnabled                     = false;
                    searchActivityButton.IsEnabled              = false;
                }
            }
            else
            {
                saveButton.IsEnabled                        = false;
                copyButton.IsEnabled                        = false;
                deleteRouterButton.IsEnabled                = false;
                documentButton.IsEnabled                    = false;
                resetButton.IsEnabled                       = false;
                updateButton.IsEnabled                      = false;
                commentTextBoxEditButton.IsEnabled          = false;
                editWorkCenterButton.IsEnabled              = false;
                editBOMButton.IsEnabled                     = false;
                searchActivityButton.IsEnabled              = false;

                // The child-router controls are disabled only in the no-item branch. In the other
                // branches they keep the state SetChildRouterInfo and ChangeChildEditStatus gave
                // them.
                childCommentTextBoxEditButton.IsEnabled     = false;
                saveChildRouterButton.IsEnabled             = false;
                childRouterDetailsInformationTabItem.IsEnabled = false;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Enter runs a part-number search. An exact match opens the item and its last router. No
        /// match falls through to the advanced item search with the typed text, and an empty box
        /// clears both the item and the router.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                String partNumber = searchPartNumberTextBox.Text.Trim();
                _routerSearchBy = RouterSearchByEnum.PartNumber;
                // Typing a part number makes the router advanced search seed from this box, and
                // the search-at value returns to its zero value.
                _routerSearchAt = 0;

                if (partNumber.Length > 0)
                {
                    Item item = _itemManager.FindByPartNumber(partNumber);
                    if (item == null)
                    {
                        // Hands off to the advanced dialog, which takes this same text box as its
                        // starting value.
                        SearchItemButton_Click(null, null);
                        return;
                    }

                    OpenExistItem(item);

                    // Passing the Item makes OpenExistParentRouter open that item's last router.
                    OpenExistParentRouter(item, true);

                }
                else
                {
                    OpenExistItem(null);
                    // load=false leaves the router-number box untouched while the router area is
                    // cleared.
                    OpenExistParentRouter(null, false);
                }
            }
        }

        /// <summary>
        /// Ignored while IsProcessing, so only user typing changes the search mode, not text filled
        /// in by code.
        /// </summary>
        private void SearchPartNumberTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _routerSearchBy = RouterSearchByEnum.PartNumber;
            _routerSearchAt = 0;
        }

        /// <summary>
        /// The dialog works on local copies of the remembered settings. They are saved back only
        /// when an item is chosen, so cancelling keeps both the previous settings and the current
        /// item.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            Int32 itemSearchType = _itemSearchType;
            Int32 itemSearchBy = _itemSearchBy;
            Int32 itemSearchAt = _itemSearchAt;
            string value = searchPartNumberTextBox.Text.Trim();
            Boolean includeArchive = _itemIncludeArchive;
            Item item = null;
            Boolean includeAllDivisions = _itemIncludeAllDivisions;

            // The arguments are passed by ref; the dialog hands back the chosen item and the
            // settings used through them.
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref value, ref includeArchive, ref item, ref includeAllDivisions, false);


            if (item != null)
            {
                _itemSearchType = itemSearchType;
                _itemSearchBy = itemSearchBy;
                _itemSearchAt = itemSearchAt;
                _itemIncludeArchive = includeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;

                // Picking an item also points the router advanced search back at the part-number
                // box.
                _routerSearchBy = RouterSearchByEnum.PartNumber;
                _routerSearchAt = 0;

                OpenExistItem(item);
                OpenExistParentRouter(item, true);
            }
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // in WO, we do not want the user to be allow to create an item without customer.
            if (_childRouter != null && _childRouter.Customer == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "NoCustomerSelectedDialogMessage"));
                searchCustomerButton.Focus();
                return;
            }
            // Opens the quick-add dialog with the typed part number. When an item comes back, that
            // item and its last router are opened.
            Item item = UIManager.UIManager.ShowItemQuickAddDialog(searchPartNumberTextBox.Text);
            if (item != null)
            {

                OpenExistItem(item);

                OpenExistParentRouter(item, true);
            }
        }

        /// <summary>
        /// Opens the maintenance window for _item; the button is enabled only when an item is
        /// loaded.
        /// </summary>
        private void EditItemButton_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowItemMaintenanceWindow(_item);
        }

        private void DocumentItemButton_Click(object sender, RoutedEventArgs e)
        {
            // Takes the cached document type with code "002", or null if there is none, and opens
            // the document picker keyed by the item's id.
            DocumentType documentTypeBluePrints = CachedData.DocumentTypeList.Where(dt => dt.Code == "002").FirstOrDefault();
            Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(_item.Id.ToString(), documentTypeBluePrints);
        }

        /// <summary>
        /// Same guard as the part-number box: only user typing switches the router search to the
        /// router-number box.
        /// </summary>
        private void SearchRouterNumberTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _routerSearchBy = RouterSearchByEnum.RouterNumber;
            _routerSearchAt = 0;
        }

        /// <summary>
        /// Enter looks up an exact router number and opens its item first when the number is found.
        /// OpenExistParentRouter runs either way, so an unknown number shows an error and then
        /// clears the router area while the item stays loaded.
        /// </summary>
        private void SearchRouterNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                String routerNumber = searchRouterNumberTextBox.Text.Trim();

                if (routerNumber.Length > 0)
                {
                    Router router = _routerManager.FindByRouterNumber(routerNumber);
                    if (router == null)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Router", "CannotFindRouterNumberDialogMessage", routerNumber));
                    }
                    else
                    {
                        OpenExistItem(router.Item);
                    }
                    // load=false keeps the typed number in the box.
                    OpenExistParentRouter(router, false);

                }
                else
                {
                    OpenExistParentRouter(null, false);
                }
            }
        }

        /// <summary>
        /// Seeds the router advanced search from the box typed in last. When a router is picked,
        /// the dialog's search mode is remembered and the router and its item are opened.
        /// </summary>
        private void SearchRouterButton_Click(object sender, RoutedEventArgs e)
        {
            RouterSearchByEnum searchBy = _routerSearchBy;
            var searchAt = _routerSearchAt;
            String searchValue = string.Empty;

            switch (_routerSearchBy)
            {
                case RouterSearchByEnum.RouterNumber:
                    searchValue = searchRouterNumberTextBox.Text.Trim();
                    break;
                case RouterSearchByEnum.PartNumber:
                    searchValue = searchPartNumberTextBox.Text.Trim();
                    break;
                default:
                    searchValue = searchRouterNumberTextBox.Text.Trim();
                    break;
            }

            Router router = null;
            // searchBy, searchAt, searchValue and router come back by ref; router stays null
            // unless the dialog sets it.
            UIManager.UIManager.ShowRouterAdvanceSearchDialog(ref searchBy, ref searchAt, ref searchValue, ref router, null, true);

            if (router != null)
            {
                _routerSearchBy = searchBy;
                _routerSearchAt = searchAt;

                OpenExistItem(router.Item);
                OpenExistParentRouter(router, true);
            }
        }
        
        private void AddRouterButton_Click(object sender, RoutedEventArgs e)
        {
            // A router can only be added for a loaded item, and only after the user confirms.
            if (_item == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Router", "NoSelectedItemDialogMessage"));
                return;
            }

            if (ValidateAddRouter())
            {
                AddRouter();
            }
        }

        /// <summary>
        /// Saves any pending master edits first, then builds a new router for the reloaded item,
        /// marks it edited and saves it. If that save fails, _masterRouter is cleared and the
        /// router area ends up empty; on success OpenExistParentRouter reloads the new router by
        /// id.
        /// </summary>
        private void AddRouter()
        {
            if (IsEdit)
            {
                // A failed save of pending edits stops here, before the new router is created.
                if (!ValidateSaveData())
                {
                    StatusMessageBox.CloseDialog();
                    return;
                }

                if (!SaveData())
                {
                    StatusMessageBox.CloseDialog();
                    return;
                }
            }
            // Reloading the item gives CreateData current item values for the defaults it copies.
            _item = _itemManager.FindById(_item.Id);

            CreateData();
            IsEdit = true;

            if (!SaveData())
            {
                _masterRouter = null;
            }
            OpenExistParentRouter(_masterRouter, true);
        }

        /// <summary>
        /// Builds an unsaved router for _item with defaults: today's date stamp, the current
        /// division and user, router type 0, the cached status with code "002", and day counts
        /// copied from the item. On-dock days come from the division's parameter record when there
        /// is one.
        /// </summary>
        private void CreateData()
        {
            _masterRouter = new Router();
            _masterRouter.Item                          = _item;
            _masterRouter.Customer                      = _item.Party;
            _masterRouter.DateStamp                     = DateTime.Today;
            _masterRouter.Division                      = UserContext.CurrentDivision;
            _masterRouter.EngineeringChange             = false;
            _masterRouter.LastChangedDateStamp          = DateTime.Now;
            _masterRouter.RouterType                    = 0;
            _masterRouter.RouterStatus                  = CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault();
            _masterRouter.User1                         = UserContext.CurrentUser;
            
            // Each day count falls back to 0 when the item has none. Example: an item with
            // LeadTime 5 and ProductDays null gives a router with LeadTime 5 and ProductDays 0.
            if (_masterRouter.Item.ExpectReleaseDays != null)
            {
                _masterRouter.ExpectReleaseDays = _masterRouter.Item.ExpectReleaseDays;
            }
            else
            {
                _masterRouter.ExpectReleaseDays = 0;
            }

            if (_masterRouter.Item.LeadTime != null)
            {
                _masterRouter.LeadTime = _masterRouter.Item.LeadTime;
            }
            else
            {
                _masterRouter.LeadTime = 0;
            }

            if (_masterRouter.Item.ProductDays != null)
            {
                _masterRouter.ProductDays = _masterRouter.Item.ProductDays;
            }
            else
            {
                _masterRouter.ProductDays = 0;
            }

            if (_masterRouter.Item.ProjectedDays != null)
            {
                _masterRouter.ProjectedDays = _masterRouter.Item.ProjectedDays;
            }
            else
            {
                _masterRouter.ProjectedDays = 0;
            }
            
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                _masterRouter.OnDockDaysHardware     = UserContext.CurrentDivision.DivisionParameter.OnDockDaysHardware;
                _masterRouter.OnDockDaysMaterial     = UserContext.CurrentDivision.DivisionParameter.OnDockDaysMaterial;
                _masterRouter.OnDockDaysOutsideProcessing= UserContext.CurrentDivision.DivisionParameter.OnDockDaysOutsideProcessing;
            }
           
            if (_item != null)
            {
                _masterRouter.PartNumber = _item.PartNumber;
                _masterRouter.Revision                  = _item.Revision;
                _masterRouter.ItemDescription           = _item.Description;
            }

            // The new router becomes the item's default only when the item has no default router
            // yet. _defaultRouterChanged is set to false, so saving the new router never demotes
            // another one.
            Router defaultRouter = _routerManager.FindDefaultByItemId(_item.Id);

            _masterRouter.DefaultRouter = (defaultRouter == null);

            // The router is marked changed and a creation log entry (code "046") is queued;
            // SaveData writes it after a successful save.
            _masterRouter.IsChanged = true;
            _defaultRouterChanged = false;

            _activityLogs.Add(LogActivity.CreatedBasicLog("046"));
        }

        private bool ValidateAddRouter()
        {
            // Returns the user's answer to the add-router confirmation.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Router", "AddNewRouterConfirmationDialogMessage"));
        }

        private void CreateNewRouterFromQuoteItem_Click(object sender, RoutedEventArgs e)
        {
            // Creates a router from a quote through its dialog, then reloads the router and its
            // item by id. ItemFK is cast to Int32, so the created router must have an item.
            Router router = UIManager.UIManager.ShowCreateRouterFromQuote(null);

            if (router != null)
            {
                _masterRouter = _routerManager.FindById(router.Id);
                IsEdit = false;
                _item = _itemManager.FindById((Int32)_masterRouter.ItemFK);
                OpenExistItem(_item);
                OpenExistParentRouter(_masterRouter, true);
            }
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Copies the master router onto an item chosen in the copy dialog, optionally with its
        /// work-center rows, its bill-of-material rows or both. The copy is saved in a transaction
        /// and then opened, switching to the chosen item when it differs from the master's.
        /// </summary>
        private void Copy()
        {
            if (IsEdit)
            {
                if (ValidateSaveData())
                {
                    return;
                }
            }

            // The dialog starts on the master's item and returns the target item through the ref
            // argument and the options as bit flags.
            Item copedItem = _masterRouter.Item;

            Int32 copyOption = 0;

            System.Windows.Forms.DialogResult dialogResult = UIManager.UIManager.ShowRouterCopyOptionDialog(ref copedItem, out copyOption);

            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            copedItem = _itemManager.FindById(copedItem.Id);
            // Bit 1 selects work-center rows and bit 2 bill-of-material rows. For example,
            // copyOption 3 copies both, 2 copies only the BOM rows, and 0 copies neither.
            _masterRouter.IncludeWorkCenterWhenCopy     = (copyOption & 1) == 1;
            _masterRouter.IncludeBillOfMaterialWhenCopy = (copyOption & 2) == 2;
            // The flags were set on the master just above and are read back from copedRouter
            // below, so the copy depends on CopyWithOutPKFrom carrying them over.
            Router copedRouter = new Router();
            copedRouter.CopyWithOutPKFrom(_masterRouter);
            // Points the copy at the target item and takes that item's part number and revision.
            CopyFromItem(copedRouter, copedItem);

            // The source rows are refetched from the manager rather than taken from the master's
            // cached list.
            List<RouterWorkCenter> routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(_masterRouter.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

            copedRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>();

            // Work-center rows are those with a WorkCenter. Each is deep-copied with
            // CopyIncludeChildrenFrom and then given the copy as its MasterRouter.
            if (copedRouter.IncludeWorkCenterWhenCopy)
            {
                List<RouterWorkCenter> workCenterOnlyList = routerWorkCenterList.Where(rwc => rwc.WorkCenter != null).ToList();

                for (int i = 0; i < workCenterOnlyList.Count; i++)
                {
                    RouterWorkCenter copiedRouterWorkCenter = new RouterWorkCenter();
                    copiedRouterWorkCenter.CopyIncludeChildrenFrom(workCenterOnlyList[i]);
                    copiedRouterWorkCenter.MasterRouter = copedRouter;
                    copedRouter.RouterWorkCenterList.Add(copiedRouterWorkCenter);
                }
            }

            // Rows without a WorkCenter count as bill-of-material rows here, the complement of the
            // set above, so with both flags set each fetched row is copied exactly once.
            if (copedRouter.IncludeBillOfMaterialWhenCopy)
            {
                List<RouterWorkCenter> workCenterOnlyList = routerWorkCenterList.Where(rwc => rwc.WorkCenter == null).ToList();

                for (int i = 0; i < workCenterOnlyList.Count; i++)
                {
                    RouterWorkCenter copiedRouterWorkCenter = new RouterWorkCenter();
                    copiedRouterWorkCenter.CopyIncludeChildrenFrom(workCenterOnlyList[i]);
                    copiedRouterWorkCenter.MasterRouter = copedRouter;
                    copedRouter.RouterWorkCenterList.Add(copiedRouterWorkCenter);
                }
            }
            // If the save throws, the exception text is shown and the window stays on the original
            // router.
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    if (_routerManager != null && copedRouter != null)
                    {
                        _routerManager.Save(copedRouter);
                    }
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                return;
            }

            // The item is reopened only when the copy went to a different item;
            // OpenExistParentRouter then loads the copy by its Id.
            if (!copedItem.Equals(_masterRouter.Item))
            {
                OpenExistItem(copedItem);
            }

            OpenExistParentRouter(copedRouter, true);
        }

        /// <summary>
        /// Assigns the item and takes the router's part number and revision from it; a null item
        /// clears both. The customer comes from the cached party list only when the router has
        /// none, so a customer carried over by the copy is kept.
        /// </summary>
        private void CopyFromItem(Router router, Item item)
        {
            router.Item = item;
            if (item != null)
            {
                if (router.Customer == null && item.Party != null)
                {
                    router.Customer = CachedData.PartyList.Where(p => p.Id == item.Party.Id).FirstOrDefault();
                }
                router.PartNumber = item.PartNumber;
                router.Revision   = item.Revision;
            }
            else
            {
                router.PartNumber = null;
                router.Revision   = null;
            }
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the create-from-quote dialog on the current master. When it returns a router,
            // the router and item are reloaded by id and the view is reopened on that router, and
            // the activity log is refreshed if it was already loaded.
            Router router = UIManager.UIManager.ShowCreateRouterFromQuote(_masterRouter);
            if (router != null)
            {
                _masterRouter = _routerManager.FindById(router.Id);
                IsEdit = false;
                _item = _itemManager.FindById(_item.Id);
                if (_activityLogLoad)
                {
                    LoadActivityLogDataGridData();
                }
                OpenExistParentRouter(_masterRouter, true);
            }
        }

        private void DeleteRouterButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteRouter();
        }

        /// <summary>
        /// Asks for confirmation, checks the router with ValidateDeleteData, and deletes it with
        /// its rows. It then opens the item's last remaining router, or leaves the router area
        /// empty if none is left.
        /// </summary>
        private void DeleteRouter()
        {
            if (ConfirmDelete())
            {
                if (!ValidateDeleteData())
                {
                    return;
                }
                DeleteData();

                Router router = _routerManager.FindLastByItemId(_item.Id);

                OpenExistParentRouter(router, true);
            }
        }

        private Boolean ConfirmDelete()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool ValidateDeleteData()
        {
            // The delete goes ahead only when CheckForRouter returns true for the master's router
            // number.
            return _routerManager.CheckForRouter(_masterRouter.RouterNumber);
        }

        /// <summary>
        /// Deletes the master's work-center rows before the router itself, then writes any queued
        /// logs. A failure shows the exception, clears IsProcessing and returns false.
        /// </summary>
        private bool DeleteData()
        {
            List<RouterWorkCenter> routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(_masterRouter.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

            if (_masterRouter != null && _routerManager != null && _routerWorkCenterManager != null)
            {
                IsProcessing = true;

                try
                {
                    _routerWorkCenterManager.DeleteRouterWorkCenterList(routerWorkCenterList);
                    _routerManager.Delete(_masterRouter);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // CreateLineActivityLogs attributes these logs to _masterRouter.Id, since no other id
            // is passed.
            if (_activityLogs.Count > 0)
            {
                CreateLineActivityLogs(_activityLogs, null);
            }

            return true;
        }

        /// <summary>
        /// Stamps each log's RouterFK with soLineID when one is given, otherwise with the master
        /// router's id, then saves the logs. _activityLogs is replaced with an empty list whether
        /// or not the save succeeded. SaveChildRouter, for example, passes the nested router's id
        /// so its log lands on that router.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, Int32? soLineID)
        {

            for (int i = 0; i < logs.Count; i++)
            {
                logs[i].RouterFK = soLineID ?? _masterRouter.Id;
            }
            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exception.ToString()));
            }
            _activityLogs = new List<ActivityLog>();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Saves the master router and reopens it with load=false, so the router-number search box
        /// keeps its text.
        /// </summary>
        private void Save()
        {

            if (IsEdit)
            {
                if (!ValidateSaveData())
                {
                    StatusMessageBox.CloseDialog();
                    return;
                }
            }

            if (!SaveData())
            {
                return;
            }

            OpenExistParentRouter(_masterRouter, false);
        }

        /// <summary>
        /// Queues a modification log for routers that already exist and, when the default flag
        /// changed, demotes the item's current default router; both routers are saved in one
        /// transaction. On failure it shows the error and returns false with IsEdit still set. On
        /// success it writes the logs and clears the edit and default-changed flags.
        /// </summary>
        private bool SaveData()
        {
            IsProcessing = true;

            // New routers only get the creation log that CreateData queued.
            if (!_masterRouter.IsNew)
            {
                _activityLogs.Add(LogActivity.CreatedBasicLog("048"));
            }
            
            Router oldDefaultRouter = null;

            if (_defaultRouterChanged)
            {
                // Example: an item has default router A and the user ticks default on router B;
                // saving B also saves A with DefaultRouter set to false.
                oldDefaultRouter = _routerManager.FindDefaultByItemId(_item.Id);
                if (oldDefaultRouter != null)
                {
                    oldDefaultRouter.IsChanged = true;
                    oldDefaultRouter.DefaultRouter = false;
                }
            }

            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    if (_routerManager != null && _masterRouter != null)
                    {
                        _routerManager.Save(_masterRouter);
                        if (oldDefaultRouter != null)
                        {
                            _routerManager.Save(oldDefaultRouter);
                        }
                    }
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;

            // Logs are written after the transaction block, so they are saved only once the router
            // save has succeeded.
            if (_activityLogs.Count > 0)
            {
                CreateLineActivityLogs(_activityLogs, null);
            }

            _defaultRouterChanged = false;
            IsEdit = false;
            return true;
        }

        /// <summary>
        /// Returns true whatever the state of the window.
        /// </summary>
        private bool ValidateSaveData()
        {
            Boolean valid = true;

            return valid;

        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Discards unsaved edits by reopening the master router from the manager; the search
            // box keeps its text.
            OpenExistParentRouter(_masterRouter, false);
        }

        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the document picker for the master router's id, filtered to the cached
            // document type with code "007".
            DocumentType DocumentTypeCustomerOrder = CachedData.DocumentTypeList.Where(dt => dt.Code == "007").FirstOrDefault();
            Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(_masterRouter.Id.ToString(), DocumentTypeCustomerOrder);
        }

        protected void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintReport();
        }

        /// <summary>
        /// Lets the user pick a report for ReportGroupCode and how to output it. When a report is
        /// chosen, it builds the data, creates the matching report class through CreateReport,
        /// loads the report layout from the stored binary, attaches the data and hands everything
        /// to ProcessReport.
        /// </summary>
        protected virtual void PrintReport()
        {
            ReportDivision reportDivision = null;
            Lorrania.Client.Report.Report.ReportOutput reportOutput = Lorrania.Client.Report.Report.ReportOutput.Standard;
            Lorrania.Client.Report.Report.ReportAction reportAction = Lorrania.Client.Report.Report.ReportAction.Preview;
            Boolean printerSelection = false;

            UIManager.UIManager.ShowPrintReportOptionDialog(ReportGroupCode, ref reportDivision, ref reportOutput, ref reportAction, ref printerSelection, CreateReport);

            // Nothing is printed unless the dialog sets reportDivision.
            if (reportDivision != null)
            {
                Object dataSource = LoadReportData();

                if (dataSource == null)
                {
                    return;
                }
                LorraniaReport report = CreateReport(reportDivision);

                Lorrania.Client.Report.Report.LoadReportFromBinary(report, reportDivision.ReportContent);

                report.DataSource = dataSource;

                SetReportParameters(report);

                string tempReportPath; int tempNumberOfCopies;

                Lorrania.Client.Report.Report.ProcessReport(report, reportDivision.Description, reportOutput, reportAction, printerSelection,
                     out tempReportPath, out tempNumberOfCopies);
            }
        }

        /// <summary>
        /// Maps the chosen report's type code to a report class. Only code "018001" is mapped; any
        /// other code, a missing report or a missing division gives null. Subclasses can override
        /// it to add report types.
        /// </summary>
        protected virtual LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report reportParent = reportDivision.Report;

                if (reportParent != null)
                {
                    ReportType reportType = reportParent.ReportType;

                    switch (reportType.Code)
                    {
                        case ("018001"):
                            {
                                report = new Report.RouterAssemblyReport();
                                break;
                            }
                    }
                }
            }
            return report;
        }

        /// <summary>
        /// Builds a one-router data source for the report: a deep copy of the master whose list
        /// holds top-level rows (no ItemFK), each carrying the item rows of the router it points at
        /// through ItemRouterFK. Assembly-operation rows are left out, and with no master router
        /// the collection is empty.
        /// </summary>
        protected virtual object LoadReportData()
        {
            ObservableCollection<Router> dataSource = new ObservableCollection<Router>();

            if (_masterRouter != null)
            {
                Router router = new Router();
                router.CopyIncludeChildrenFrom(_masterRouter);

                List<RouterWorkCenter> workCenterList = _masterRouter.RouterWorkCenterList.Where(rwc => !rwc.IsAssmblyOperation).OrderBy(rwc1 => rwc1.ItemRouterFK).ToList();

                // Example: row A has ItemFK null and ItemRouterFK 7, and row B has ItemFK 3 and
                // RouterFK 7. A becomes a top-level row and B lands in A's
                // RouterWorkCenterForReportList.
                List<RouterWorkCenter> masterRouterWorkCenterList = workCenterList.Where(r => r.ItemFK == null).ToList();

                router.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(masterRouterWorkCenterList);

                for (int i = 0; i < router.RouterWorkCenterList.Count; i++)
                {
                    RouterWorkCenter rwc = router.RouterWorkCenterList[i];

                    List<RouterWorkCenter> routerWorkCenterList = workCenterList.Where(r => r.ItemFK != null && r.RouterFK == rwc.ItemRouterFK).ToList();

                    rwc.RouterWorkCenterForReportList = new ObservableCollection<RouterWorkCenter>(routerWorkCenterList);

                    // Removing and reinserting the same row at index i keeps the order and raises
                    // Remove and Add notifications on the ObservableCollection.
                    router.RouterWorkCenterList.RemoveAt(i);
                    router.RouterWorkCenterList.Insert(i, rwc);
                }

                dataSource.Add(router);
            }

            return dataSource;
        }

        /// <summary>
        /// Empty here; subclasses override it to set report parameters before ProcessReport runs.
        /// </summary>
        protected virtual void SetReportParameters(LorraniaReport report)
        {
        }

        /// <summary>
        /// With pending edits the user is asked whether to save. Yes followed by a failed save
        /// keeps the window open, while no closes it and drops the edits.
        /// </summary>
        protected override bool CanClose()
        {
            if (IsEdit)
            {
                if (ConfirmSave())
                {
                    if (!ValidateSaveData())
                    {
                        return false;
                    }

                    if (!SaveData())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private Boolean ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        /// <summary>
        /// Each master-area change handler routes to ChangeEditStatus.
        /// </summary>
        private void TextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        protected void TextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        private void AdvControl_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        private void DatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// Ignored while IsProcessing so that code filling controls is not taken for an edit.
        /// Otherwise it marks the master router changed and, on the first edit only, sets IsEdit
        /// and refreshes the buttons so save and reset become available.
        /// </summary>
        private void ChangeEditStatus()
        {
            if (IsProcessing)
                return;

            if (_masterRouter != null && !_masterRouter.IsChanged)
            {
                _masterRouter.IsChanged = true;
            }
            if (!IsEdit)
            {
                IsEdit                                      = true;
                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Each change handler of the child-router details area routes to ChangeChildEditStatus.
        /// </summary>
        private void ChildTextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            ChangeChildEditStatus();
        }

        private void ChildCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ChangeChildEditStatus();
        }

        private void ChildDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeChildEditStatus();
        }
        private void ChildAdvControl_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeChildEditStatus();
        }

        private void ChildTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeChildEditStatus();
        }

        /// <summary>
        /// Same IsProcessing guard as ChangeEditStatus, but it marks the tree's selected router
        /// (_editRouter) changed and enables only the child save button.
        /// </summary>
        private void ChangeChildEditStatus()
        {
            if (IsProcessing)
                return;

            if (_editRouter != null && !_editRouter.IsChanged)
            {
                _editRouter.IsChanged        = true;
            }
            if (!_childIsEdit)
            {
                _childIsEdit                    = true;
            }
            saveChildRouterButton.IsEnabled = _childIsEdit;
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// Opens the customer search using the Name, StartWith and Customer enum settings and an
        /// empty starting value. A chosen party becomes the master router's customer and counts as
        /// an edit.
        /// </summary>
        private void SearchCustomer()
        {
            Int32 searchBy = (int)PartySearchByEnum.Name;
            Int32 searchAt = (int)PartySearchAtEnum.StartWith;
            Int32 searchType = (int)PartySearchTypeEnum.Customer;
            string value = string.Empty;
            Party party = null;
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref value, null, true, ref party, Lorrania.BusinessObjects.Enums.PartySearchEnum.Customer, false);

            if (party != null)
            {
                _masterRouter.Customer = party;
                ChangeEditStatus();
            }
        }

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // A null result from the editor leaves the comment unchanged; any other text is
            // written straight to the master router.
            String text = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("401", commentTextBox.Text);
            if (text != null)
            {
                _masterRouter.Comment = text;
            }
        }

        private void DefaultRouterCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Only user clicks count. The flag tells SaveData to demote the item's previous
            // default router.
            if (IsProcessing)
                return;

            _defaultRouterChanged = true;

            ChangeEditStatus();
        }

        /// <summary>
        /// Shows the work-center rows of the given router, which may be the master or a nested
        /// router. Rows come from the master's shared list; if none are cached for that router,
        /// they are fetched and appended so later calls find them. Only rows with a WorkCenterFK
        /// are shown, ordered by SequenceNumber.
        /// </summary>
        private void LoadWorkCenterListView(Router router)
        {
            workCenterListView.ItemsSource = null;

            if (router == null)
            {
                return;
            }

            IsProcessing = true;

            List<RouterWorkCenter> routerWorkCenterList = _masterRouter.RouterWorkCenterList.Where(r => r.RouterFK == router.Id).ToList();

            // Example: the first time nested router 12 is shown, no cached row has RouterFK 12, so
            // its rows are fetched and appended to the master's list.
            if (routerWorkCenterList.Count == 0)
            {
                routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(router.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

                if (routerWorkCenterList.Count > 0)
                {
                    List<RouterWorkCenter> routerWorkCenterTemps = _masterRouter.RouterWorkCenterList.ToList();

                    routerWorkCenterTemps.AddRange(routerWorkCenterList);

                    // The master's list is replaced by a new ObservableCollection holding the old
                    // and the fetched rows, not added to in place.
                    _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(routerWorkCenterTemps);
                }
            }

            if (routerWorkCenterList.Count > 0)
            {

                List<RouterWorkCenter> workCenterOnlyList = routerWorkCenterList.Where(r => r.WorkCenterFK != null).OrderBy(r => r.SequenceNumber).ToList();

                workCenterListView.ItemsSource = new ObservableCollection<RouterWorkCenter>(workCenterOnlyList);
            }

            SetUpWorkCenterListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new read-only GridView on each call, with sequence, work center, operation,
        /// setup time, run time (MinutesPerPart), division and comment columns inserted at
        /// increasing indexes.
        /// </summary>
        private void SetUpWorkCenterListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            Int32 countColumn = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort"), TextAlignment.Center,                           "SequenceNumber"        , TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"), TextAlignment.Center,                                             "WorkCenter.Description", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;
            
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Operation"), TextAlignment.Center,                                              "Operation.Name", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;
            
            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "SetupTime"), TextAlignment.Center,                                        "SetupTime", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;
            
            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "RunTime"), TextAlignment.Center,                                         "MinutesPerPart", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;
                        
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Division"), TextAlignment.Center,                                        "WorkCenter.Division.Name", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Comments"), TextAlignment.Center,                                             "Comment", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;



            workCenterListView.View = gridView;
        }

        /// <summary>
        /// Shows the given router's rows from the master's shared list without fetching, relying on
        /// LoadWorkCenterListView, which runs just before it in OpenExistParentRouter and the tree
        /// handlers, to have cached them. Rows with an ItemFK come first, ordered by part number,
        /// then rows with an ItemRouterFK, ordered by ItemFK.
        /// </summary>
        private void LoadBomListView(Router router)
        {
            bomListView.ItemsSource = null;

            if (router == null)
            {
                return;
            }

            IsProcessing = true;

            List<RouterWorkCenter> routerWorkCenterList = _masterRouter.RouterWorkCenterList.Where(r => r.RouterFK == router.Id).ToList();

            if (routerWorkCenterList.Count > 0)
            {
                List<RouterWorkCenter> workCenterOnlyList = routerWorkCenterList.Where(r => r.ItemFK != null).OrderBy(r => r.Item.PartNumber).ToList();
                List<RouterWorkCenter> bomOnlyList        = routerWorkCenterList.Where(r => r.ItemRouterFK != null).OrderBy(r => r.ItemFK).ToList();
                                 workCenterOnlyList.AddRange(bomOnlyList);
                bomListView.ItemsSource = new ObservableCollection<RouterWorkCenter>(workCenterOnlyList);
            }

            SetUpBomListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Built the same way as the work-center view. The sort description added to
        /// bomListView.Items makes the displayed order follow SequenceNumber.
        /// </summary>
        private void SetUpBomListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            Int32 countColumn = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn    (ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort")     , TextAlignment.Center, "SequenceNumber", TextAlignment.Left,null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewTextColumn    (ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"), TextAlignment.Center, "Router.RouterNumber", TextAlignment.Left,null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewTextColumn    (ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Number")     , TextAlignment.Center, "Number", TextAlignment.Left,null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Pull"), TextAlignment.Center, "SetStatusToPullFromInventory", null, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "QuantityRequired"), TextAlignment.Center, "QuantityRequired", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;
            
            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Read, LorraniaGUILanguage.GetGUIText("Common", "Vendor"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null);
            gridView.Columns.Insert(countColumn, gridViewColumn);
            countColumn++;

            bomListView.Items.SortDescriptions.Add(new SortDescription("SequenceNumber", ListSortDirection.Ascending));

            bomListView.View = gridView;
        }

        private void WorkCenterListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditWorkCetner();
        }

        private void EditWorkCenterButton_Click(object sender, RoutedEventArgs e)
        {
            if (_masterRouter == null)
            {
                return;
            }
            EditWorkCetner();
        }

        /// <summary>
        /// Opens the work-center dialog for _editRouter, copied from the master when unset, with
        /// the selected row. When it returns a list, the master's cache keeps every other router's
        /// rows plus this router's non-work-center rows, and the returned rows replace this
        /// router's work-center rows.
        /// </summary>
        private void EditWorkCetner()
        {
            RouterWorkCenter selectedRouterWorkCenter = workCenterListView.SelectedItem as RouterWorkCenter;

            if (_editRouter == null)
            {
                _editRouter = new Router();
                _editRouter.CopyFrom(_masterRouter);
            }

            List<RouterWorkCenter> newRouterWorkCenterList = UIManager.UIManager.ShowRouterWorkCenterDialog (_editRouter, selectedRouterWorkCenter);

            if (newRouterWorkCenterList != null)
            {
                // Example: router 5 has work-center rows W1 and W2 and BOM row B1, and the dialog
                // returns W1 and W3; router 5's cached rows become B1, W1 and W3.
                List<RouterWorkCenter> originalRWC = _masterRouter.RouterWorkCenterList.Where(r => ((r.RouterFK != _editRouter.Id) || (r.RouterFK == _editRouter.Id && r.WorkCenterFK == null))).ToList();
                originalRWC.AddRange(newRouterWorkCenterList);
                _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(originalRWC);
                // Only the work-center view is reloaded; the BOM rows and the tree are unchanged.
                LoadWorkCenterListView(_editRouter);
            }

            // The activity log is refreshed only if it has already been loaded.
            if (_activityLogLoad)
            {
                LoadActivityLogDataGridData();
            }
        }

        private void BomListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditBom();
        }

        private void EditBOMButton_Click(object sender, RoutedEventArgs e)
        {
            if (_masterRouter == null)
            {
                return;
            }
            EditBom();
        }

        /// <summary>
        /// Counterpart of EditWorkCetner for bill-of-material rows: the returned rows replace this
        /// router's rows without a WorkCenterFK. The tree is rebuilt as well because the ItemRouter
        /// links on these rows define the nested routers.
        /// </summary>
        private void EditBom()
        {

            RouterWorkCenter selectedRouterWorkCenter = bomListView.SelectedItem as RouterWorkCenter;

            List<RouterWorkCenter> newRouterWorkCenterList = UIManager.UIManager.ShowRouterBillOfMaterialDialog   (_editRouter, selectedRouterWorkCenter, _masterRouter.Id);

            if (_editRouter == null)
            {
                _editRouter = new Router();
                _editRouter.CopyFrom(_masterRouter);
            }

            if (newRouterWorkCenterList != null)
            {
                // Example: router 5 has work-center row W1 and BOM rows B1 and B2, and the dialog
                // returns B2 and B3; router 5's cached rows become W1, B2 and B3.
                List<RouterWorkCenter> originalRWC = _masterRouter.RouterWorkCenterList.Where(r => ((r.RouterFK != _editRouter.Id) || (r.RouterFK == _editRouter.Id && r.WorkCenterFK != null))).ToList();
                originalRWC.AddRange(newRouterWorkCenterList);
                _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(originalRWC);
                LoadRouterTreeViewData();
                LoadBomListView(_editRouter);
            }

            if (_activityLogLoad)
            {
                LoadActivityLogDataGridData();
            }
        }
        #endregion

        #region Activity Log Tab
        /// <summary>
        /// Loads the log entries for _editRouter between the picker dates; both picker dates must
        /// have values. The upper bound is the day after EndDate, so the whole end day counts: a
        /// range of the 1st to the 3rd queries from the 1st at 00:00 up to the 4th at 00:00. With
        /// no _editRouter the grid keeps an empty collection.
        /// </summary>
        private void LoadActivityLogDataGridData()
        {
            IsProcessing = true;

            activityLogDataGrid.ItemsSource = new ObservableCollection<ActivityLog>();

            if (_editRouter != null)
            {
                List<ActivityLog> activityLogList = _activityLogManager.FindByDatesAndRouterId(_editRouter.Id, 
                                                                                           activityDateRangePicker.StartDate.Value.Date, 
                                                                                           activityDateRangePicker.EndDate.Value.Date.AddDays(1));
                activityLogDataGrid.ItemsSource = activityLogList;
                SetupActivityLogDataGrid();
                activityLogRouterNumberLabel.Content = "Activity for Router Number: " + _editRouter.RouterNumber;
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds the six read-only columns each time, then applies the user's saved layout,
        /// which needs the columns to exist first.
        /// </summary>
        private void SetupActivityLogDataGrid()
        {
            activityLogDataGrid.Columns.Clear();
            int columIndex = 0;
            
            LorraniaDataGridTextColumn FirstNameColumn                 = new LorraniaDataGridTextColumn();
            FirstNameColumn.Header                                = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            FirstNameColumn.ColumnMode                            = ColumnMode.Read;
            FirstNameColumn.Binding                               = new System.Windows.Data.Binding("User.FirstName");
            FirstNameColumn.Width                                 = DataGridLength.Auto;
            activityLogDataGrid.Columns.Insert(columIndex, FirstNameColumn);
            columIndex++;                                         

            LorraniaDataGridTextColumn LastNameColumn                  = new LorraniaDataGridTextColumn();
            LastNameColumn.Header                                 = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            LastNameColumn.ColumnMode                             = ColumnMode.Read;
            LastNameColumn.Binding                                = new System.Windows.Data.Binding("User.LastName");
            LastNameColumn.Width                                  = DataGridLength.Auto;
            activityLogDataGrid.Columns.Insert(columIndex, LastNameColumn);
            columIndex++;
            
            LorraniaDataGridDateColumn DateStampColumn                 = new LorraniaDataGridDateColumn();
            DateStampColumn.Header                                = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "ActivityDateColumnHeader"));
            DateStampColumn.ColumnMode                            = ColumnMode.Read;
            DateStampColumn.Binding                               = new System.Windows.Data.Binding("DateStamp");
            DateStampColumn.Width                                 = DataGridLength.Auto;
            activityLogDataGrid.Columns.Insert(columIndex, DateStampColumn);
            columIndex++;                                         

            LorraniaDataGridTextColumn ActivityLogTypeDescColumn       = new LorraniaDataGridTextColumn();
            ActivityLogTypeDescColumn.Header                      = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType"));
            ActivityLogTypeDescColumn.ColumnMode                  = ColumnMode.Read;
            ActivityLogTypeDescColumn.Binding                     = new System.Windows.Data.Binding("ActivityLogType.Description");
            ActivityLogTypeDescColumn.Width                       = DataGridLength.Auto;
            activityLogDataGrid.Columns.Insert(columIndex, ActivityLogTypeDescColumn);
            columIndex++;                                         

            LorraniaDataGridTextColumn OldValColumn                    = new LorraniaDataGridTextColumn();
            OldValColumn.Header                                   = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue"));
            OldValColumn.ColumnMode                               = ColumnMode.Read;
            OldValColumn.Binding                                  = new System.Windows.Data.Binding("OldVal");
            OldValColumn.Width                                    = 100;
            activityLogDataGrid.Columns.Insert(columIndex, OldValColumn);
            columIndex++;
            
            LorraniaDataGridTextColumn CommentColumn                   = new LorraniaDataGridTextColumn();
            CommentColumn.Header                                  = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            CommentColumn.ColumnMode                              = ColumnMode.ReadOnly;
            CommentColumn.Binding                                 = new System.Windows.Data.Binding("Comment");
            CommentColumn.Width                                   = 200;
            activityLogDataGrid.Columns.Insert(columIndex, CommentColumn);
            columIndex++;
            
            activityLogDataGrid.LoadUserPreferences();


        }

        /// <summary>
        /// Needs a master router. Loads the log once per router when the tab gains focus, filling
        /// an empty range with one month back up to today.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (_masterRouter == null)
            {
                return;
            }

            if (!_activityLogLoad)
            {
                if (!activityDateRangePicker.StartDate.HasValue)
                {
                    activityDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
                }
                if (!activityDateRangePicker.EndDate.HasValue)
                {
                    activityDateRangePicker.EndDate = DateTime.Today;
                }

                LoadActivityLogDataGridData();
                _activityLogLoad = true;
            }
        }

        /// <summary>
        /// Needs both dates. A reversed range is swapped in the picker before loading: a start on
        /// the 10th and an end on the 5th become a start on the 5th and an end on the 10th.
        /// </summary>
        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            if (!activityDateRangePicker.StartDate.HasValue || !activityDateRangePicker.EndDate.HasValue)
            {
                return;
            }

            DateTime startDate = activityDateRangePicker.StartDate.Value.Date;
            DateTime endDate = activityDateRangePicker.EndDate.Value.Date;

            if (endDate < startDate)
            {
                activityDateRangePicker.StartDate = endDate;
                activityDateRangePicker.EndDate   = startDate;
            }
            LoadActivityLogDataGridData();

            if (!_activityLogLoad)
            {
                _activityLogLoad = true;
            }
        }

        #endregion

        #region TreeView

        

        /// <summary>
        /// Rebuilds the tree from the master router as one expanded root node, whose children come
        /// from LoadRouterTreeViewItemData. With no master router the tree stays empty.
        /// </summary>
        private void LoadRouterTreeViewData()
        {
            routerTreeView.Items.Clear();
            if (_masterRouter == null)
            {
                return;
            }

            TreeViewItem treeWorkOrderViewItem = new TreeViewItem();
            treeWorkOrderViewItem.IsExpanded = true;
            treeWorkOrderViewItem.HeaderTemplate = CreateRouterHeaderDataTemplate();
            treeWorkOrderViewItem.Header = _masterRouter;

            routerTreeView.Items.Add(treeWorkOrderViewItem);

            LoadRouterTreeViewItemData(treeWorkOrderViewItem, _masterRouter, false);
        }

        private DataTemplate CreateRouterHeaderDataTemplate()
        {
            return CreateHeaderDataTemplate(_imageHome, "RouterNumber");
        }

        /// <summary>
        /// Builds a header template as a horizontal panel: the given icon, the bound field, then
        /// "[", PartNumber and "] ", each text with a 2-pixel left margin. A router numbered R1
        /// with part P1 shows as the icon followed by R1 [ P1 ].
        /// </summary>
        private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, String bindingFieldName)
        {
            DataTemplate dataTemplate = new DataTemplate();

            FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            stackPanel.Name = "splHeader";
            stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory image      = new FrameworkElementFactory(typeof(LorraniaImage));
            image.Name                         = "imgHeader";
            Binding binding                    = new Binding();
            // The image binds directly to the given BitmapImage, not to a field of the header
            // object.
            binding.Source = headerImage;
            image.SetValue(Image.SourceProperty, binding);
            stackPanel.AppendChild(image);

            FrameworkElementFactory textBlock  = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            textBlock.Name                     = "tbkHeader";
            binding = new Binding(bindingFieldName);
            textBlock.SetBinding(TextBlock.TextProperty, binding);
            textBlock.SetValue(MarginProperty, new Thickness(2, 0, 0, 0));
            stackPanel.AppendChild(textBlock);
 
            textBlock          = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            textBlock.Name     = "tbkHeader1";
            textBlock.SetValue(TextBlock.TextProperty, "[");
            textBlock.SetValue(MarginProperty, new Thickness(2, 0, 0, 0));
            stackPanel.AppendChild(textBlock);

            textBlock          = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            textBlock.Name     = "tbkHeader2";
            binding            = new Binding("PartNumber");
            textBlock.SetBinding(TextBlock.TextProperty, binding);
            textBlock.SetValue(MarginProperty, new Thickness(2, 0, 0, 0));
            stackPanel.AppendChild(textBlock);

            textBlock          = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            textBlock.Name     = "tbkHeader3";
            textBlock.SetValue(TextBlock.TextProperty, "] ");
            textBlock.SetValue(MarginProperty, new Thickness(2, 0, 0, 0));
            stackPanel.AppendChild(textBlock);

            dataTemplate.VisualTree = stackPanel;

            return dataTemplate;
        }

        /// <summary>
        /// Replaces the children of a tree node with one subtree for each row of the given router
        /// that links to another router through ItemRouter. Rows come from the master's cache
        /// ordered by Number, and are fetched and cached when none are present.
        /// </summary>
        private void LoadRouterTreeViewItemData(TreeViewItem workOrderTreeViewItem, Router router, bool expand)
        {
            workOrderTreeViewItem.Items.Clear();

            List<RouterWorkCenter> routerWorkCenterList = _masterRouter.RouterWorkCenterList.Where(r => r.RouterFK == router.Id).OrderBy(r=>r.Number).ToList();

            if (routerWorkCenterList.Count == 0)
            {
                routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(router.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

                if (routerWorkCenterList.Count > 0)
                {
                    List<RouterWorkCenter> routerWorkCenterTemps = _masterRouter.RouterWorkCenterList.ToList();

                    routerWorkCenterTemps.AddRange(routerWorkCenterList);

                    _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(routerWorkCenterTemps);
                }
            }

            if (routerWorkCenterList != null)
            {
                for (int i = 0; i < routerWorkCenterList.Count; i++)
                {
                    if (routerWorkCenterList[i].ItemRouter != null)
                    {
                        LoadBillOfMaterialItemData(workOrderTreeViewItem, routerWorkCenterList[i].ItemRouter, expand);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one node for a linked router under the given parent and fills it with the routers
        /// that router links to. This level uses the cache-or-fetch lookup; deeper levels are built
        /// by LoadBillOfMaterialItemData1.
        /// </summary>
        private void LoadBillOfMaterialItemData(TreeViewItem workOrderTreeViewItem, Router router, bool expand)
        {
            IsProcessing = true;

            TreeViewItem headerWorkOrderTreeViewItem = new TreeViewItem();
            headerWorkOrderTreeViewItem.IsExpanded = expand;
            headerWorkOrderTreeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            headerWorkOrderTreeViewItem.Header = router;

            List<RouterWorkCenter> routerWorkCenterList = _masterRouter.RouterWorkCenterList.Where(r => r.RouterFK == router.Id).OrderBy(r=>r.Number).ToList();

            if (routerWorkCenterList.Count == 0)
            {
                routerWorkCenterList = _routerWorkCenterManager.FindByRouterId(router.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.Default);

                if (routerWorkCenterList.Count > 0)
                {
                    List<RouterWorkCenter> routerWorkCenterTemps = _masterRouter.RouterWorkCenterList.ToList();

                    routerWorkCenterTemps.AddRange(routerWorkCenterList);

                    _masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>(routerWorkCenterTemps);
                }
            }

            for (int i = 0; i < routerWorkCenterList.Count; i++)
            {
                // Rows whose ItemRouter is the same router are skipped, so a node never lists
                // itself as its own child.
                if (routerWorkCenterList[i].ItemRouter != null && router.Id != routerWorkCenterList[i].ItemRouter.Id)
                {
                    headerWorkOrderTreeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, routerWorkCenterList[i].ItemRouter, expand));
                }
            }

            workOrderTreeViewItem.Items.Add(headerWorkOrderTreeViewItem);
        }

        /// <summary>
        /// Recursive builder for deeper levels. It returns a node for the router, with a child node
        /// for each linked router found in the master's cache only, so a level whose rows are not
        /// cached yet shows empty until that node is expanded or selected.
        /// </summary>
        private TreeViewItem LoadBillOfMaterialItemData1(TreeViewItem workOrderTreeViewItem, Router router, bool expand)
        {
            IsProcessing = true;

            TreeViewItem headerWorkOrderTreeViewItem = new TreeViewItem();
            headerWorkOrderTreeViewItem.IsExpanded = expand;
            headerWorkOrderTreeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
            headerWorkOrderTreeViewItem.Header = router;

            List<RouterWorkCenter> routerWorkCenterList = _masterRouter.RouterWorkCenterList.Where(r => r.RouterFK == router.Id).ToList();
            for (int i = 0; i < routerWorkCenterList.Count; i++)
            {
                if (routerWorkCenterList[i].ItemRouter != null && router.Id != routerWorkCenterList[i].ItemRouter.Id)
                {
                    headerWorkOrderTreeViewItem.Items.Add(LoadBillOfMaterialItemData1(workOrderTreeViewItem, routerWorkCenterList[i].ItemRouter, expand));
                }
            }
            return headerWorkOrderTreeViewItem;
        }

        private DataTemplate CreateBillOfMaterialHeaderDataTemplate()
        {
            // Nested routers use the bill-of-material header icon, while the root uses the home
            // icon.
            return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, "RouterNumber");
        }

        private void CollapseAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Collapses every node at every depth, starting from each top-level item.
            Int32 numberOfItems = routerTreeView.Items.Count;
            for (int i = 0; i < numberOfItems; i++) 
            {
                TreeViewItem parentTreeViewItem = routerTreeView.Items[i] as TreeViewItem;

                CollapseTreeViewItemAndChild(parentTreeViewItem);
            }
        }

        /// <summary>
        /// Walks the subtree depth first and collapses each node; children that are not
        /// TreeViewItems come through as null and are skipped.
        /// </summary>
        private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = false;
                }

                Int32 numberOfItems = parentTreeViewItem.Items.Count;
                for (int i = 0; i < numberOfItems; i++)
                {
                    TreeViewItem childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    CollapseTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }

        private void ExpandAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Expands every node at every depth, starting from each top-level item.
            Int32 numberOfItems = routerTreeView.Items.Count;
            for (int i = 0; i < numberOfItems; i++)
            {
                TreeViewItem parentTreeViewItem = routerTreeView.Items[i] as TreeViewItem;

                ExpandTreeViewItemAndChild(parentTreeViewItem);
            }
        }

        /// <summary>
        /// Walks the subtree depth first and expands each node, skipping children that are not
        /// TreeViewItems.
        /// </summary>
        private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (!parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = true;
                }

                Int32 numberOfItems = parentTreeViewItem.Items.Count;
                for (int i = 0; i < numberOfItems; i++)
                {
                    TreeViewItem childTreeViewItem = parentTreeViewItem.Items[i] as TreeViewItem;

                    ExpandTreeViewItemAndChild(childTreeViewItem);
                }
            }
        }


        /// <summary>
        /// On selection, opens the node's router as the child router and makes it _editRouter. It
        /// then rebuilds that node's children expanded, reloads both list views and rebinds the
        /// child details area. The activity log is marked stale and the child edit flag is cleared.
        /// </summary>
        private void RouterTreeView_Selected(Object sender, RoutedEventArgs e)
        {
            // e.Source is the TreeViewItem that was selected.
            TreeViewItem treeViewItem = e.Source as TreeViewItem;
            if (treeViewItem == null)
            {
                return;
            }
            Type type = treeViewItem.Header.GetType();
            if (type == typeof(Router))
            {
                Router editcode = treeViewItem.Header as Router;

                if (editcode != null)
                {
                    OpenExistChildRouter(editcode);
                }
                
            }
            _editRouter = treeViewItem.Header as Router;
            _activityLogLoad = false;
            if (_editRouter == null)
            {
                return;
            }
            // expand=true opens the rebuilt child nodes.
            LoadRouterTreeViewItemData(treeViewItem, _editRouter, true);
            
            LoadWorkCenterListView(_editRouter);
            LoadBomListView(_editRouter);

            SetChildRouterInfo();

            _childIsEdit = false;
        }

        /// <summary>
        /// When the root is selected, the details are bound to a blank Router and child editing is
        /// disabled, because the master is edited in the main area. For a nested router, they are
        /// bound to _editRouter and the tab and comment editor are enabled, while its save button
        /// waits for ChangeChildEditStatus.
        /// </summary>
        private void SetChildRouterInfo()
        {
            if (_editRouter.Id == _masterRouter.Id)
            {
                Router editRouter = new Router();
                childRouterDetailsInformationGrid.DataContext           = editRouter;
                childCommentTextBoxEditButton.IsEnabled                 = false;
                saveChildRouterButton.IsEnabled                         = false;
                childRouterDetailsInformationTabItem.IsEnabled          = false;
            }
            else
            {
                childRouterDetailsInformationGrid.DataContext           = _editRouter;
                childCommentTextBoxEditButton.IsEnabled                 = true;
                childRouterDetailsInformationTabItem.IsEnabled          = true;
            }

            // The bindings are set after the DataContext, so they resolve against the router
            // chosen above.
            childPartNumberTextBox.SetBinding(TextBox.TextProperty,                                     "PartNumber");
            childRevisionTextBox.SetBinding(TextBox.TextProperty,                                       "Revision");
            childDivisionComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,                                  "Division");
            childRuoteNumberLabel1.SetBinding(ContentControl.ContentProperty,                           "RouterNumber");
            childEngineerChangeCheckBox.SetBinding(ToggleButton.IsCheckedProperty,                      "EngineeringChange");
            childLastChangedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,                        "LastChangedDateStamp");
            childLastReviewedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,                       "LastReviewDateStamp");
            childChangedByUserComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty,                            "CheckedByUser");
            childProjectedDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                        "ProjectedDays");
            childONDockDaysHardwareTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                   "OnDockDaysHardware");
            childProductDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                          "ProductDays");
            childONDockDaysMaterialTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                   "OnDockDaysMaterial");
            childLeadTimeTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                             "LeadTime");
            childONDockDaysOutsideProcessingTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,          "OnDockDaysOutsideProcessing");
            childExpectReleaseDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty,                    "ExpectReleaseDays");
            childRouterPurposeTextBox.SetBinding(TextBox.TextProperty,                                  "RouterPurpose");
            childCommentTextBox.SetBinding(TextBox.TextProperty,                                        "Comment");
        }

        /// <summary>
        /// Expanding a node also makes its router _editRouter, reloads its children collapsed and
        /// reloads both list views, but leaves the child details area as it was.
        /// </summary>
        private void RouterTreeView_Expanded(Object sender, RoutedEventArgs e)
        {
            TreeViewItem treeViewItem = e.Source as TreeViewItem;
            if (treeViewItem == null)
            {
                return;
            }
            _editRouter = treeViewItem.Header as Router;
            if (_editRouter == null)
            {
                return;
            }
            LoadRouterTreeViewItemData(treeViewItem, _editRouter, false);

            LoadWorkCenterListView(_editRouter);
            LoadBomListView(_editRouter);
        }

        private void ChildCommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // Writes an edited comment straight to the selected nested router; a null result
            // leaves it unchanged.
            String text = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("401", childCommentTextBox.Text);
            if (text != null)
            {
                _editRouter.Comment = text;
            }
        }

        private void SaveChildRouterButton_Click(object sender, RoutedEventArgs e)
        {
            SaveChildRouter();
        }

        /// <summary>
        /// Saves only the selected nested router, in its own transaction, and only when it has
        /// edits. A modification log (code "048") is queued when the master router is not new and
        /// is stamped with the nested router's id. On success the router is refetched and the child
        /// save button is disabled.
        /// </summary>
        private void SaveChildRouter()
        {
            if (_childIsEdit)
            {
                List<ActivityLog> logs = new List<ActivityLog>();
                if (!_masterRouter.IsNew)
                {
                    logs.Add(LogActivity.CreatedBasicLog("048"));
                }

                try
                {
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        if (_routerManager != null && _editRouter != null)
                        {
                            _routerManager.Save(_editRouter);
                        }
                        transaction.Complete();
                    }
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    return;
                }

                if (logs.Count > 0)
                {
                    CreateLineActivityLogs(logs, _editRouter.Id);
                }

                _editRouter = _routerManager.FindById(_editRouter.Id);
                saveChildRouterButton.IsEnabled = false;
                _childIsEdit = false;
            }
        }

        private void DFXAnalyzerButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the item details window for the child router's item. When the window reports
            // updated data, the child router is reopened so its details and thumbnail reload; any
            // exception is shown as a message.
            if (_childRouter != null && _childRouter.Item != null)
            {
                try
                {
                    Boolean updateData = Lorrania.Client.UIManager.UIManager.ShowMetamationItemDetailsWindow(_childRouter.Item);

                    if (updateData)
                    {
                        OpenExistChildRouter(_childRouter);
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(ex.Message);
                }
                
            }
        }
        #endregion

    }
}
