/*
 * Extends IBaseManager for Quote with a condition search and item or number lookups. The static
 * usings bring the search and quote enums into scope unqualified.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using static Lorrania.BusinessObjects.Enums.QuoteDictionary;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IQuoteManager : IBaseManager<Quote>
	{
		/// <summary>
		/// Takes one enum from each statically imported dictionary, a string value, and an Item.
		/// </summary>
		List<Quote> FindByCondition(QuoteSearchByEnum conditionBy , SearchAtEnumBasic conditionAt ,string conditionValue, Item parentItem);

		/// <summary>
		/// Looks up by the string quote number and returns a single Quote.
		/// </summary>
		Quote FindByQuoteNumber(string quoteNumber);
		
		Quote FindLastByItemId(int itemId);
		
		List<Quote> FindByItemId(int itemId);
		
	}
}
