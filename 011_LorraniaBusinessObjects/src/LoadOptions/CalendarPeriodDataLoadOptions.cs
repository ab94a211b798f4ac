/*
 * Adds no members; it only fixes BaseDataLoadOptions to CalendarPeriod.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CalendarPeriodDataLoadOptions : BaseDataLoadOptions<CalendarPeriod>
    {
    }
}
