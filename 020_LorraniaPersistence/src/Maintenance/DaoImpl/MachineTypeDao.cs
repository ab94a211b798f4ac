/*
 * Gives data access for MachineType rows on top of BaseDao. SetupLoadOptions ignores its argument
 * and returns empty settings, so nothing related is loaded eagerly by default.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineTypeDao : BaseDao<MachineType>, IMachineTypeDao
    {
        public MachineTypeDao() {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(MachineTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }
    }
}
