/*
 * Builds the LINQ to SQL eager-load settings for machine setup queries and installs them as the
 * default when the DAO is constructed. With no options given, each setup loads its
 * MachineSetupType in the same query. With an options object, it does so only when the flag is
 * set.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineSetupDao : BaseDao<MachineSetup>, IMachineSetupDao
    {
        public MachineSetupDao()
        {
            // Passing null selects the default that eager-loads MachineSetupType.
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(MachineSetupDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.MachineSetupTypeLoadWithMachineSetup)
                    dataLoadOptions.LoadWith<MachineSetup>(machineSetup1 => machineSetup1.MachineSetupType);
            }
            else
                dataLoadOptions.LoadWith<MachineSetup>(machineSetup1 => machineSetup1.MachineSetupType);
            return dataLoadOptions;
        }
    }
}
