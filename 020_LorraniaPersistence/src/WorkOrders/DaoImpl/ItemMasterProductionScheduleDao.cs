/*
 * Builds LINQ to SQL load options that fetch a master production schedule row together with its
 * calendar period, fiscal calendar, item, and the item's user. The constructor applies the full
 * set by default.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ItemMasterProductionScheduleDao : BaseDao<ItemMasterProductionSchedule>, IItemMasterProductionScheduleDao
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ItemMasterProductionScheduleDao()
        {
           // Passing null takes the branch that turns on all four eager loads.
           LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Setup the DataLoadOptions to prevent lazy load execption
        /// </summary> 
        public DataLoadOptions SetupLoadOptions(ItemMPSDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            // When options are given, each flag turns on one LoadWith, and an unset flag leaves
            // that relation out of the eager load.
            if(loadOptions != null)
            {
                if (loadOptions.CalendarPeriodLoadWithItemMasterProductionSchedule)
                    dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.CalendarPeriod);

                if (loadOptions.FiscalCalendarLoadWithItemMasterProductionSchedule)
                    dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.FiscalCalendar);

                if (loadOptions.ItemLoadWithItemMasterProductionSchedule)
                    dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.Item);

                // This rule is declared on Item, so it applies to any Item fetched under these
                // options, including those reached through the schedule.
                if (loadOptions.PlannerLoadWithItem)
                    dataLoadOptions.LoadWith<Item>(item1 => item1.User);
            } else
            {
                dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.CalendarPeriod);
                dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.FiscalCalendar);
                dataLoadOptions.LoadWith<ItemMasterProductionSchedule>(itemMasterProductionSchedule1 => itemMasterProductionSchedule1.Item);
                dataLoadOptions.LoadWith<Item>(item1 => item1.User);
            }                      
            // Each call builds a new object; the constructor stores its result in LoadOptions.
            return dataLoadOptions;
        }
    }
}
