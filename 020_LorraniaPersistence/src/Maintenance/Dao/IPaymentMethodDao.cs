/*
 * Typed DAO contract for PaymentMethod, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IPaymentMethodDao : IBaseDao<PaymentMethod>
    {
    }
}
