/*
 * Data access for MachineStatus on BaseDao. The constructor installs the options from
 * SetupLoadOptions, which contain no LoadWith rules, so no related objects are loaded eagerly.
 */
using Lorrania.BusinessObjects;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineStatusDao : BaseDao<MachineStatus>, Lorrania.Persistence.Maintenance.Dao.IMachineStatusDao
    {
        public MachineStatusDao ()
	    {
            LoadOptions = SetupLoadOptions(null);
	    }
        #region IMachineStatusDao Members

        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.MachineStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions loadopts = new DataLoadOptions();

            return loadopts;
        }
        #endregion
    }
}
