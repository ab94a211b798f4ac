/*
 * Fetches ScheduleResourceException rows for one schedule resource and, by default, eagerly loads
 * each row's ScheduleResource. SetupLoadOptions builds the plan, the constructor stores it in the
 * inherited LoadOptions, and FindByScheduleResourceID applies it to a disposable read-only
 * DataContext.
 */
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data.Linq;
using System.Collections.Generic;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ScheduleResourceExceptionDao : BaseDao<ScheduleResourceException>, IScheduleResourceExceptionDao
    {
        public ScheduleResourceExceptionDao()
        {
            // This controls the hierarchy to load from the DB
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">ScheduleResourceExceptionDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(ScheduleResourceExceptionDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // With options given, ScheduleResource is loaded only if its flag is true, and
            // otherwise the plan is empty. Null, as the constructor passes, always includes it.
            if (loadOptions != null)
            {

                if (loadOptions.ScheduleResourceException_ScheduleResource)
                {
                    dataLoadOptions.LoadWith<ScheduleResourceException>(s => s.ScheduleResource);

                }
            }
            else
            {

                dataLoadOptions.LoadWith<ScheduleResourceException>(s => s.ScheduleResource);
            }

            return dataLoadOptions;
        }
        
        public List<ScheduleResourceException> FindByScheduleResourceID(int scheduleResourceID)
        {
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Load options and tracking are both set before the first query, because LINQ
                    // to SQL rejects these changes after one has run. With tracking off, only what
                    // the plan names is loaded and nothing is fetched lazily.
                    dataContext.LoadOptions = LoadOptions;

                    dataContext.ObjectTrackingEnabled = false;

                    // ToList runs the query while the context is still open, so the returned list
                    // stays usable after the using block disposes the context.
                    return dataContext.ScheduleResourceExceptions
                        .Where(sre => sre.ScheduleResourceFK == scheduleResourceID)
                        .ToList();
                }
            }
            catch
            {
                throw;
            }
        }
        

    }
    
}
