/*
 * Binds customer payment status records to the DAO taken from the shared factory at construction.
 * It declares no members besides the constructor, so every other operation comes from BaseManager.
 */
using Lorrania.Services.Accounting.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerPaymentStatusManager : BaseManager<CustomerPaymentStatus>, ICustomerPaymentStatusManager
    {
        #region Constructors

        public CustomerPaymentStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICustomerPaymentStatusDao>();
        }
        
        #endregion
    }
}
