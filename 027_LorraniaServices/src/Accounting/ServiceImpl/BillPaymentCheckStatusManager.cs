/*
 * Manager for BillPaymentCheckStatus records with no logic of its own. Its constructor binds the
 * inherited Dao to the IBillPaymentCheckStatusDao taken from the DaoFactory singleton.
 */
namespace Lorrania.Services.Accounting.ServiceImpl
{
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Accounting.Dao;
    using Lorrania.Services.Accounting.Service;

    public class BillPaymentCheckStatusManager : BaseManager<BillPaymentCheckStatus>, IBillPaymentCheckStatusManager
    {
        public BillPaymentCheckStatusManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IBillPaymentCheckStatusDao>();
        }
    }
}
