/*
 * Declares data access for BillPaymentApply records, adding to the IBaseDao<T> members three
 * queries that each take an int id and return a list.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentApplyDao : IBaseDao<BillPaymentApply>
    {
        List<BillPaymentApply> FindByBillPaymentId(int id);
        List<BillPaymentApply> FindCheckUseByBillPaymentId(int id);
        List<BillPaymentApply> FindByBillPaymentCheckId(int id);
    }//end IBillPaymentApplyDao
}
