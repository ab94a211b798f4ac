/*
 * Typed DAO contract for CustomerDepositStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerDepositStatusDao : IBaseDao<CustomerDepositStatus>
    {
    }
}
