/*
 * Holds four flags, each false until set, that choose which related records load with a
 * TimeClockEntry.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class TimeClockEntryDataLoadOptions : BaseDataLoadOptions<TimeClockEntry>
    {
        public bool TimeClockEntry_User { get; set; }
        public bool TimeClockEntry_Shift { get; set; }
        public bool TimeClockEntry_TimeClockEntryType { get; set; }
        public bool TimeClockEntry_TimeCard { get; set; }
    }
}
