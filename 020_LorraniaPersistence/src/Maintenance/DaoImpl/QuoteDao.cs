/*
 * Reads Quote rows through LINQ to SQL and hands them back as detached, read-only objects. The
 * constructor builds an eager-load set with SetupLoadOptions and keeps it in LoadOptions. Each
 * finder then opens its own data context, turns object tracking off, applies that set, and runs
 * either a query composed from search arguments or one of three static compiled queries. Results
 * are materialized before the context is disposed, so callers only see the associations named in
 * the load set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class QuoteDao : BaseDao<Quote>, IQuoteDao
    {
        /// <summary>
        /// Uses the full default eager-load set, so every quote returned carries its related
        /// entities and its Item's related entities.
        /// </summary>
        public QuoteDao()
        {
            //  Call DataLoadOptions setup with null for the default load options configuration
            LoadOptions = this.SetupLoadOptions(null);
        }

        #region Load configuration

        /// <summary>
        /// Builds a new DataLoadOptions on each call and does not assign it, so the caller must
        /// store the result. A null argument loads every association. A non-null argument loads
        /// only the associations whose flags are true.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(QuoteDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CustomerLoadWithQuote)
                {
                    // The CustomerLoadWithQuote flag maps to Party here, while
                    // SalespersonLoadWithQuote maps to Party1 further down.
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Party);
                }

                if (loadOptions.CurrencyCodeLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.CurrencyCode);
                }

                if (loadOptions.DivisionLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Division);
                }

                if (loadOptions.OverheadRateTypeStatusLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.OverheadRateType);
                }

                if (loadOptions.QuoteStatusLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.QuoteStatus);
                }

                if (loadOptions.SalespersonLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Party1);
                }

                if (loadOptions.UserLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.User);
                }

                if (loadOptions.ItemLoadWithQuote)
                {
                    dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Item);
                }

                // Item-level rules only affect Item entities the context actually loads, which
                // means they matter only when ItemLoadWithQuote is also set.
                if (loadOptions.ItemClassLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemClass);
                }

                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                }

                if (loadOptions.ItemNumberLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemNumber);
                }

                if (loadOptions.UnitOfMeasureSetLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item1 => item1.UnitOfMeasureSet);
                }
            }
            else
            {
                // The default set loads all eight Quote associations, then chains four Item
                // associations through the eager-loaded Item.
                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.CurrencyCode);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Division);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.OverheadRateType);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Party);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Party1);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.QuoteStatus);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.User);

                dataLoadOptions.LoadWith<Quote>(quote1 => quote1.Item);
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemClass);
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemNumber);
                    dataLoadOptions.LoadWith<Item>(item1 => item1.UnitOfMeasureSet);
            }

            return dataLoadOptions;
        }

        #endregion

        #region Search Methods

        /// <summary>
        /// Returns null rather than an empty list when conditionValue is empty, and a null
        /// conditionValue throws before any query runs. The filters are composed on IQueryable, so
        /// only ToList sends SQL. String tests become LIKE patterns, for example StartsWith "Q1"
        /// becomes LIKE 'Q1%'.
        /// </summary>
        public List<Quote> FindByCondition(QuoteDictionary.QuoteSearchByEnum conditionBy, SearchDictionary.SearchAtEnumBasic conditionAt, string conditionValue, Item parentItem)
        {
            List<Quote> quoteList = null;

            if (conditionValue.Length > 0)
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // With tracking off the context is read-only, and deferred loading is disabled
                    // too. Associations outside LoadOptions therefore stay unloaded instead of
                    // being fetched later.
                    dataContext.ObjectTrackingEnabled = false;
                    // This has to be set before the context runs any query, because LINQ to SQL
                    // rejects changes to LoadOptions once results have been returned.
                    dataContext.LoadOptions = this.LoadOptions;

                    var query = from quote in dataContext.Quotes
                                select quote;

                    // An optional parent item narrows the search to quotes whose ItemFK equals
                    // that item's Id. This filter combines with the text filter below.
                    if (parentItem != null)
                    {
                        query = from quote1 in query
                                where ((quote1.ItemFK) == parentItem.Id)
                                select quote1;
                    }

                    switch (conditionAt)
                    {
                        // StartsWith also serves as the fallback for any unlisted conditionAt
                        // value. Within each branch, an unlisted conditionBy adds no text filter,
                        // leaving only the parent-item restriction.
                        case SearchDictionary.SearchAtEnumBasic.StartsWith:
                        default:
                            switch (conditionBy)
                            {
                                // This condition navigates Quote.Item, so the generated SQL joins
                                // the item table to test PartNumber.
                                case QuoteDictionary.QuoteSearchByEnum.PartNumber:
                                    query = from quote1 in query
                                            where quote1.Item.PartNumber.StartsWith(conditionValue)
                                            select quote1;
                                    break;
                                case QuoteDictionary.QuoteSearchByEnum.QuoteNumber:
                                    query = from quote1 in query
                                            where quote1.QuoteNumber.StartsWith(conditionValue)
                                            select quote1;

                                    // For quote-number searches, quotes with no linked Item are
                                    // dropped as well, which matches the part-number path where a
                                    // missing item cannot match.
                                    query = from quote1 in query
                                            where (quote1.Item != null)
                                            select quote1;

                                    break;
                            }

                            break;
                        case SearchDictionary.SearchAtEnumBasic.EndsWith:
                            switch (conditionBy)
                            {
                                case QuoteDictionary.QuoteSearchByEnum.PartNumber:
                                    query = from quote1 in query
                                            where quote1.Item.PartNumber.EndsWith(conditionValue)
                                            select quote1;
                                    break;
                                case QuoteDictionary.QuoteSearchByEnum.QuoteNumber:
                                    query = from quote1 in query
                                            where quote1.QuoteNumber.EndsWith(conditionValue)
                                            select quote1;

                                    query = from quote1 in query
                                            where (quote1.Item != null)
                                            select quote1;

                                    break;
                            }

                            break;
                        case SearchDictionary.SearchAtEnumBasic.Contains:
                            switch (conditionBy)
                            {
                                case QuoteDictionary.QuoteSearchByEnum.PartNumber:
                                    query = from quote1 in query
                                            where quote1.Item.PartNumber.Contains(conditionValue)
                                            select quote1;
                                    break;
                                case QuoteDictionary.QuoteSearchByEnum.QuoteNumber:
                                    query = from quote1 in query
                                            where quote1.QuoteNumber.Contains(conditionValue)
                                            select quote1;

                                    query = from quote1 in query
                                            where (quote1.Item != null)
                                            select quote1;

                                    break;
                            }
                            break;
                    }

                    // The ordering is applied after every branch, so results always come back
                    // highest QuotePK first.
                    query = from quote1 in query
                            orderby quote1.QuotePK descending
                            select quote1;

                    // The query must run inside the using block, because enumerating it after the
                    // context is disposed fails.
                    quoteList = query.ToList();
                }
            }

            return quoteList;
        }

        /// <summary>
        /// Find the quote based off the quote number.
        /// </summary>
        public Quote FindByQuoteNumber(string quoteNumber)
        {
            // Returns the first match, or null when none exists. If several rows share the number,
            // which one comes back is not defined, because the compiled query has no ordering.
            Quote quote = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // The compiled query runs against this context, which carries this DAO's
                // LoadOptions.
                quote = compiledQueryFindByQuoteNumber(dataContext, quoteNumber).FirstOrDefault();
            }

            return quote;
        }

        /// <summary>
        /// Relies on the compiled query's descending QuotePK order. FirstOrDefault therefore
        /// returns the quote with the highest key for the item, or null when the item has none.
        /// </summary>
        public Quote FindLastByItemId(int id)
        {
            Quote quote = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                quote = compiledQueryFindLastByItemId(dataContext, id).FirstOrDefault();
            }

            return quote;
        }

        /// <summary>
        /// Returns an empty list, not null, when the item has no quotes. Row order is unspecified.
        /// </summary>
        public List<Quote> FindByItemId(int id)
        {
            List<Quote> quoteList = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                quoteList = compiledQueryFindByItemId(dataContext, id).ToList();
            }

            return quoteList;
        }

        #region Compiled Queries

        /// <summary>
        /// These delegates are compiled once per application domain and reused by every context.
        /// LINQ to SQL does not allow one compiled query to be used across contexts with different
        /// LoadOptions, so all callers must keep equivalent load settings.
        /// </summary>
        private static Func<LorraniaDataContext, string, IQueryable<Quote>> compiledQueryFindByQuoteNumber = CompiledQuery.Compile(
            (LorraniaDataContext dataContext2, string quoteNumber) => dataContext2.Quotes.Where(
                quote1 => quote1.QuoteNumber == quoteNumber).Select(quote => quote));

        /// <summary>
        /// Ordering by QuotePK descending is what makes FindLastByItemId's first row the one with
        /// the highest key.
        /// </summary>
        private static Func<LorraniaDataContext, int,IQueryable<Quote>> compiledQueryFindLastByItemId = CompiledQuery.Compile(
            (LorraniaDataContext dataContext2, int id2) => (
                from quote1 in dataContext2.Quotes
                where ((quote1.ItemFK) == id2)
                orderby quote1.QuotePK descending
                select quote1)
                .Select(quote2 => quote2)
            );

        /// <summary>
        /// This compiled query has no ordering, so it returns every quote for the item in whatever
        /// order the database produces.
        /// </summary>
        private static Func<LorraniaDataContext, int, IQueryable<Quote>> compiledQueryFindByItemId = CompiledQuery.Compile(
            (LorraniaDataContext dataContext, int id) => (
                from quote1 in dataContext.Quotes
                where ((quote1.ItemFK) == id)
                select quote1)
                .Select(quote => quote));

        #endregion

        #endregion
    }
}
