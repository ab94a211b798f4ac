using System.Data.SqlClient;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Exception;
using Lorrania.BusinessObjects.Helper;
using CysaVio.Constants;
using CysaVio.Enumerators;
using CysaVio.Helper;
using Lorrania.Persistence.DataMapper.Mapper;
using Lorrania.Persistence.DataMapper.Util;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Querying;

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
