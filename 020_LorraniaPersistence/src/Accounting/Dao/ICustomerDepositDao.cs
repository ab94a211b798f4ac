/*
 * Declares data access for CustomerDeposit records, adding one search that takes a
 * CustomerDepositSearchCriteria and returns a list of matching deposits.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerDepositDao : IBaseDao<CustomerDeposit>
    {
        List<CustomerDeposit> FindByCriteria(CustomerDepositSearchCriteria criteria);
    }//end ICustomerDepositDao
}
