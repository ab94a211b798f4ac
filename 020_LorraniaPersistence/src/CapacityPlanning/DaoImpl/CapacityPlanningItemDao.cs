/*
 * Provides CapacityPlanningItem data access through BaseDao<CapacityPlanningItem>, with the
 * constructor storing SetupLoadOptions(null) in the inherited LoadOptions so that no associations
 * are eager-loaded.
 */
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Resources;

namespace Lorrania.Persistence.CapacityPlanning.DaoImpl
{
    public class CapacityPlanningItemDao : BaseDao<CapacityPlanningItem>, ICapacityPlanningItemDao
    {
        #region Constructors
        public CapacityPlanningItemDao() 
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(CapacityPlanningItemDataLoadOptions loadOptions)
        {
            //LoadWith dari objek utama
            var returnProperty = new System.Data.Linq.DataLoadOptions();

            // The argument is ignored, so every call returns a new, empty DataLoadOptions whatever
            // flags it carries.
            return returnProperty;
        }
        #endregion
    }//end CapacityPlanningItemDao
}//end Lorrania.Persistence.CapacityPlanning.DaoImpl
