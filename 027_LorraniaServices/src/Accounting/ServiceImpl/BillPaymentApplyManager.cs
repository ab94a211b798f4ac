/*
 * Reads bill payment apply records for the service layer by handing each lookup to the accounting
 * DAO that the constructor fetches from the DAO factory. Every finder recasts the inherited Dao to
 * IBillPaymentApplyDao, so the factory must return that interface.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class BillPaymentApplyManager : BaseManager<BillPaymentApply>, IBillPaymentApplyManager
    {
        public BillPaymentApplyManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IBillPaymentApplyDao>();
        }
        #region IBillPaymentApplyManager Members

        public List<BusinessObjects.BillPaymentApply> FindByBillPaymentId(int id)
        {
            // If Dao is not an IBillPaymentApplyDao, the as cast gives null and this call throws
            // NullReferenceException.
            return (Dao as IBillPaymentApplyDao).FindByBillPaymentId(id);
        }
        #endregion

        #region IBillPaymentApplyManager Members

        public List<BillPaymentApply> FindCheckUseByBillPaymentId(int id)
        {
            return (Dao as IBillPaymentApplyDao).FindCheckUseByBillPaymentId(id);
        }

        #endregion



        /// <summary>
        /// This one is keyed by a bill payment check id, unlike the two finders above, which take a
        /// bill payment id.
        /// </summary>
        public List<BillPaymentApply> FindByBillPaymentCheckId(int id)
        {
            return (Dao as IBillPaymentApplyDao).FindByBillPaymentCheckId(id);
        }
    }
}
