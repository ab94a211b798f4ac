/*
 * Wraps BillPaymentCheck persistence. The constructor stores the DAO from DaoFactory in the
 * inherited Dao, and each method casts it to IBillPaymentCheckDao and forwards its arguments
 * unchanged, so results, including empty lists or exceptions, come straight from the DAO.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.AccountingParameters;
namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class BillPaymentCheckManager : BaseManager<BillPaymentCheck>, IBillPaymentCheckManager
    {
        public BillPaymentCheckManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IBillPaymentCheckDao>();
        }

        public List<BillPaymentCheck> FindByBillPaymentId(int id)
        {
            IBillPaymentCheckDao dao = (IBillPaymentCheckDao)this.Dao;
            return dao.FindByBillPaymentId(id);
        }

        public List<BillPaymentCheck> FindByCriteria(BillPaymentCheckSearchCriteria criteria)
        {
            IBillPaymentCheckDao dao = (IBillPaymentCheckDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// Both arguments reach the DAO untouched, and the DAO alone decides the boolean answer.
        /// </summary>
        public bool IsValidCheckNumber(int id, int checkNumber)
        {
            IBillPaymentCheckDao dao = (IBillPaymentCheckDao)this.Dao;
            return dao.IsValidCheckNumber(id, checkNumber);
        }        
    }
}
