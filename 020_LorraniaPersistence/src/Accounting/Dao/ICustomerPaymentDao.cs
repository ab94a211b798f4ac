/*
 * Declares data access for CustomerPayment records: a criteria-driven search, an id-keyed lookup,
 * and two lookups named for undeposited payments, one with no argument and one narrowed by an int
 * id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerPaymentDao : IBaseDao<CustomerPayment>
    {
        List<CustomerPayment> FindByCriteria(CustomerPaymentSearchCriteria criteria);

        List<CustomerPayment> FindUnappliedByCustomerId(int id);
        List<CustomerPayment> FindUndeposited();
        List<CustomerPayment> FindUndepositedByPaymentMethodId(int id);
    }//end ICustomerPaymentDao
}
