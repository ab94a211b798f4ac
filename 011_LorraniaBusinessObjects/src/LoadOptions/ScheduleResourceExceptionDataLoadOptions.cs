/*
 * Load options for ScheduleResourceException with one switch,
 * ScheduleResourceException_ScheduleResource, false by default.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ScheduleResourceExceptionDataLoadOptions : BaseDataLoadOptions<ScheduleResourceException>
    {
        public bool ScheduleResourceException_ScheduleResource {get;set;}
    }
}
