/*
 * Service-layer manager for MRP records that relies entirely on BaseManager for its operations.
 */
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// The constructor fetches the IMRPDao implementation from the DaoFactory singleton and assigns
    /// it to the inherited Dao member.
    /// </summary>
    public class MRPManager : BaseManager<MRP>, IMRPManager
    {
        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public MRPManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.WorkOrders.Dao.IMRPDao>();
        }
        #endregion

        #region Implementation
        #endregion
    }
}
