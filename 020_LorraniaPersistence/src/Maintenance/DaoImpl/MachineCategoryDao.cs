/*
 * Provides MachineCategory data access through BaseDao. The constructor stores SetupLoadOptions'
 * result as LoadOptions, and those options are empty, so no related rows are eager-loaded.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineCategoryDao : BaseDao<MachineCategory>, IMachineCategoryDao
    {   
        public MachineCategoryDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Ignores its argument and returns a new, empty DataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineCategoryDataLoadOptions loadOptions)
        {
            var loadOptions1 = new DataLoadOptions();
            return loadOptions1;
        }

        
    }
}
