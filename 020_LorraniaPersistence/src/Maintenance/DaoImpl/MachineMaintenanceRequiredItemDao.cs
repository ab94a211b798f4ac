/*
 * Reads and deletes the maintenance required items linked to a schedule, a work order or a
 * request, by matching one foreign key. The constructor fixes LoadOptions so each read eagerly
 * fetches Item and Party. Each finder opens its own short-lived, non-tracking data context, runs a
 * static precompiled query and materializes the rows with ToList before the context is disposed.
 * Deletion instead runs inside a LorraniaTransaction, whose data context tracks the loaded rows so
 * they can be removed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
/// <summary>
/// DAO for <c>MachineMaintenanceRequiredItem</c> entity
/// </summary>
public class MachineMaintenanceRequiredItemDao : BaseDao<MachineMaintenanceRequiredItem>, IMachineMaintenanceRequiredItemDao
{
    #region Data Load

    /// <summary>
    /// Compiled once per type and shared by all instances, so the query translation is not redone
    /// on each call; the id parameter is compared with MachineMaintenanceScheduleFK.
    /// </summary>
    static Func<LorraniaDataContext, int, IQueryable<MachineMaintenanceRequiredItem>> compiledQueryFindByMachineMaintenanceScheduleId =
        CompiledQuery.Compile((LorraniaDataContext dataContext, int id) =>
            from machineMaintenanceRequiredItem in dataContext.MachineMaintenanceRequiredItems
            where machineMaintenanceRequiredItem.MachineMaintenanceScheduleFK == id
            select machineMaintenanceRequiredItem);

    static Func<LorraniaDataContext, int, IQueryable<MachineMaintenanceRequiredItem>> compiledQueryFindByMachineMaintenanceScheduleWorkOrderId =
        CompiledQuery.Compile((LorraniaDataContext dataContext, int id) =>
            from machineMaintenanceRequiredItem in dataContext.MachineMaintenanceRequiredItems
            where machineMaintenanceRequiredItem.MachineMaintenanceScheduleWorkOrderFK == id
            select machineMaintenanceRequiredItem);

    static Func<LorraniaDataContext, int, IQueryable<MachineMaintenanceRequiredItem>> compiledQueryFindByMachineMaintenanceScheduleRequestId =
        CompiledQuery.Compile((LorraniaDataContext dataContext, int id) =>
            from machineMaintenanceRequiredItem in dataContext.MachineMaintenanceRequiredItems
            where machineMaintenanceRequiredItem.MachineMaintenanceScheduleRequestFK == id
            select machineMaintenanceRequiredItem);

    public MachineMaintenanceRequiredItemDao()
    {
        LoadOptions = SetupLoadOptions(null);
    }
    
    /// <summary>
    /// Both associations hang off MachineMaintenanceRequiredItem and are independent:
    /// SupplierLoadWithMachineMaintenanceRequiredItem alone fetches Party but leaves Item unloaded,
    /// while a null argument turns both on.
    /// </summary>
    public DataLoadOptions SetupLoadOptions(MachineMaintenanceRequiredItemDataLoadOptions loadOptions)
    {
        DataLoadOptions options = new DataLoadOptions();
        if (loadOptions != null)
        {
            if (loadOptions.ItemLoadWithMachineMaintenanceRequiredItem)
                options.LoadWith<MachineMaintenanceRequiredItem>(item => item.Item);
            if (loadOptions.SupplierLoadWithMachineMaintenanceRequiredItem)
                options.LoadWith<MachineMaintenanceRequiredItem>(item => item.Party);
        }
        else
        {
            options.LoadWith<MachineMaintenanceRequiredItem>(item => item.Item);
            options.LoadWith<MachineMaintenanceRequiredItem>(item => item.Party);
        }

        return options;
    }

    #endregion

    #region Business Methods

    public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleId(int id)
	{
        List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = null;
	    // Tracking is off because the results are only read; with tracking off, LINQ to SQL also
	    // does no deferred loading, so associations not listed in LoadOptions stay unloaded on the
	    // returned objects.
	    using (LorraniaDataContext dataContext = new LorraniaDataContext() { ObjectTrackingEnabled = false, LoadOptions = LoadOptions })
	    {
            // ToList runs the query while the context is still open; an id with no matching rows
            // yields an empty list, not null.
            machineMaintenanceRequiredItemList = compiledQueryFindByMachineMaintenanceScheduleId(dataContext, id).ToList();
	    }

	    return machineMaintenanceRequiredItemList;
	}

	public void DeleteByMachineMaintenanceScheduleId(int id)
	{
        try
        {
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                {
                    // The rows are loaded first because DeleteAllOnSubmit needs entity instances
                    // tracked by this context; if none match, SubmitChanges has nothing to delete.
                    IQueryable<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemQuery =
                        from machineMaintenanceRequiredItem in dataContext.MachineMaintenanceRequiredItems
                        where machineMaintenanceRequiredItem.MachineMaintenanceScheduleFK == id
                        select machineMaintenanceRequiredItem;
                    List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = machineMaintenanceRequiredItemQuery.ToList();
                    dataContext.MachineMaintenanceRequiredItems.DeleteAllOnSubmit(machineMaintenanceRequiredItemList);

                    dataContext.SubmitChanges();
                }

                // Reached only after SubmitChanges returns without throwing, so a failed delete
                // never marks the transaction complete.
                lorraniaTransaction.Complete();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
	}

	public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleWorkOrderId(int id)
	{
        List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = null;
	    using (LorraniaDataContext dataContext = new LorraniaDataContext() { ObjectTrackingEnabled = false, LoadOptions = LoadOptions })
	    {
            // Same pattern as the schedule finder, matched on
            // MachineMaintenanceScheduleWorkOrderFK.
            machineMaintenanceRequiredItemList = compiledQueryFindByMachineMaintenanceScheduleWorkOrderId(dataContext, id).ToList();
	    }

	    return machineMaintenanceRequiredItemList;
	}

	public List<MachineMaintenanceRequiredItem> FindByMachineMaintenanceScheduleRequestId(int id)
	{
        List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = null;
	    using (LorraniaDataContext dataContext = new LorraniaDataContext() { ObjectTrackingEnabled = false, LoadOptions = LoadOptions })
	    {
            // Matches on MachineMaintenanceScheduleRequestFK; like the other finders, it returns
            // detached objects with Item and Party loaded as LoadOptions directs.
            machineMaintenanceRequiredItemList = compiledQueryFindByMachineMaintenanceScheduleRequestId(dataContext, id).ToList();
	    }

	    return machineMaintenanceRequiredItemList;
	}
	#endregion
}
}
