/*
 * Binds CalendarPeriod records to the ICalendarPeriodDao from DaoFactory. Every operation is
 * inherited from BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CalendarPeriodManager : BaseManager<CalendarPeriod>, ICalendarPeriodManager
    {
        public CalendarPeriodManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICalendarPeriodDao>();
        }
    }
}
