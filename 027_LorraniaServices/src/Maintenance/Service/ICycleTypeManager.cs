/*
 * Gives CycleType a manager type, adding no members beyond IBaseManager<CycleType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICycleTypeManager : IBaseManager<CycleType>
    {
    }
}
