/*
 * Binds BillPaymentStatus records to the IBillPaymentStatusDao that DaoFactory supplies, so all of
 * its operations are the ones inherited from BaseManager, run against that DAO.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class BillPaymentStatusManager : BaseManager<BillPaymentStatus>, IBillPaymentStatusManager
    {
        public BillPaymentStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IBillPaymentStatusDao>();
        }
    }
}
