using System.Collections.Generic;
using System.Data;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    public interface ICustomerAgingManager : IBaseManager<CustomerAging>
    {
        List<CustomerAging> FindByCustomerId(int id);

        List<CustomerAging> FindDueByCustomerId(int id);

        List<CustomerAging> FindOpenBalance();

        List<CustomerAging> FindUnpaid();

        DataTable FindSummaryByCriteria(CustomerAgingSearchCriteria criteria);

        DataTable FindDetailByCriteria(CustomerAgingSearchCriteria criteria);

        /// <summary>
        /// This method finds open balances for customers that are set up
        /// for summary printing of statements.
        /// </summary>
        /// <param name="partyID">The cash customer id for whom we
        /// want bring back summary instead of invoice line items ok.</param>
        /// <returns>List of CustomerAging objects available for the statements.</returns>
        List<CustomerAging> FindForCustomerSummary(int partyID);
    }
}
