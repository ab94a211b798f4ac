/*
 * Manages time clock entry type records through the inherited base manager operations and adds one
 * method that converts a TimeClockEntryTypeLoadOptions object into a LINQ to SQL DataLoadOptions
 * via the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class TimeClockEntryTypeManager : BaseManager<TimeClockEntryType>, ITimeClockEntryTypeManager
    {
        public TimeClockEntryTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ITimeClockEntryTypeDao>();
        }

        public DataLoadOptions SetupLoadOptions(TimeClockEntryTypeLoadOptions loadOptions)
        {
            // The cast requires Dao to hold an ITimeClockEntryTypeDao; any other type throws
            // InvalidCastException before the conversion runs.
            var specificDao = (ITimeClockEntryTypeDao)Dao;
            return specificDao.SetupLoadOptions(loadOptions);
        }
    }
}
