/*
 * Gives CalendarPeriod a manager type, adding no members beyond IBaseManager<CalendarPeriod>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICalendarPeriodManager : IBaseManager<CalendarPeriod>
    {
    }
}
