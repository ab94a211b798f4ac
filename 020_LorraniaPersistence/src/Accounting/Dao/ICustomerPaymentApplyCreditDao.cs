/*
 * Declares data access for CustomerPaymentApplyCredit records: the inherited IBaseDao<T>
 * operations plus two list lookups, each keyed by a single int id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerPaymentApplyCreditDao : IBaseDao<CustomerPaymentApplyCredit>
    {
        List<CustomerPaymentApplyCredit> FindByCustomerPaymentId(int id);
        List<CustomerPaymentApplyCredit> FindByCustomerPaymentApplyId(int id);
    }//end ICustomerPaymentApplyCreditDao
}
