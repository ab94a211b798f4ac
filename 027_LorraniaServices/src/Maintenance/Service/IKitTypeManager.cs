/*
 * Gives KitType a manager type, adding no members beyond IBaseManager<KitType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IKitTypeManager : IBaseManager<KitType>
    {
    }
}
