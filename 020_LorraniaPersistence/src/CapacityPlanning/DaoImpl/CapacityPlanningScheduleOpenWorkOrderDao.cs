/*
 * Data access for capacity planning schedule open work orders, built on BaseDao. The constructor
 * stores the result of SetupLoadOptions as LoadOptions, and those options hold no LoadWith rules.
 */
using System.Linq.Expressions;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.BusinessObjects;
using CysaVio;
using System.Data.Linq;

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    public class CapacityPlanningScheduleOpenWorkOrderDao : BaseDao<CapacityPlanningScheduleOpenWorkOrder>, ICapacityPlanningScheduleOpenWorkOrderDao
    {
        public CapacityPlanningScheduleOpenWorkOrderDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #region ICapacityPlanningScheduleOpenWorkOrderDao Members

        /// <summary>
        /// Every call returns a new DataLoadOptions with no eager-load rules added.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.CapacityPlanningScheduleOpenWorkOrderDataLoadOptions loadOptions)
        {
            DataLoadOptions loadopts = new DataLoadOptions();

            return loadopts;
        }
        #endregion
    }
}
