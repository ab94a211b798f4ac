/*
 * Declares data access for CustomerAging records. Beyond the inherited IBaseDao<T> members it
 * offers parameterless and id-keyed lookups that return entity lists, and two queries driven by
 * CustomerAgingSearchCriteria that return untyped DataTable results, summary and detail, instead
 * of entities.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;
using System.Data;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerAgingDao : IBaseDao<CustomerAging>
    {
        List<CustomerAging> FindByCustomerId(int id);
        List<CustomerAging> FindDueByCustomerId(int id);
        List<CustomerAging> FindOpenBalance();
        List<CustomerAging> FindUnpaid();
        DataTable FindSummaryByCriteria(CustomerAgingSearchCriteria criteria);
        DataTable FindDetailByCriteria(CustomerAgingSearchCriteria criteria);
        List<CustomerAging> FindForCustomerSummary(int partyID);
    }//end ICustomerAgingDao
}
