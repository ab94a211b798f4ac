/*
 * Looks up the ItemInventory row that an Item points to, using a precompiled LINQ to SQL query run
 * in a short-lived, read-only DataContext.
 */
using System;
using System.Linq;
using System.Data;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
   
    public class ItemInventoryDao : BaseDao<Lorrania.BusinessObjects.ItemInventory>, IItemInventoryDao
    {
        #region Compiled Queries
        /// <summary>
        /// Compiled once and shared by all instances. It reads the ItemInventoryFK of the Item
        /// whose ItemPK is itemId and matches ItemInventoryPK against that value.
        /// </summary>
        private static Func<LorraniaDataContext, int, IQueryable<ItemInventory>> compiledQueryFindByItemId =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, Int32 itemId2) => from itemInventory in dataContext2.ItemInventories
                                                                                      where itemInventory.ItemInventoryPK ==
                                        dataContext2.Items.Where(item => item.ItemPK == itemId2)
                                        .Select(item => item.ItemInventoryFK)
                                        .FirstOrDefault()
                                                                                      select itemInventory);

        #endregion

        public ItemInventoryDao()
        {

        }

        public ItemInventory FindByItemId(int itemId)
        {
            ItemInventory itemInventory = null;

            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // Tracking must be turned off before any query runs. Entities then come back
                // detached, and nothing outside LoadOptions is lazily loaded.
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = LoadOptions;

                // Returns null when no inventory matches, including when no Item has that key.
                itemInventory = compiledQueryFindByItemId(dataContext2, itemId).FirstOrDefault();
                
            }

            return itemInventory;
        }

    }
    
}
