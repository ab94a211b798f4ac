/*
 * Completes MachineUsageReadingDao with its BaseDao<MachineUsageReading> base and its
 * eager-loading rules. SetupLoadOptions maps two flags to LoadWith rules on MachineUsageReading:
 * one loads Machine and one loads MachineUsageReadingType. The constructor passes null, which adds
 * both rules, so FindByMachineId returns each reading with its Machine and reading type already
 * loaded.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class MachineUsageReadingDao : BaseDao<MachineUsageReading>, 
        Lorrania.Persistence.Maintenance.Dao.IMachineUsageReadingDao
    {
        public MachineUsageReadingDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(MachineUsageReadingDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            // When an options object is given, only the rules whose flags are true are added. For
            // example, only MachineLoadWithMachineUsageReading true loads Machine but leaves
            // MachineUsageReadingType to be fetched separately.
            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithMachineUsageReading)
                {
                    dataLoadOptions.LoadWith<MachineUsageReading>(machineUsageReading1 => machineUsageReading1.Machine);
                }
                if (loadOptions.MachineUsageReadingTypeLoadWithMachineUsageReading)
                {
                    dataLoadOptions.LoadWith<MachineUsageReading>(machineUsageReading1 => machineUsageReading1.MachineUsageReadingType);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<MachineUsageReading>(machineUsageReading1 => machineUsageReading1.Machine);
                dataLoadOptions.LoadWith<MachineUsageReading>(machineUsageReading1 => machineUsageReading1.MachineUsageReadingType);
            }
    
            return dataLoadOptions;
        }
    }
}
