/*
 * Gives KitComponentsShowType a manager type; its members all come from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IKitComponentsShowTypeManager : IBaseManager<KitComponentsShowType>
    {
    }
}
