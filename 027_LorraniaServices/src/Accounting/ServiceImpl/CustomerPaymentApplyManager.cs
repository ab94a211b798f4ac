/*
 * Forwards CustomerPaymentApply queries to the ICustomerPaymentApplyDao obtained in the
 * constructor. This class does no filtering, caching or validation, so every result is exactly
 * what the DAO returns.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;
namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerPaymentApplyManager : BaseManager<CustomerPaymentApply>, ICustomerPaymentApplyManager
    {

        public CustomerPaymentApplyManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICustomerPaymentApplyDao>();
        }

        public List<CustomerPaymentApply> FindByCustomerPaymentId(int id)
        {
            var dao = (ICustomerPaymentApplyDao)this.Dao;
            return dao.FindByCustomerPaymentId(id);
        }

        public List<CustomerPaymentApply> FindByInvoiceId(int id)
        {
            var dao = (ICustomerPaymentApplyDao)this.Dao;
            return dao.FindByInvoiceId(id);
        }

        /// <summary>
        /// Passes both ids to the DAO in the same order. Both are ints, so swapping customerAgingId
        /// and customerPaymentApplyId would still compile but would query other records.
        /// </summary>
        public bool IsPendingCustomerAging(int customerAgingId, int customerPaymentApplyId)
        {
            var dao = (ICustomerPaymentApplyDao)this.Dao;
            return dao.IsPendingCustomerAging(customerAgingId, customerPaymentApplyId);
        }
    }
}
