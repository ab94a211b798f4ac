/*
 * Exposes supplier aging queries by forwarding each call to the aging DAO, which the constructor
 * pulls from the shared factory. The list methods return typed SupplierAging records. The two
 * criteria methods return DataTable results shaped by the DAO, so callers read columns rather than
 * objects. Every method casts the inherited Dao back to ISupplierAgingDao, so Dao must keep
 * holding that interface after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorrania.Services.Accounting.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class SupplierAgingManager : BaseManager<SupplierAging>, ISupplierAgingManager
    {
        #region Constructors

        public SupplierAgingManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISupplierAgingDao>();
        }
        
        #endregion

        public List<SupplierAging> FindDue()
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindDue();
        }

        /// <summary>
        /// The date is passed on as given; how it bounds the due set is decided inside the DAO.
        /// </summary>
        public List<SupplierAging> FindDueByDate(DateTime date)
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindDueByDate(date);
        }

        public List<SupplierAging> FindCreditBySupplierId(int id)
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindCreditBySupplierId(id);
        }

        public List<SupplierAging> FindUnpaid()
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindUnpaid();
        }

        public DataTable FindSummaryByCriteria(SupplierAgingSearchCriteria criteria)
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindSummaryByCriteria(criteria);
        }

        public DataTable FindDetailByCriteria(SupplierAgingSearchCriteria criteria)
        {
            ISupplierAgingDao dao = (ISupplierAgingDao)this.Dao;
            return dao.FindDetailByCriteria(criteria);
        }
    }
}
