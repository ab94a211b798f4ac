/*
 * Manages machine status records through the inherited base manager operations and adds one method
 * that turns a MachineStatusDataLoadOptions object into a LINQ to SQL DataLoadOptions via the data
 * access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineStatusManager : BaseManager<MachineStatus>, IMachineStatusManager
    {
        public MachineStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IMachineStatusDao>();
        }

        public DataLoadOptions SetupLoadOptions(MachineStatusDataLoadOptions loadOptions)
        {
            // The cast needs Dao to hold an IMachineStatusDao; otherwise InvalidCastException is
            // thrown before any conversion happens.
            var specificDao = (IMachineStatusDao)Dao;
            return specificDao.SetupLoadOptions(loadOptions);
        }
    }
}
