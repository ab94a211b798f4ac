/*
 * Adds one bool flag to BaseDataLoadOptions<TimeClockEntryType>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class TimeClockEntryTypeLoadOptions : BaseDataLoadOptions<TimeClockEntryType>
    {
        public bool TimeClockEntryType_TimeClockAccrual { get; set; }
    }
}
