/*
 * Gives ItemType a manager type, adding nothing beyond the inherited IBaseManager<ItemType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemTypeManager : IBaseManager<ItemType>
    {
    }
}
