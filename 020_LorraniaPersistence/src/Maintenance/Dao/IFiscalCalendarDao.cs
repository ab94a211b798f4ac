/*
 * Typed DAO contract for FiscalCalendar, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IFiscalCalendarDao : IBaseDao<FiscalCalendar>
    {
    }
}
