/*
 * Gives ItemPackaging a manager type; its only members come from IBaseManager<ItemPackaging>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemPackagingManager : IBaseManager<ItemPackaging>
    {
    }
}
