/*
 * Service-layer access to CustomerDeposit records. The constructor asks the shared DaoFactory
 * instance for an ICustomerDepositDao, and FindByCriteria passes the search criteria straight to
 * that DAO's own query.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl {
    public class CustomerDepositManager : BaseManager<CustomerDeposit>, ICustomerDepositManager {
        public CustomerDepositManager() {
            Dao = DaoFactory.GetInstance().GetDao<ICustomerDepositDao>();
        }

        public List<CustomerDeposit> FindByCriteria(CustomerDepositSearchCriteria criteria)
        {
            // The cast throws InvalidCastException unless the Dao set in the constructor
            // implements ICustomerDepositDao. The manager adds no filtering of its own, so an
            // empty list or a null result comes from the DAO.
            ICustomerDepositDao dao = (ICustomerDepositDao) Dao;
            return dao.FindByCriteria(criteria);
        }
    }
}
