/*
 * Binds ZalteVexStatus records to the concrete ZalteVexStatusDao. It keeps that DAO in a private
 * field and in the inherited _baseDao, rather than setting Dao as the other managers here do.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ZalteVexStatusManager : BaseManager<ZalteVexStatus>, IZalteVexStatusManager
    {
        ZalteVexStatusDao _dao;

        #region Constructors

        public ZalteVexStatusManager()
        {
            // Throws InvalidCastException if the factory's implementation is not
            // ZalteVexStatusDao.
            _dao = (ZalteVexStatusDao)DaoFactory.GetInstance().GetDao<IZalteVexStatusDao>();
            _baseDao = _dao;
        }
        #endregion
    }
}
