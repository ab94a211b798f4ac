/*
 * Adds four bool flags to BaseDataLoadOptions<ItemMasterProductionSchedule>, each false until set.
 * PlannerLoadWithItem names Item as its anchor.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemMPSDataLoadOptions : BaseDataLoadOptions<ItemMasterProductionSchedule>
    {
        public bool CalendarPeriodLoadWithItemMasterProductionSchedule { get; set; }
        public bool FiscalCalendarLoadWithItemMasterProductionSchedule { get; set; }
        public bool ItemLoadWithItemMasterProductionSchedule { get; set; }
        public bool PlannerLoadWithItem { get; set; }
    }
}
