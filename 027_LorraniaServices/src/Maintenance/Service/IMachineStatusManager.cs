/*
 * Manager contract for MachineStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineStatusManager : IBaseManager<MachineStatus>
    {
    }
}
