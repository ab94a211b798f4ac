/*
 * Declares data access for SupplierAging records. Four queries return entity lists and take no
 * argument, a DateTime or an int id, while two more take SupplierAgingSearchCriteria and return
 * System.Data.DataTable results for summary and detail views.
 */
using System;
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ISupplierAgingDao : IBaseDao<SupplierAging>
    {
        List<SupplierAging> FindDue();
        List<SupplierAging> FindDueByDate(DateTime date);
        List<SupplierAging> FindCreditBySupplierId(int id);
        List<SupplierAging> FindUnpaid();
        System.Data.DataTable FindSummaryByCriteria(SupplierAgingSearchCriteria criteria);
        System.Data.DataTable FindDetailByCriteria(SupplierAgingSearchCriteria criteria);
    }//end ISupplierAgingDao
}
