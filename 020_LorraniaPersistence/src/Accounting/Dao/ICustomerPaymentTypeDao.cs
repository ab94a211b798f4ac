/*
 * Typed DAO contract for CustomerPaymentType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerPaymentTypeDao : IBaseDao<CustomerPaymentType>
    {
    }
}
