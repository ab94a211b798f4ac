/*
 * Reads general ledger summary totals through the DAO that the constructor takes from the shared
 * factory. One method lists the totals for a ledger account id. The other turns a search criteria
 * object into a DataTable of balances. Both cast the inherited Dao back to
 * IGeneralLedgerSummaryTotalDao and return its result untouched.
 */
using System.Collections.Generic;
using System.Data;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.MaintenanceParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class GeneralLedgerSummaryTotalManager : BaseManager<GeneralLedgerSummaryTotal>, IGeneralLedgerSummaryTotalManager
    {
        #region Constructors

        public GeneralLedgerSummaryTotalManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IGeneralLedgerSummaryTotalDao>();
        }
        
        #endregion

        public List<GeneralLedgerSummaryTotal> FindByGeneralLedgerAccountId(int id)
        {
            IGeneralLedgerSummaryTotalDao dao = (IGeneralLedgerSummaryTotalDao)this.Dao;
            return dao.FindByGeneralLedgerAccountId(id);
        }

        /// <summary>
        /// The criteria object is handed over as is, so any filtering it implies happens in the
        /// DAO.
        /// </summary>
        public DataTable FindBalanceByCriteria(GeneralLedgerSummaryTotalSearchCriteria criteria)
        {
            IGeneralLedgerSummaryTotalDao dao = (IGeneralLedgerSummaryTotalDao)this.Dao;
            return dao.FindBalanceByCriteria(criteria);
        }
    }
}
