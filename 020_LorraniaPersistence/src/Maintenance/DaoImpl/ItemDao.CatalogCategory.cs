/*
 * Finds the items linked to one catalog category through the item-to-category link table, and
 * returns them as a list. Items that have an inactive date can be left out. Each of the two
 * variants uses a LINQ to SQL compiled query held in a static property. It is built on first use
 * and then shared by every ItemDao instance. Each call opens its own read-only data context,
 * applies this DAO's load options, runs the query with sorting, and closes the context.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;
using Lorrania.Resources;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{	
	/// <summary>
	/// Implementation of the item dao to retrieve items from the database.
	/// </summary>
	public partial class ItemDao : BaseDao<Item>, IItemDao
	{
		#region Properties
		/// <summary>
		/// Cached compiled query for the variant that skips items with an inactive date; it stays
		/// null until the first non-archive lookup builds it.
		/// </summary>
		public static Func<LorraniaDataContext, int?, IQueryable<Item>> FindByCatalogCategoryNotIncludeArchiveIdCompiledQuery { get; set; }

		/// <summary>
		/// Cached compiled query for the variant that returns every linked item, whether or not it
		/// has an inactive date.
		/// </summary>
		public static Func<LorraniaDataContext, int?, IQueryable<Item>> FindByCatalogCategoryIncludeArchiveIdCompiledQuery { get; set; }

		public static Func<LorraniaDataContext, string, IQueryable<Item>> FindByPartNumberCompiledQuery { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// Returns the items linked to the category id; when includeArchive is false, items whose
		/// InactiveDate is set are left out. An id with no links yields an empty list.
		/// </summary>
		public List<Item> FindByCatalogCategoryId(int id, bool includeArchive)
		{
			List<Item> returnList = null;

			if (!includeArchive)
			{
                // Compiled once on the first call; later calls reuse the static delegate instead
                // of translating the expression tree again.
                if (FindByCatalogCategoryNotIncludeArchiveIdCompiledQuery == null)
                {
                    // Not in the cached compiled query.  Throw it in.
                    FindByCatalogCategoryNotIncludeArchiveIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? catalogCategoryId) => dataContext.Items
                                  .Where(item => (item.InactiveDate == null) && (dataContext.ItemCatalogCategories.Where(itemCatalogCategory => itemCatalogCategory.CatalogCategoryFK == catalogCategoryId)
                                                                                                                  .Select(itemCatalogCategory => itemCatalogCategory.ItemFK)
                                                                                                                  .Distinct()
                                                                                                                  .Contains(item.ItemPK)))
                                  .Select(item => item));
                }

                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Improve performance because we are only retrieving data, not updating or inserting it.
                    dataContext.ObjectTrackingEnabled = false;

                    // Load options have to be set before the context runs any query, so they are
                    // assigned here, ahead of the query call.
                    dataContext.LoadOptions = this.LoadOptions;
                    // ToList runs the query while the context is still open; the using block
                    // disposes the context right after, so the returned items cannot load further
                    // data through it.
                    returnList = FindByCatalogCategoryNotIncludeArchiveIdCompiledQuery(dataContext, id).OrderBy(item => item.StockLength).OrderBy(item => item.StockWidth).OrderBy(item => item.PartNumber).ToList();
                }
			}
			else
			{
                // Same lazy compile as the branch above, but without the InactiveDate filter.
                if (FindByCatalogCategoryIncludeArchiveIdCompiledQuery == null)
                {
                    // Not in the cached compiled query.  Throw it in.
                    FindByCatalogCategoryIncludeArchiveIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? catalogCategoryId) => dataContext.Items
                                  .Where(item => dataContext.ItemCatalogCategories.Where(itemCatalogCategory => itemCatalogCategory.CatalogCategoryFK == catalogCategoryId)
                                                                                  .Select(itemCatalogCategory => itemCatalogCategory.ItemFK)
                                                                                  .Distinct()
                                                                                  .Contains(item.ItemPK))
                                                                                  .Select(item => item));
                }

                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Improve performance because we are only retrieving data, not updating or inserting it.
                    dataContext.ObjectTrackingEnabled = false;

                    dataContext.LoadOptions = this.LoadOptions;
                    returnList = FindByCatalogCategoryIncludeArchiveIdCompiledQuery(dataContext, id).OrderBy(item => item.StockLength).OrderBy(item => item.StockWidth).OrderBy(item => item.PartNumber).ToList();
                }
			}

			return returnList;
		}
		#endregion
	}
}
