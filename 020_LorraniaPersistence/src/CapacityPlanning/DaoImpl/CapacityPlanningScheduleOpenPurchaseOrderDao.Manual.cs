/*
 * Supplies the eager-loading setup for the open purchase order schedule data access object: the
 * options argument is ignored and an empty DataLoadOptions is returned, so no related entities are
 * fetched along with each row.
 */
using System;
using System.Data.Linq;
using Lorrania.BusinessObjects;


namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    partial class CapacityPlanningScheduleOpenPurchaseOrderDao
    {
        // ----------------------------------------------------------
        // Service Func:
        //  * Setup Load Options
        // ----------------------------------------------------------
        // Params: loadOptions:
        // Return: DataLoadOptions
        // ----------------------------------------------------------
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.CapacityPlanningScheduleOpenPurchaseOrderDataLoadOptions loadOptions)
        {
            // No LoadWith calls are registered, and passing null or real options gives the same
            // result.
            var dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
        
    }
}
