/*
 * Adds one bool flag to BaseDataLoadOptions<Schedule>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ScheduleDataLoadOptions : BaseDataLoadOptions<Schedule>
    {
        public bool ScheduleTypeLoadWithSchedule { get; set; }
    }
}
