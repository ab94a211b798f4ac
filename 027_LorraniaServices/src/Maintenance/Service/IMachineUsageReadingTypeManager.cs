/*
 * Manager contract for MachineUsageReadingType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineUsageReadingTypeManager : IBaseManager<MachineUsageReadingType>
    {
    }
}
