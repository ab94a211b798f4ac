/*
 * Data-access contract for Quote, offering a condition search, a lookup by quote number, and two
 * item-based lookups.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteDao : IBaseDao<Quote>
    {
        /// <summary>
        /// Combines a QuoteSearchByEnum field choice, a SearchAtEnumBasic option, a text value and
        /// a parent Item.
        /// </summary>
        List<Quote> FindByCondition(QuoteDictionary.QuoteSearchByEnum conditionBy, SearchDictionary.SearchAtEnumBasic conditionAt, string conditionValue, Item parentItem);
        Quote FindByQuoteNumber(string quoteNumber);
        Quote FindLastByItemId(int id);
        List<Quote> FindByItemId(int id);
    }
}
