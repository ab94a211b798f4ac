/*
 * Manages location records through the inherited base manager operations and adds one method that
 * converts a LocationDataLoadOptions object into a LINQ to SQL DataLoadOptions by delegating to
 * the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class LocationManager : BaseManager<Location>, ILocationManager
    {
        public LocationManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILocationDao>();
        }

        public DataLoadOptions SetupLoadOptions(LocationDataLoadOptions loadOptions)
        {
            // The cast requires Dao to hold an ILocationDao; any other type throws
            // InvalidCastException before the conversion is attempted.
            var specificDao = (ILocationDao)Dao;
            return specificDao.SetupLoadOptions(loadOptions);
        }
    }
}
