/*
 * Gives data access for ItemClass rows on top of BaseDao. SetupLoadOptions ignores its argument
 * and returns empty settings, so nothing related is loaded eagerly by default.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemClassDao : BaseDao<ItemClass>, IItemClassDao
    {

        public ItemClassDao() {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(ItemClassDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
       
    }
}
