/*
 * Gives the service layer the lines of customer deposits. The constructor fetches the deposit line
 * DAO from the shared factory and stores it in the inherited Dao. The one lookup passes a deposit
 * id to that DAO unchanged.
 */
using System.Collections.Generic;
using Lorrania.Services.Accounting.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerDepositLineManager : BaseManager<CustomerDepositLine>, ICustomerDepositLineManager
    {
        #region Constructors

        public CustomerDepositLineManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICustomerDepositLineDao>();
        }
        
        #endregion

        #region ICustomerDepositLineManager Members

        public List<CustomerDepositLine> FindByCustomerDepositId(int id)
        {
            // The cast works only because the constructor stored an ICustomerDepositLineDao. If
            // anything else is later placed in Dao, this line throws InvalidCastException.
            ICustomerDepositLineDao dao = (ICustomerDepositLineDao)this.Dao;
            return dao.FindByCustomerDepositId(id);
        }

        #endregion
    }
}
