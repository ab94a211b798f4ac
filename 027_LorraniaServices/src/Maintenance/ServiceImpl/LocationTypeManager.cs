/*
 * Serves location types. The constructor sets the inherited Dao from the DaoFactory singleton, and
 * the class adds no methods of its own.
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
    public class LocationTypeManager : BaseManager<LocationType>, ILocationTypeManager
    {
        public LocationTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILocationTypeDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        
    }
}
