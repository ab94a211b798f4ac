/*
 * Fetches one item either by part number with optional stock length and width, or by primary key
 * with its item type loaded along. Each method compiles its LINQ to SQL query on first use, keeps
 * it in a property and reuses it afterwards. Each call opens its own short-lived data context,
 * applies load options and returns the first match or null.
 */
using System;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
   
    public partial class ItemDao : BaseDao<Item>, IItemDao
    {
		public Item FindByIdAndStockSize(string partNumber, decimal? stockLength, decimal? stockWidth)
		{
            Item item = null;

            if (FindByIdAndStockSizeCompiledQuery == null)
            {
                // Each size test accepts equal values or both sides null, because plain equality
                // against a null parameter matches no rows in SQL; a null stockLength finds items
                // whose StockLength is null, and 12.5 finds only 12.5.
                FindByIdAndStockSizeCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, string partNumber1, decimal? stockLength1, decimal? stockWidth1) => (from item1 in dataContext1.Items
                                                                                                                                                                               where item1.PartNumber == partNumber1 &&
                                                                                                                                                                                     (item1.StockLength == stockLength1 || (item1.StockLength == null && stockLength1 == null)) &&
                                                                                                                                                                                     (item1.StockWidth == stockWidth1 || (item1.StockWidth == null && stockWidth1 == null))
                                                                                                                                                                               select item1));

            }

			using (var dataContext = new LorraniaDataContext())
			{
				// Tracking is turned off because the item is returned after the context is
				// disposed.
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = this.LoadOptions;

                // FirstOrDefault gives null when nothing matches, and only the first row when
                // several items share the part number and sizes.
                item = FindByIdAndStockSizeCompiledQuery(dataContext, partNumber, stockLength, stockWidth).FirstOrDefault();
			}

			return item;
		}
        /// <summary>
        /// Fast uses ItemType by setting up a different ItemDataLoadOptions
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<Item>> FindByIdFastCompiledQuery { get; set; }
        public Item FindByIdFast(int id)
        {
            Item item = null;

            if (FindByIdFastCompiledQuery == null)
            {

                ItemDataLoadOptions itemDataLoadOptions = new ItemDataLoadOptions() { ItemTypeLoadWithItem = true };
                // These options, with item type loaded along, are built only in the same
                // first-call step that compiles the query, so the two stay paired.
                FindByIdFastDataLoadOptions = SetupLoadOptions(itemDataLoadOptions);

                FindByIdFastCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int id1) => (from item1 in dataContext1.Items
                                                                                                                         where item1.ItemPK == id1
                                                                                                                         select item1));

            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = FindByIdFastDataLoadOptions;

                item = FindByIdFastCompiledQuery(dataContext, id).FirstOrDefault();
            }

            return item;
        }
    }
}
