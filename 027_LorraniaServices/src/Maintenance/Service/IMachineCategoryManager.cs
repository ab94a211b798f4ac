/*
 * Gives MachineCategory a manager type, adding no members beyond IBaseManager<MachineCategory>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineCategoryManager : IBaseManager<MachineCategory>
    {
    }
}
