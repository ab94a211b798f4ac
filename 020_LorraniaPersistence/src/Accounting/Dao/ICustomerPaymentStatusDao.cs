/*
 * Typed DAO contract for CustomerPaymentStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerPaymentStatusDao : IBaseDao<CustomerPaymentStatus>
    {
    }
}
