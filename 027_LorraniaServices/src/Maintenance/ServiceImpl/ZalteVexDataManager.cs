/*
 * Keeps the factory's ZalteVexData DAO in its own typed field and gives the same instance to the
 * base class through _baseDao.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ZalteVexDataManager : BaseManager<ZalteVexData>, IZalteVexDataManager
    {
		private ZalteVexDataDao _dao;

		public ZalteVexDataManager()
		{
			// The cast is to the concrete ZalteVexDataDao, so any other IZalteVexDataDao
			// implementation throws InvalidCastException.
			_dao = (ZalteVexDataDao) DaoFactory.GetInstance().GetDao<IZalteVexDataDao>();
			_baseDao = _dao;
		}
    }
}
