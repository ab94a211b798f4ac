/*
 * Service-layer manager for ActivityLogType records that adds no operations of its own beyond what
 * BaseManager supplies.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// The constructor fetches the IActivityLogTypeDao implementation from the DaoFactory singleton
    /// and assigns it to the inherited Dao member, its only setup.
    /// </summary>
    public class ActivityLogTypeManager : BaseManager<ActivityLogType>, IActivityLogTypeManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ActivityLogTypeManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IActivityLogTypeDao>();
        }
        #endregion

        #region Implementation
        #endregion
    }
}
