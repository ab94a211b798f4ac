/*
 * Looks up Document rows in the LINQ to SQL context, filtered by item key or by machine
 * maintenance schedule key, and optionally by the Active flag. Each filter is a query compiled
 * once and kept in a static delegate property, so every DocumentDao instance shares it. Each
 * finder compiles its query lazily on first use, opens a short-lived data context with tracking
 * off and the base class LoadOptions, runs the query and copies the rows into a list before the
 * context is disposed.
 */
#region Using direction
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// DAO Implementation for <see cref = "Document"/> objects.
    /// </summary>
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao
    {
        #region Methods
        /// <summary>
        /// Static compiled-query cache for the active-only item lookup. It stays null until
        /// FindByItemId is first called with showOnlyActive true.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveItemId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByItemId { get; set; }
        /// <summary>
        ///   Finds the documents by their item identifier.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="showOnlyActive">If set to <c>TRUE</c> shows only the active documents.</param>
        /// <returns>
        ///   The documents with the specified item identifier.
        /// </returns>
        public List<Document> FindByItemId(int itemId, bool showOnlyActive)
        {
            List<Document> result = null;

            // Only the branch this call needs is compiled. For example, a first call with
            // showOnlyActive true compiles the active query and leaves CompiledQueryFindByItemId
            // null until a later call passes false.
            if (showOnlyActive && CompiledQueryFindByActiveItemId == null)
            {
                CompiledQueryFindByActiveItemId = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1) => 
                        dataContext1.Documents.Where(document1 => document1.ItemFK == itemId1 && document1.Active == true)
                        .Select(document => document)
                    );
            }
            
            if (!showOnlyActive && CompiledQueryFindByItemId == null)
            {
                CompiledQueryFindByItemId = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1) => dataContext1.Documents.Where(document1 => document1.ItemFK == itemId1).Select(document => document));
            }

            // A new context per call keeps the results from depending on state left by earlier
            // calls.
            using (LorraniaDataContext dataContext1 = new LorraniaDataContext())
            {
                // These settings must come before any query runs on this context, because LINQ to
                // SQL rejects them afterwards. With tracking off, the returned documents are
                // read-only snapshots that this context will not submit changes for.
                dataContext1.ObjectTrackingEnabled = false;
                dataContext1.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    // The int argument is widened to the int? parameter of the compiled delegate.
                    // ToList runs the query now, because a deferred query enumerated after the
                    // using block would hit a disposed context.
                    result = CompiledQueryFindByActiveItemId(dataContext1, itemId).ToList();
                }
                else
                {
                    result = CompiledQueryFindByItemId(dataContext1, itemId).ToList();
                }
            }

            return result;
        }
        /// <summary>
        /// Same lazy, shared caching as the item lookup slots, keyed on
        /// MachineMaintenanceScheduleFK instead of ItemFK.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindActiveMachineMaintenanceScheduleId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindMachineMaintenanceScheduleId { get; set; }
        /// <summary>
        ///   Finds the documents by their MachineMaintenanceSchedule identifier.
        /// </summary>
        /// <param name="machineMaintenanceScheduleId">The MachineMaintenanceSchedule identifier.</param>
        /// <param name="showOnlyActive">If set to <c>TRUE</c> shows only the active documents.</param>
        /// <returns>
        ///   The documents with the specified MachineMaintenanceSchedule identifier.
        /// </returns>
        public List<Document> FindByMachineMaintenanceScheduleId(int machineMaintenanceScheduleId, bool showOnlyActive)
        {
            List<Document> result = null;

            // Mirrors FindByItemId: only the variant chosen by showOnlyActive is compiled here,
            // and once stored it is reused by all later calls.
            if (showOnlyActive && CompiledQueryFindActiveMachineMaintenanceScheduleId == null)
            {
                CompiledQueryFindActiveMachineMaintenanceScheduleId = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? machineMaintenanceScheduleId1) =>
                        dataContext1.Documents.Where(document1 => document1.MachineMaintenanceScheduleFK == machineMaintenanceScheduleId1 && document1.Active == true)
                        .Select(document => document)
                    );
            }
            
            if (!showOnlyActive && CompiledQueryFindMachineMaintenanceScheduleId == null)
            {
                CompiledQueryFindMachineMaintenanceScheduleId = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? machineMaintenanceScheduleId1) => dataContext1.Documents.Where(document1 => document1.MachineMaintenanceScheduleFK == machineMaintenanceScheduleId1).Select(document => document));
            }

            using (LorraniaDataContext dataContext1 = new LorraniaDataContext())
            {
                // Same order as in FindByItemId: tracking and LoadOptions are set before the first
                // query executes on this context.
                dataContext1.ObjectTrackingEnabled = false;
                dataContext1.LoadOptions = LoadOptions;
                if (showOnlyActive)
                {
                    result = CompiledQueryFindActiveMachineMaintenanceScheduleId(dataContext1, machineMaintenanceScheduleId).ToList();
                }
                else
                {
                    // The list is filled inside the using block, so it is complete before the
                    // context is disposed.
                    result = CompiledQueryFindMachineMaintenanceScheduleId(dataContext1, machineMaintenanceScheduleId).ToList();
                }
            }

            return result;
        }
        /// <summary>
        /// Static slots with the same delegate shape as the ones above, named for lookups by
        /// purchase order.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActivePurchaseOrderId { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByPurchaseOrderId { get; set; }
		#endregion
    }
}
