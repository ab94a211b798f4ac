/*
 * Loads the quantity rows of one quote, sorted by quantity, via a query compiled once per instance
 * and run in a short-lived, read-only data context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Resources;
using LinqKit;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class QuoteQuantityDao : BaseDao<QuoteQuantity>, IQuoteQuantityDao
    {
         /// <summary>
         /// Compiled once when the instance is built; each call supplies only a context and the
         /// quote key.
         /// </summary>
         private Func<LorraniaDataContext, int, IQueryable<QuoteQuantity>> compiledQueryFindByQuoteId =
            CompiledQuery.Compile(
                (LorraniaDataContext dataContext2, int id2) =>
            (from quoteQuantity1 in dataContext2.QuoteQuantities
             where
                  quoteQuantity1.QuoteFK == id2
             select
                 quoteQuantity1));

        public List<QuoteQuantity> FindByQuoteId(int id)
        {
            List<QuoteQuantity> list = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false; //for listing no need to track
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query inside the using block, before disposal; no matching rows
                // yields an empty list, not null.
                list = compiledQueryFindByQuoteId(dataContext, id).OrderBy(quoteQuantity1 => quoteQuantity1.Quantity).ToList();
            }
            return list;
        }
    }
}
