using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeClockEntryTypeManager : IBaseManager<TimeClockEntryType>
    {
        /// <summary>
        /// Use this for find by criteria, to optimize the delay time
        /// </summary>
        DataLoadOptions SetupLoadOptions(TimeClockEntryTypeLoadOptions tcetLoadOptions);
    }
}
