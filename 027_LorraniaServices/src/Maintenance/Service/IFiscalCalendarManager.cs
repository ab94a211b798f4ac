/*
 * Gives FiscalCalendar a manager type, adding no members beyond IBaseManager<FiscalCalendar>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IFiscalCalendarManager : IBaseManager<FiscalCalendar>
    {
    }
}
