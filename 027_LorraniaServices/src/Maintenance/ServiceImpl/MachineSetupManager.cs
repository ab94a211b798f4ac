/*
 * Manages machine setups: the constructor keeps the IMachineSetupDao from DaoFactory in Dao, and
 * SetupLoadOptions casts Dao back to that interface and returns the DataLoadOptions the DAO builds
 * from a MachineSetupDataLoadOptions, with no further processing here.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region MachineSetup Manager
    public class MachineSetupManager : BaseManager<MachineSetup>, IMachineSetupManager
    {
        public MachineSetupManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineSetupDao>();
        }

        public DataLoadOptions SetupLoadOptions(MachineSetupDataLoadOptions loadOptions)
        {
            // Relies on Dao still holding an IMachineSetupDao; otherwise the cast throws
            // InvalidCastException.
            IMachineSetupDao dao = (IMachineSetupDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
    #endregion
}
