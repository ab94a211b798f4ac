/*
 * Typed DAO contract for BillPaymentStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentStatusDao : IBaseDao<BillPaymentStatus>
    {
    }
}
