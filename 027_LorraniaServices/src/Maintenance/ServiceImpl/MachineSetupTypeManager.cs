/*
 * Serves MachineSetupType objects through BaseManager using a DAO from DaoFactory, and adds a
 * typed SetupLoadOptions that has that DAO build the LINQ to SQL DataLoadOptions.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Business logic methods for the MachineSetupType object.
    /// </summary>
    public class MachineSetupTypeManager : BaseManager<MachineSetupType>, IMachineSetupTypeManager
    {
        public MachineSetupTypeManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IMachineSetupTypeDao>();
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(MachineSetupTypeDataLoadOptions loadOptions)
        {
            // This is an explicit cast, so if Dao holds anything other than an
            // IMachineSetupTypeDao it throws InvalidCastException rather than giving null.
            IMachineSetupTypeDao dao = (IMachineSetupTypeDao)Dao;

            return dao.SetupLoadOptions(loadOptions);
        }

    }
}
