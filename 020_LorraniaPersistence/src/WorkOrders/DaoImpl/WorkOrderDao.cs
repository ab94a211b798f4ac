/*
 * Builds the LINQ to SQL eager-loading settings for work order queries. A caller-supplied set of
 * flags picks which related rows come back with each WorkOrder, and a null set picks all of them.
 * The constructor stores the all-inclusive version in LoadOptions, and a caller can build a
 * narrower one by passing its own flags to SetupLoadOptions. The class also exposes three static
 * query delegates, each taking a data context and returning WorkOrder queries.
 */
using System;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderDao : BaseDao<WorkOrder>, IWorkOrderDao
    {
        /// <summary>
        /// These delegates are public static, so whatever is assigned here is shared by every
        /// WorkOrderDao instance and any other code that reads them.
        /// </summary>
        public static Func<LorraniaDataContext, Int32, Int32, IQueryable<WorkOrder>> compiledQueryFindByCriteria;
        public static Func<LorraniaDataContext, string, IQueryable<WorkOrder>> CompiledQueryFindByWorkOrderNumber;
        public static Func<LorraniaDataContext, Int32, IQueryable<WorkOrder>> compiledFindByWorkOrderId;

        /// <summary>
        /// Passing null selects the default branch, so a new DAO eagerly loads every association
        /// listed in SetupLoadOptions.
        /// </summary>
        public WorkOrderDao() {
            LoadOptions = SetupLoadOptions(null);
        }
        #region load options
        /// <summary>
        /// Setup Load Options
        /// This sets up the loadwith's, not all children objects are avialble so this allows the developer to restrict the lod options where retrive is used in Dao classes
        /// if loadOptions == null a default version is created 
        /// This links all of the tables together on one structure
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is built on every call, because a data context's load options
            // cannot be changed once it has been given them and has started querying.
            DataLoadOptions options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PartyLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Party);
                }

                if (loadOptions.DivisionLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Division);
                }

                // This rule applies to Division objects wherever they are loaded. For work orders
                // it only has an effect when Division is also loaded, either through the flag
                // above or later.
                if (loadOptions.DivisionParameterLoadWithDivision)
                {
                    options.LoadWith<Division>(division1 => division1.DivisionParameter);
                }

                if (loadOptions.ItemLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Item);
                }

                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    options.LoadWith<Item>(item1 => item1.ItemInventory);
                }

                if (loadOptions.HardwareCertificationLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType);
                }

                // Each certification flag maps to a different association on WorkOrder. Hardware
                // uses CertificationType, material uses CertificationType1, and outside processing
                // uses CertificationType2.
                if (loadOptions.MaterialCertificationLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType1);
                }

                if (loadOptions.OutsideProcessingLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType2);
                }

                if (loadOptions.RouterLoadWithWorkOrder)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Router);
                }

                // Like the Division rule, this only matters for work orders when Router is loaded
                // too.
                if (loadOptions.ItemLoadWithRouter)
                {
                    options.LoadWith<Lorrania.BusinessObjects.Router>(router1 => router1.Item);
                }

                if (loadOptions.WorkOrderTotalLoadWithWorkOrder) {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderTotal);
                }

                if (loadOptions.WorkOrderStatusLoadWithWorkOrder) {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderStatus);
                }
            }
            else
            {
                // The default registers all twelve associations, which is the same result as
                // passing a load-options object with every flag set to true.
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Party);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Division);
                options.LoadWith<Division>(division1 => division1.DivisionParameter);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Item);
                options.LoadWith<Item>(item1 => item1.ItemInventory);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType1);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.CertificationType2);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Router);
                options.LoadWith<Lorrania.BusinessObjects.Router>(router1 => router1.Item);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderTotal);
                options.LoadWith<WorkOrder>(workOrder1 => workOrder1.WorkOrderStatus);
                
            }

            // The options are only returned, not applied. The caller must assign them, as the
            // constructor does with LoadOptions.
            return options;
        }



        #endregion
    }
}
