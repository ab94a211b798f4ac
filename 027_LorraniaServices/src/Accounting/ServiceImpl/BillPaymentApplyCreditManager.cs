/*
 * Exposes BillPaymentApplyCredit lookups by delegating to a DAO that the constructor takes from
 * DaoFactory and stores in the inherited Dao.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;
namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class BillPaymentApplyCreditManager : BaseManager<BillPaymentApplyCredit>, IBillPaymentApplyCreditManager
    {
        public BillPaymentApplyCreditManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IBillPaymentApplyCreditDao>();
        }

        public List<BillPaymentApplyCredit> FindByBillPaymentId(int id)
        {
            // The explicit cast throws InvalidCastException if Dao does not implement
            // IBillPaymentApplyCreditDao. The DAO's list is returned unchanged.
            IBillPaymentApplyCreditDao dao = (IBillPaymentApplyCreditDao)this.Dao;
            return dao.FindByBillPaymentId(id);
        }

        public List<BillPaymentApplyCredit> FindByBillPaymentApplyId(int id)
        {
            IBillPaymentApplyCreditDao dao = (IBillPaymentApplyCreditDao)this.Dao;
            return dao.FindByBillPaymentApplyId(id);
        }
    }
}
