/*
 * Holds the state of a work-order maintenance control built on
 * LorraniaMaintenanceWindowUserControl: references to the work-order, item, party, router,
 * quality-control, document and activity-log managers, cached child collections, lazy-load flags,
 * search settings and file modes. The typed WorkOrder property reads and writes the base class's
 * WorkingData rather than keeping a field of its own. Two constructors create the control, with or
 * without an order handed in as EditData.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;

using Lorrania.Services.WorkOrders;
using Lorrania.Services.WorkOrders.Service;

using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.WorkOrders.Util;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance;
using Lorrania.Services;
using Lorrania.Client;
using System.IO;
using DevExpress.XtraReports.UI;
using System.Windows.Ink;

namespace Lorrania.WorkOrders
{
	/// <summary>
	/// Interaction logic for WorkOrderMain.xaml
	/// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Members and constants
      
        private const int _maximunDepthLevel = 5;
        private IActivityLogManager _activityLogManager;
        private IItemManager _itemManager;
        private IItemInventoryTransactionManager _itemInventoryTransactionManager;
        private IPartyManager _partyManager;
        private IQualityControlManager _qualityControlManager;
        private IRouterManager _routerManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        private IWorkOrderCompletionManager _workOrderCompletionManager;
        private IWorkOrderIssuingManager _workOrderIssuingManager;
        private IWorkOrderJobManager _workOrderJobManager;        
        private IWorkOrderManager _workOrderManager;
        private IWorkOrderReleaseManager _workOrderReleaseManager;
        private IWorkOrderTotalManager _workOrderTotalManager;
        private IDocumentManager _documentManager;
        /// <summary>
        /// Typed view of the base class's WorkingData, so the order and WorkingData can never hold
        /// different values.
        /// </summary>
        private WorkOrder WorkOrder
        {
            get
            {
                // The as-cast returns null instead of throwing when WorkingData is null or holds
                // an object that is not a WorkOrder.
                return WorkingData as WorkOrder;
            }

            set
            {
                // Any WorkOrder, null included, is stored straight into WorkingData without a
                // check.
                WorkingData = value;
            }
        }

        private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
        private ObservableCollection<WorkOrderCollection> _workOrderCollectionCollection;
        private ObservableCollection<WorkOrderIssuing> _workOrderIssuingCollection;
        private WorkOrderRelease _workOrderRelease;
        private QualityControl _qualityControl;
        /// <summary>
        /// Both file modes start at Notset, so the main form and the tracking detail each have
        /// their own mode.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.FileMode _fileMode = Lorrania.BusinessObjects.Enums.FileMode.Notset;
        private Lorrania.BusinessObjects.Enums.FileMode _trackingDetailFileMode = Lorrania.BusinessObjects.Enums.FileMode.Notset;
        private QualityControlPermissions _qualityControlPermissions;
        private WorkOrderPermissions _workOrderPermissions;

        /// <summary>
        /// Starts at -1, a value that no zero-based position can take.
        /// </summary>
        private int _index = -1;
        private List<ActivityLog> _activityLogs;
        private bool _activityLogsTabLoaded;
        private bool _qualityControlTabItemLoaded;
        private bool _showAllLaborDetail = false;
        private bool _trackingLoaded;
        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
        private Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum _routerSearchBy = BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum.ByPartNumber;
        /// <summary>
        /// Set by casting the integer 2 to the enum rather than naming a member, so the chosen
        /// member depends on the enum's underlying values.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv _routerSearchAt = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv)2;
        private BitmapImage _imageBillOfMaterialHeader;
        private BitmapImage _imageHome;
        /// <summary>
        /// Declared nullable but starts at 0, not null.
        /// </summary>
        private decimal? _originalQuantityFab = 0;
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;
        private string _searchValueString = string.Empty;
        private bool _productionHoldWorkOrder;
        private bool _cancelWorkOrder;
        private bool _unreleaseWorkOrder;
        private bool _closeWorkOrder;
        private bool _autoCloseOnCompletion;
        private WorkOrderCompletion _woCompletion;
        private WorkOrderMainSearchCriteria _criteria;

       
        #endregion // Members and constants

        #region Constructors

        /// <summary>
        /// Leaves EditData at whatever the base class gives it, so no order is set before the
        /// components are built.
        /// </summary>
        public WorkOrderMain()
        {
            InitializeComponent();
        }

        public WorkOrderMain(WorkOrder order)
        {
            // EditData is assigned before InitializeComponent, so the order is already in place
            // while the XAML-defined elements are being created.
            EditData = order;
            InitializeComponent();
        }

        #endregion // Constructors
    }
}
