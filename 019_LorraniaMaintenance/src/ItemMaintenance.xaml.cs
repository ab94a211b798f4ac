/*
 * Holds the state for a WPF maintenance control that edits an Item: manager interfaces, single
 * business-object instances, permission records, boolean flags, a list index and two saved
 * strings. Its Item property is a typed view of the WorkingData value from the base class. The
 * constructor stores the incoming item in EditData before the XAML-defined controls are created.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using PictureBox = System.Windows.Forms.PictureBox;

namespace Lorrania.Maintenance
{
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Members

        /// <summary>
        /// Each manager is held by its interface type and starts null, because no initializer is
        /// given.
        /// </summary>
        private IActivityLogManager _activityManager;
        private IDocumentManager _documentManager;
        private IDivisionParameterManager _divisionParameterManager;
        private IInvoiceLineManager _invoiceLineManager;
        private IItemCatalogCategoryManager _itemCatalogCategoryManager;
        private IItemDivisionManager _itemDivisionManager;
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private IItemInventoryManager _itemInventoryManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IItemKitManager _itemKitManager;
        private IItemManager _itemManager;
        private IItemSerialNumberManager _itemSerialNumberManager;
        private IItemSubstitutionManager _itemSubstitutionManager;
        private IItemVendorManager _itemVendorManager;
        private ILocationManager _locationManager;
        private IPurchaseOrderLineManager _purchaseOrderLineManager;
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        private IQualityControlManager _qualityControlManager;
        private IRouterManager _routerManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        private ISalesOrderLineManager _salesOrderLineManager;
        private ISalesOrderLineLotManager _salesOrderLineLotManager;
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderCompletionManager _workOrderCompletionManager;
        private IPictureManager _pictureManager;

        /// <summary>
        /// These hold at most one object of each type at a time, and each starts null.
        /// </summary>
        private Picture _picture;
        private ItemInventory _itemInventory;
        private ItemCatalogCategory _itemCatalogCategory;
        private ItemDivision _itemDivision;
        private ItemInventoryLocation _itemInventoryLocation;
        private ItemKit _itemKit;
        private ItemSerialNumber _itemSerialNumber;
        private ItemSubstitution _itemSubstitution;
        private ItemVendor _itemVendor;
        private QualityControl _qualityControl;
        /// <summary>
        /// These four fields share one type, SecurityGroupModulePermission, and are kept apart only
        /// by their names.
        /// </summary>
        private SecurityGroupModulePermission _archivePermission;
        private SecurityGroupModulePermission _itemSerialNumberPermissions;
        private SecurityGroupModulePermission _invoicePermission;
        private SecurityGroupModulePermission _documentPermission;

        /// <summary>
        /// The list starts null, not empty, so code that reads it must allow for null until it is
        /// assigned.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        /// <summary>
        /// Every flag from here down to PopUpShowing starts false, because none has an initializer.
        /// </summary>
        private bool _activityLogLoad;
        private bool _allowMainItemCkBX;
        private bool _historyTabLoad;
        private bool _inventoryTransactionLoad;
        private bool _itemKitsLoad;
        private bool _itemSerialNumberLoad;
        private bool _itemSubstitutionLoad;
        private bool _qualityControlTabItemLoaded;
        private bool PopUpShowing;

        /// <summary>
        /// This starts at -1 instead of the default 0, a value that no zero-based list position can
        /// have.
        /// </summary>
        private int _index = -1;
        private int _partiesListViewIndex;

        /// <summary>
        /// These start as empty strings, not null, so code that reads them before any assignment
        /// gets an empty string.
        /// </summary>
        private string _oldPartNumber = string.Empty;
        private string _oldRevision = string.Empty;

        #endregion

        #region Private Properties

        private Item Item
        {
            // The as cast gives null, without throwing, when WorkingData is null or is not an
            // Item.
            get { return WorkingData as Item; }
            // The setter writes through to WorkingData without a type check, so the getter returns
            // the same object.
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public ItemMaintenance(Item item)
        {
            // EditData is assigned before InitializeComponent, so it is already set while the
            // XAML-defined controls are being built.
            EditData = item;
            InitializeComponent();
        }

        #endregion
    }
}
