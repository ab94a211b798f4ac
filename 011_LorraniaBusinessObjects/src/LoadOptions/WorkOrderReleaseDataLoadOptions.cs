using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The WorkOrderReleaseDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for WorkOrderRelease objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class WorkOrderReleaseDataLoadOptions : BaseDataLoadOptions<WorkOrderRelease>
    {
        /// <summary>
        /// Indicates if the Item object should be loaded with the WorkOrderRelease object.
        /// </summary>
        public bool ItemLoadWithWorkOrderRelease { get; set; }

        /// <summary>
        /// Indicates if the ItemInventory object should be loaded with the Item object.
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }

        /// <summary>
        /// Indicates if the ParentRouter object should be loaded with the WorkOrderRelease object.
        /// </summary>
        public bool ParentRouterLoadWithWorkOrderRelease { get; set; }

        /// <summary>
        /// Indicates if the Router object should be loaded with the WorkOrderRelease object.
        /// </summary>
        public bool RouterLoadWithWorkOrderRelease { get; set; }

        /// <summary>
        /// Indicates if the Item object should be loaded with the Router object.
        /// </summary>
        public bool ItemLoadWithRouter { get; set; }

        /// <summary>
        /// Indicates if the ItemType object should be loaded with the Item object.
        /// </summary>
        public bool ItemTypeLoadWithItem { get; set; }

        /// <summary>
        /// Indicates if the RouterWorkCenter object should be loaded with the WorkOrderRelease object.
        /// </summary>
        public bool RouterWorkCenterLoadWithWorkOrderRelease { get; set; }

        /// <summary>
        /// Indicates if the WorkOrder object should be loaded with WorkOrderRelease object.
        /// </summary>
        public bool WorkOrderLoadWithWorkOrderRelease { get; set; }
        /// <summary>
        /// Indicates if the Party object should be loaded with WorkOrder object.
        /// </summary>
        public bool PartyLoadWithWorkOrder { get; set; }
        /// <summary>
        /// Indicates if the WorkOrderAssembly object should be loaded with WorkOrderRelease object.
        /// </summary>
        public bool WorkOrderAssembliesLoadWithWorkOrderRelease { get; set; }
        /// <summary>
        /// Indicates if the item object should be loaded with WorkORderAssembly object.
        /// </summary>
        public bool ItemLoadWithWorkOrderAssembly { get; set; }
        /// <summary>
        /// Indicates if the  Router  object should be loaded with  WorkORderAssembly object.
        /// </summary>
        public bool RouterLoadWithWorkOrderAssembly { get; set; }
    }
}
