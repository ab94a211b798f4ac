/*
 * Declares the data access contract for TimeClockEntryType, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface ITimeClockEntryTypeDao : IBaseDao<TimeClockEntryType>
    {
    }
}
