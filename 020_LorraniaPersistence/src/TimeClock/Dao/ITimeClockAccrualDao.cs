/*
 * Declares the data access contract for TimeClockAccrual, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface ITimeClockAccrualDao : IBaseDao<TimeClockAccrual>
    {
    }
}
