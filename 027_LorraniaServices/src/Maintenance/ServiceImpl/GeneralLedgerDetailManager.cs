/*
 * Service layer for GeneralLedgerDetail records. The constructor binds the inherited Dao to the
 * IGeneralLedgerDetailDao from the DaoFactory singleton. Each query casts Dao back to that
 * interface and returns the DAO's result unchanged. Account and criteria searches yield typed
 * GeneralLedgerDetail lists, while the transaction and trial-balance reports return DataTables.
 */
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    using System.Collections.Generic;
    using System.Data;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.WorkOrders;
    using Lorrania.Persistence.Maintenance;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
	using Lorrania.Persistence.Maintenance.Dao;
    using Lorrania.Persistence.MaintenanceParameters;
    using Lorrania.Persistence.AccountingParameters;

    public class GeneralLedgerDetailManager : BaseManager<GeneralLedgerDetail>, IGeneralLedgerDetailManager
    {
        #region Constructors
        public GeneralLedgerDetailManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IGeneralLedgerDetailDao>();
        }
        #endregion
        #region GeneralLedgerDetail Logic
		/// <summary>
		/// id is passed as given; no check is made here that the account exists.
		/// </summary>
		public List<GeneralLedgerDetail> FindByGeneralLedgerAccountId(int id)
		{
			var dao = (IGeneralLedgerDetailDao)this.Dao;
			return dao.FindByGeneralLedgerAccountId(id);
		}

        public List<GeneralLedgerDetail> FindByCriteria(GeneralLedgerDetailSearchCriteria criteria)
        {
            var dao = (IGeneralLedgerDetailDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// The three FindByCriteria overloads differ only in criteria type, and the compiler picks
        /// one from the argument's static type. A bare null argument is therefore ambiguous and
        /// needs a cast to select an overload.
        /// </summary>
        public List<GeneralLedgerDetail> FindByCriteria(CustomerCenterSearchCriteria criteria)
        {
            var dao = (IGeneralLedgerDetailDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        public List<GeneralLedgerDetail> FindByCriteria(SupplierCenterSearchCriteria criteria)
        {
            var dao = (IGeneralLedgerDetailDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// The transaction and trial-balance searches take the same
        /// GeneralLedgerDetailSearchCriteria as FindByCriteria but return DataTable rows, not
        /// entities.
        /// </summary>
        public System.Data.DataTable FindTransactionByCriteria(GeneralLedgerDetailSearchCriteria criteria)
        {
            var dao = (IGeneralLedgerDetailDao)this.Dao;
            return dao.FindTransactionByCriteria(criteria);
        }

        public System.Data.DataTable FindTrialBalanceByCriteria(GeneralLedgerDetailSearchCriteria criteria)
        {
            var dao = (IGeneralLedgerDetailDao)this.Dao;
            return dao.FindTrialBalanceByCriteria(criteria);
        }    
		#endregion
    }
}
