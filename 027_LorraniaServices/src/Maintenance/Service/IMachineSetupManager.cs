/*
 * Manager contract for MachineSetup entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineSetupManager : IBaseManager<MachineSetup>
    {
    }
}
