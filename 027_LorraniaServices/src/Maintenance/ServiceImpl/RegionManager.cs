/*
 * Manager for Region entities with no queries of its own. Its constructor stores the factory's
 * DAO, cast to RegionDao, in _dao and in the inherited _baseDao.
 */
using System.Transactions;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class RegionManager : BaseManager<Region>,  IRegionManager
    {


        #region IRegionManager Members
        /// <summary>
        /// The constructor's cast to the concrete RegionDao throws if the factory returns another
        /// class.
        /// </summary>
        private RegionDao _dao;

        public RegionManager()
        {
            _dao = (RegionDao)DaoFactory.GetInstance().GetDao<IRegionDao>();
            _baseDao = _dao; 
        }

        #endregion
    }
}
