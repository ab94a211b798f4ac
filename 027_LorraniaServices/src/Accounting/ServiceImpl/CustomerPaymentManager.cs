/*
 * Exposes customer payment lookups as a manager over one data access object. The constructor
 * fetches an ICustomerPaymentDao from the shared DaoFactory into the inherited Dao property, and
 * each query method casts that property back to ICustomerPaymentDao and returns the DAO's list
 * unchanged.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;

using ServiceImpl = Lorrania.Services.Accounting.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    #region CustomerPayment Manager
    public class CustomerPaymentManager : BaseManager<CustomerPayment>, ICustomerPaymentManager
    {
        public CustomerPaymentManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICustomerPaymentDao>();
        }
        #region DAO Methods

        public List<CustomerPayment> FindByCriteria(CustomerPaymentSearchCriteria criteria)
        {
            // The cast succeeds only while Dao still holds the object set in the constructor;
            // anything else assigned to Dao makes every query here throw InvalidCastException.
            ICustomerPaymentDao dao = (ICustomerPaymentDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        public List<CustomerPayment> FindUnappliedByCustomerId(int id)
        {
            ICustomerPaymentDao dao = (ICustomerPaymentDao)this.Dao;
            return dao.FindUnappliedByCustomerId(id);
        }

        /// <summary>
        /// Takes no filter, unlike its sibling that narrows the same search by payment method id.
        /// </summary>
        public List<CustomerPayment> FindUndeposited()
        {
            ICustomerPaymentDao dao = (ICustomerPaymentDao)this.Dao;
            return dao.FindUndeposited();
        }

        public List<CustomerPayment> FindUndepositedByPaymentMethodId(int id)
        {
            ICustomerPaymentDao dao = (ICustomerPaymentDao)this.Dao;
            return dao.FindUndepositedByPaymentMethodId(id);
        }

        #endregion
    }
    #endregion
}
