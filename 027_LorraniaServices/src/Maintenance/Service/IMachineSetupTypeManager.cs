/*
 * Manager contract for MachineSetupType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineSetupTypeManager : IBaseManager<MachineSetupType>
    {
    }
}
