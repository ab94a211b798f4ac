/*
 * Defines which associations of Location LINQ to SQL loads eagerly, and the constructor sets the
 * inherited LoadOptions to the full plan.
 */
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class LocationDao : BaseDao<Location>, ILocationDao
    {
        public LocationDao()
        {
            // This controls the hierarchy to load from the DB
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">LocationDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(LocationDataLoadOptions loadOptions)
        {
            // Built new on each call because a DataLoadOptions cannot be changed after a
            // DataContext receives it.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // A supplied LocationDataLoadOptions turns Division, LocationType and Site on
            // separately with its three flags. For example, only SiteWithLocation true loads just
            // Site, and all flags false leave an empty plan.
            if (loadOptions != null)
            {

                if (loadOptions.DivisionWithLocation)
                {
                    dataLoadOptions.LoadWith<Location>(location1 => location1.Division);
                }

                if (loadOptions.LocationTypeWithLocation)
                {
                    dataLoadOptions.LoadWith<Location>(location1 => location1.LocationType);
                }

                if (loadOptions.SiteWithLocation)
                {
                    dataLoadOptions.LoadWith<Location>(location1 => location1.Site);
                }
            }
            else
            {

                // Null, as the constructor passes, loads all three associations with every
                // Location fetched.
                dataLoadOptions.LoadWith<Location>(location1 => location1.Division);
                dataLoadOptions.LoadWith<Location>(location1 => location1.LocationType);
                dataLoadOptions.LoadWith<Location>(location1 => location1.Site);
            }
            
            return dataLoadOptions;
        }
    }
}
