/*
 * Service layer for CustomerAging records. The constructor fetches an ICustomerAgingDao from the
 * DaoFactory singleton and stores it in the inherited Dao. Every query method casts Dao back to
 * that interface and returns the DAO's result unchanged. The id-based and open or unpaid lookups
 * return typed CustomerAging lists, while the criteria searches return DataTables whose columns
 * the DAO decides.
 */
using System.Collections.Generic;
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerAgingManager : BaseManager<CustomerAging>, ICustomerAgingManager
    {
        #region Constructors
        public CustomerAgingManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<ICustomerAgingDao>();
        }

        public List<CustomerAging> FindByCustomerId(int id)
        {
            // The explicit cast works because the constructor assigned this interface. An object
            // of another type in Dao would throw InvalidCastException here and in each method
            // below.
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindByCustomerId(id);
        }

        public List<CustomerAging> FindDueByCustomerId(int id)
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindDueByCustomerId(id);
        }

        public List<CustomerAging> FindOpenBalance()
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindOpenBalance();
        }

        public List<CustomerAging> FindUnpaid()
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindUnpaid();
        }

        /// <summary>
        /// The summary and detail searches take the same CustomerAgingSearchCriteria type but
        /// return untyped DataTable rows rather than entity lists.
        /// </summary>
        public DataTable FindSummaryByCriteria(CustomerAgingSearchCriteria criteria)
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindSummaryByCriteria(criteria);
        }

        public DataTable FindDetailByCriteria(CustomerAgingSearchCriteria criteria)
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindDetailByCriteria(criteria);
        }
        #endregion
        #region CustomerAging Logic

        #endregion

        #region CustomerAging Logic
        /// <summary>
        /// partyID is passed straight through; any filtering or grouping for the customer summary
        /// happens in the DAO.
        /// </summary>
        public List<CustomerAging> FindForCustomerSummary(int partyID)
        {
            var dao = (ICustomerAgingDao)this.Dao;
            return dao.FindForCustomerSummary(partyID);
        }
        #endregion
    }
}
