/*
 * Manages drop shipments by casting the DAO from DaoFactory to the concrete DropShipmentDao,
 * storing it in _dao and passing the same object to the base class as _baseDao.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region DropShipment Manager
    public class DropShipmentManager : BaseManager<DropShipment>, IDropShipmentManager
    {
        #region Fields
        private Lorrania.Persistence.Maintenance.DaoImpl.DropShipmentDao _dao;
        #endregion

        #region Constructors
        public DropShipmentManager()
        {
            // Any IDropShipmentDao that is not a DropShipmentDao makes this constructor throw
            // InvalidCastException.
            this._dao = (Lorrania.Persistence.Maintenance.DaoImpl.DropShipmentDao)DaoFactory.GetInstance().GetDao<IDropShipmentDao>();
            base._baseDao = this._dao;
        }
        #endregion
    }
    #endregion
}
