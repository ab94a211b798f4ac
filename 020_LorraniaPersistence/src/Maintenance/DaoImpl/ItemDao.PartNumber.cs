/*
 * Looks up items by part number through LINQ to SQL. Each call opens its own LorraniaDataContext
 * with tracking off and the shared LoadOptions, then disposes it before returning. Compiled
 * queries are built on first use and kept in properties, so later calls skip query translation.
 * Lookups by part number alone ignore items whose InactiveDate is set, while the division lookup
 * keeps them and instead requires a matching ItemDivisions row.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using CysaVio;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ItemDao : BaseDao<Item>, IItemDao
    {

        public Item FindByPartNumber(String partNumber)
        {
            Item item = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off because the context is disposed at the end of the block, so the
                // returned entities are plain snapshots that are not tracked for changes.
                // LoadOptions must be assigned here, before any query runs on this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // The compiled delegate is built once and then reused, and FindByPartNumber2
                // shares this same cached query.
                if (FindByPartNumberCompiledQuery == null)
                {
                    FindByPartNumberCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, String partNumber1) =>

                        from item1 in dataContext1.Items
                        where item1.PartNumber == partNumber1
                            && item1.InactiveDate == null
                        select item1
                    );
                }

                // Returns the first active match, or null when no active item has this part
                // number.
                item = FindByPartNumberCompiledQuery(dataContext, partNumber).FirstOrDefault();
            }

            return item;
        }

        public List<Item> FindByPartNumber2(String partNumber)
        {
            List<Item> item = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                if (FindByPartNumberCompiledQuery == null)
                {
                    FindByPartNumberCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, String partNumber1) =>

                        from item1 in dataContext1.Items
                        where item1.PartNumber == partNumber1
                            && item1.InactiveDate == null
                        select item1
                    );
                }

                // Every active item with the part number is returned, and the list is empty rather
                // than null when nothing matches.
                item = FindByPartNumberCompiledQuery(dataContext, partNumber)
                    .OrderBy(item1 => item1.StockLength)
                    .OrderBy(item1 => item1.StockWidth)
                    .OrderBy(item1 => item1.PartNumber).ToList();
            }

            return item;
        }

        /// <summary>
        /// Compiled on the first call to FindByPartNumberAndDivisionId; its int? parameter receives
        /// the division id.
        /// </summary>
        public static Func<LorraniaDataContext, String, int?, IQueryable<Item>> FindByPartNumberAndDivisionIdCompiledQuery { get; set; }

        public Item FindByPartNumberAndDivisionId(String partNumber, int id)
        {
            Item item = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                if (FindByPartNumberAndDivisionIdCompiledQuery == null)
                {
                    // The subquery collects the ItemFK values of ItemDivisions rows for the
                    // division, and an item qualifies only if its ItemPK is among them. An item
                    // linked to divisions 1 and 2 therefore matches for either id.
                    FindByPartNumberAndDivisionIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, String partNumber1, int? id1) =>

                        from item1 in dataContext1.Items
                        where item1.PartNumber == partNumber1
                            && dataContext1.ItemDivisions
                                .Where(itemDivision => itemDivision.DivisionFK == id1)
                                .Select(itemDivision => itemDivision.ItemFK).Distinct()
                                .Contains(item1.ItemPK)
                        select item1
                    );
                }

                // Returns null when no item has both the part number and a link to the division.
                item = FindByPartNumberAndDivisionIdCompiledQuery(dataContext, partNumber, id)
                    .OrderBy(item1 => item1.StockLength)
                    .OrderBy(item1 => item1.StockWidth)
                    .OrderBy(item1 => item1.PartNumber).FirstOrDefault();
            }

            return item;
        }

        /// <summary>
        /// Cache slot for a compiled query that takes a string and two nullable decimals.
        /// </summary>
        public static Func<LorraniaDataContext, String, decimal?, decimal?, IQueryable<Item>> FindByIdAndStockSizeCompiledQuery { get; set; }
    }
}
