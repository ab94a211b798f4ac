/*
 * Declares the data-access contract for BillPaymentApplyCredit records: the inherited IBaseDao<T>
 * operations plus two list lookups, each keyed by an int id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentApplyCreditDao : IBaseDao<BillPaymentApplyCredit>
    {
        List<BillPaymentApplyCredit> FindByBillPaymentId(int id);
        List<BillPaymentApplyCredit> FindByBillPaymentApplyId(int id);
    }//end IBillPaymentApplyCreditDao
}
