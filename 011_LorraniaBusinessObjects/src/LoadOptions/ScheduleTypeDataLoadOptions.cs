/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<ScheduleType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ScheduleTypeDataLoadOptions : BaseDataLoadOptions<ScheduleType>
    {
    }
}
