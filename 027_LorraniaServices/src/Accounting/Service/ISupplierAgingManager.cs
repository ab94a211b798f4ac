/*
 * Declares the service-layer queries for SupplierAging records on top of the shared IBaseManager
 * operations: list lookups by due status, due date, supplier credit and unpaid state, plus summary
 * and detail report queries that return a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    public interface ISupplierAgingManager : IBaseManager<SupplierAging>
    {
        List<SupplierAging> FindDue();

        List<SupplierAging> FindDueByDate(DateTime date);

        List<SupplierAging> FindCreditBySupplierId(int id);

        List<SupplierAging> FindUnpaid();

        DataTable FindSummaryByCriteria(SupplierAgingSearchCriteria criteria);

        DataTable FindDetailByCriteria(SupplierAgingSearchCriteria criteria);
    }
}
