/*
 * Gives DispositionType a manager type; every member is inherited from
 * IBaseManager<DispositionType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDispositionTypeManager : IBaseManager<DispositionType>
    {
    }
}
