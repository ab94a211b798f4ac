/*
 * Service manager for CustomerDepositStatus records that adds nothing to BaseManager; its
 * constructor only binds the inherited Dao to the ICustomerDepositStatusDao that DaoFactory
 * supplies.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerDepositStatusManager : BaseManager<CustomerDepositStatus>,  ICustomerDepositStatusManager
    {

        #region ICustomerDepositStatusManager Members

        public CustomerDepositStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICustomerDepositStatusDao>();
        }

        #endregion
    }
}
