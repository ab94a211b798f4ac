/*
 * Region data access that adds no members of its own; its behaviour comes from BaseDao<Region>,
 * exposed as IRegionDao.
 */
using System.Data.SqlClient;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class RegionDao : BaseDao<Region>, IRegionDao
    {
        #region Constructor
        
        public RegionDao()
        {
        }
        
        #endregion
    }
}
