/*
 * Serves address types through the DAO from the DaoFactory singleton, keeping the same instance
 * both in its own field and in the inherited _baseDao.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class AddressTypeManager : BaseManager<AddressType>, IAddressTypeManager
    {
        /// <summary>
        /// Typed as the concrete AddressTypeDao class rather than the interface.
        /// </summary>
        private AddressTypeDao _dao;

        public AddressTypeManager()
        {
            // This explicit cast throws InvalidCastException if the factory returns any other
            // IAddressTypeDao implementation.
            _dao = (AddressTypeDao)DaoFactory.GetInstance().GetDao<IAddressTypeDao>();
            _baseDao = _dao;
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
    }
}
