/*
 * Typed DAO contract for BillPaymentCheckStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentCheckStatusDao : IBaseDao<BillPaymentCheckStatus>
    {
    }
}
