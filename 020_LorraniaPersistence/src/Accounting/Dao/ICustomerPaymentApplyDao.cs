/*
 * Declares data access for CustomerPaymentApply records: two int-keyed list lookups and a boolean
 * query that takes both a customer aging id and a customer payment apply id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerPaymentApplyDao : IBaseDao<CustomerPaymentApply>
    {
        List<CustomerPaymentApply> FindByCustomerPaymentId(int id);
        List<CustomerPaymentApply> FindByInvoiceId(int id);

        bool IsPendingCustomerAging(int customerAgingId, int customerPaymentApplyId);
    }//end ICustomerPaymentApplyDao
}
