/*
 * Provides data access for ItemMPSType on top of BaseDao. Its load options are always empty and
 * the options argument is ignored, so no related entity is fetched together with an ItemMPSType
 * row.
 */
using System.Data.Linq;

using Lorrania.BusinessObjects;

using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ItemMPSTypeDao : BaseDao<ItemMPSType>, IItemMPSTypeDao
    {
        /// <summary>
        ///     建構式
        /// </summary>
        public ItemMPSTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        ///     資料載入選項
        /// </summary>
        /// <param name="loadOptions">Load選項</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.ItemMPSTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions localLoadOptions = new DataLoadOptions();
            return localLoadOptions;
        }
    }
}
