/*
 * Extends IBaseManager for ItemClass with one method that turns ItemClassDataLoadOptions into LINQ
 * to SQL DataLoadOptions.
 */
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemClassManager : IBaseManager<ItemClass>
    {
        DataLoadOptions SetupLoadOptions(ItemClassDataLoadOptions uofmLoadOptions);
    }
}
