/*
 * Extends BaseDataLoadOptions<ScheduleDetail> with two bool flags, each false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ScheduleDetailDataLoadOptions : BaseDataLoadOptions<ScheduleDetail>
    {
        public bool ScheduleDetail_Machine { get; set; }
        public bool ScheduleDetail_WorkOrderAssembly { get; set; }
    }
}
