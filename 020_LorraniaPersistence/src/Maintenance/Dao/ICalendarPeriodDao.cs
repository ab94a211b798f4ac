/*
 * Typed DAO contract for CalendarPeriod, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICalendarPeriodDao : IBaseDao<CalendarPeriod>
    {
    }
}
