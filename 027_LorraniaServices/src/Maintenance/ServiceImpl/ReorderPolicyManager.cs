/*
 * Service-layer manager for ReorderPolicy records with no operations beyond those inherited from
 * BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// The constructor fetches the IReorderPolicyDao implementation from the DaoFactory singleton
    /// and assigns it to the inherited Dao member.
    /// </summary>
    public class ReorderPolicyManager : BaseManager<ReorderPolicy>, IReorderPolicyManager
    {
        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ReorderPolicyManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IReorderPolicyDao>();
        }
        #endregion

        #region Implementation
        #endregion
    }
}
