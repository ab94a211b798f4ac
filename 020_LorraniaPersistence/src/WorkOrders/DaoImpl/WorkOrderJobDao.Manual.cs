/*
 * Queries work order jobs by sales order line, lot or work order through compiled queries held by
 * the other half of the class. Each finder opens its own data context, turns off change tracking,
 * applies this object's LoadOptions, and materialises the rows before the context is disposed.
 * Because tracking is off, LINQ to SQL does no deferred loading, so related entities exist only if
 * LoadOptions names them. SetupLoadOptions builds those rules, and CompileFunction lets callers
 * run the work order query ahead of use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Linq.Expressions;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    partial class WorkOrderJobDao
    {

        /// <summary>
        /// Only "FindByWorkOrderId" is handled here, and every other name goes to the base class. A
        /// name found in CompiledFunctionNameList is skipped, so a second call for the same name
        /// does nothing.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            //compile function
            string functionNameFound = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (functionNameFound == null)
            {

                if (functionName == "FindByWorkOrderId")
                {
                    // Runs the compiled query once against the database with id -1. The rows are
                    // discarded; only the execution matters.
                    FindByWorkOrderId(-1);

                    // Recording the name stops later calls from running the query again.
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                base.CompileFunction(functionName);
            }
        }


        // ----------------------------------------------------------
        // Service Func:
        //  * Setup Load Options
        // ----------------------------------------------------------
        // Params: loadOptions:
        // Return: DataLoadOptions
        // ----------------------------------------------------------
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.WorkOrderJobDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();

            // With an options object, only the flagged associations are added. The SalesOrder
            // flags affect results only when the WorkOrderJob-to-SalesOrder link is loaded too,
            // since that is how sales orders are reached from a job.
            if (loadOptions != null)
            {
                if (loadOptions.SalesOrderLoadWithWorkOrderJob)
                {
                    dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrder);
                }

                if (loadOptions.BuyerLoadWithSalesOrder)
                {
                    dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Party);
                }

                if (loadOptions.BillingAddressLoadWithSalesOrder)
                {
                    dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Address);
                }

                if (loadOptions.CustomerLoadWithSalesOrder)
                {
                    dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Party1);
                }

                if (loadOptions.ShippingAddressLoadWithSalesOrder)
                {
                    dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Address1);
                }

                if (loadOptions.TermLoadWithSalesOrder)
                {
                    dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Term);
                }

                if (loadOptions.SalesOrderLineLoadWithWorkOrderJob)
                {
                    dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrderLine);
                }

                if (loadOptions.SalesOrderLineLotLoadWithWorkOrderJob)
                {
                    dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrderLineLot);
                }
            }
            else
            {
                // Null options load every association: the job's sales order with its two parties,
                // two addresses and term, plus the sales order line and lot.
                dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrder);        
                dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Party);
                dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Address);
                dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Party1);
                dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Address1);
                dataLoadOptions.LoadWith<SalesOrder>(salesOrder1 => salesOrder1.Term);
                dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrderLine);
                dataLoadOptions.LoadWith<WorkOrderJob>(workOrderJob1 => workOrderJob1.SalesOrderLineLot);
            }
            return dataLoadOptions;
        }


        public List<WorkOrderJob> FindBySalesOrderLineId(int id)
        {
            List<WorkOrderJob> result = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // Rows are read-only here, and disabling tracking also disables lazy loading, so
                // anything not in LoadOptions stays null.
                dataContext2.ObjectTrackingEnabled = false;
                // LoadOptions must be set before the context runs its first query, so this
                // precedes the Invoke below.
                dataContext2.LoadOptions = this.LoadOptions;
                // ToList runs the query inside the using block; enumerating after the context is
                // disposed would fail.
                result = compiledQueryFindBySalesOrderLineId.Invoke(dataContext2, id).ToList<WorkOrderJob>();
            }
            return result;
        }

        public List<WorkOrderJob> FindBySalesOrderLineLotId(int id)
        {
            List<WorkOrderJob> result = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = this.LoadOptions;
                result = compiledQueryFindBySalesOrderLineLotId.Invoke(dataContext2, id).ToList<WorkOrderJob>();
            }
            return result;
        }

        public List<WorkOrderJob> FindByWorkOrderId(int id)
        {
            List<WorkOrderJob> result = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = this.LoadOptions;
                result = compiledQueryFindByWorkOrderId.Invoke(dataContext2, id).ToList<WorkOrderJob>();

                // Jobs that have a lot come first, ascending by lot DueDate, with ties keeping
                // query order. This depends on SalesOrderLineLot being in LoadOptions; otherwise
                // the property is null and every job goes to the trailing group.
                List<WorkOrderJob> workOrderJobFound = result.Where(r => r.SalesOrderLineLot != null).OrderBy(workOrderJob1 => workOrderJob1.SalesOrderLineLot.DueDate).ToList<WorkOrderJob>();
                // Jobs without a lot keep their query order and go last. For example, jobs A (lot
                // due later), B (no lot) and C (lot due earlier) come back as C, A, B.
                List<WorkOrderJob> workOrderJobFound1 = result.Where(r => r.SalesOrderLineLot == null).ToList<WorkOrderJob>();
                result = new List<WorkOrderJob>();
                result.AddRange(workOrderJobFound);
                result.AddRange(workOrderJobFound1);
            }
            return result;
        }


    }
}
