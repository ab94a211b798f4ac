/*
 * Serves CustomerPaymentApplyCredit records through the shared BaseManager, with a DAO fetched
 * from DaoFactory in the constructor. Both finders cast that inherited Dao to
 * ICustomerPaymentApplyCreditDao and return its list unchanged, filtered by customer payment id or
 * by payment-apply id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{   
    public class CustomerPaymentApplyCreditManager : BaseManager<CustomerPaymentApplyCredit>,
                                                     ICustomerPaymentApplyCreditManager
    {
        #region Constructors

        public CustomerPaymentApplyCreditManager()
        {
            // Both lookups below rely on this assignment. Their explicit casts throw
            // InvalidCastException if Dao holds another type.
            Dao = DaoFactory.GetInstance().GetDao<ICustomerPaymentApplyCreditDao>();
        }

        #endregion

        #region ICustomerPaymentApplyCreditManager Members

        public List<CustomerPaymentApplyCredit> FindByCustomerPaymentId(int id)
        {
            return ((ICustomerPaymentApplyCreditDao)Dao).FindByCustomerPaymentId(id);
        }

        public List<CustomerPaymentApplyCredit> FindByCustomerPaymentApplyId(int id)
        {
            return ((ICustomerPaymentApplyCreditDao)Dao).FindByCustomerPaymentApplyId(id);
        }

        #endregion
    }
}
