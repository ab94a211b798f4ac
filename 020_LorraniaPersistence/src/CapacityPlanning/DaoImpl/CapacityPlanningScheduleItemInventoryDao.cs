#region

using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.CapacityPlanning.Dao;

#endregion

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    /// <summary>
    ///   The capacity planning schedule item inventory dao impl class.
    /// </summary>
    public class CapacityPlanningScheduleItemInventoryDao : BaseDao<CapacityPlanningScheduleItemInventory>,
        ICapacityPlanningScheduleItemInventoryDao
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="CapacityPlanningScheduleItemInventoryDao" /> class.
        /// </summary>
        public CapacityPlanningScheduleItemInventoryDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///   The setup load options.
        /// </summary>
        /// <returns> The <see cref="DataLoadOptions" /> . </returns>
        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleItemInventoryDataLoadOptions loadOptions)
        {
            var returnLoadOptions = new DataLoadOptions();
            return returnLoadOptions;
        }

        #endregion
    }
}
