/*
 * Manager contract for MachineType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineTypeManager : IBaseManager<MachineType>
    {
    }
}
