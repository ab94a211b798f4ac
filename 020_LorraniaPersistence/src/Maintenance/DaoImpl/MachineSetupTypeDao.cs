/*
 * Data access for MachineSetupType records via BaseDao. Construction sets the inherited
 * LoadOptions from SetupLoadOptions(null), which hands back an empty DataLoadOptions, so no
 * related records are eager-loaded.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineSetupTypeDao : BaseDao<MachineSetupType>, IMachineSetupTypeDao
    {
        public MachineSetupTypeDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }

        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions

        public DataLoadOptions SetupLoadOptions(MachineSetupTypeDataLoadOptions loadOptions)
        {
            // No LoadWith rules are added, regardless of the loadOptions passed in.
            var options = new DataLoadOptions();
            return options;
        }
        #endregion SetUpDataLoadOptions
    }
}
