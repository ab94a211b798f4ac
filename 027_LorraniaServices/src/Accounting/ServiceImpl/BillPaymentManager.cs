/*
 * Gives the service layer access to bill payments by passing each query to the bill payment DAO,
 * which the constructor takes from the DaoFactory singleton. Every method reads the inherited Dao
 * property, casts it to IBillPaymentDao and returns the DAO's answer unchanged, so the class adds
 * no filtering or checks of its own.
 */
using System.Collections.Generic;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.BusinessObjects;
using System.Data;
using Lorrania.Persistence.Maintenance.Dao;
namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class BillPaymentManager : BaseManager<BillPayment>, IBillPaymentManager
    {
        public BillPaymentManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IBillPaymentDao>();
        }

        #region Common Methods

        #endregion


        public List<BillPayment> FindByCriteria(BillPaymentSearchCriteria criteria)
        {
            // The cast throws InvalidCastException if Dao does not hold an IBillPaymentDao, so Dao
            // must keep the object the constructor set.
            IBillPaymentDao dao = (IBillPaymentDao)Dao;
            return dao.FindByCriteria(criteria);
        }

        public DataTable FindPaymentRegisterByCriteria(BillPaymentSearchCriteria criteria)
        {
            IBillPaymentDao dao = (IBillPaymentDao)Dao;
            return dao.FindPaymentRegisterByCriteria(criteria);
        }

        public bool IsOpenExist()
        {
            IBillPaymentDao dao = (IBillPaymentDao)Dao;
            return dao.IsOpenExist();
        }

        public bool CanUnpostBillPayment(int id)
        {
            IBillPaymentDao dao = (IBillPaymentDao)Dao;
            return dao.CanUnpostBillPayment(id);
        }
    }
}
