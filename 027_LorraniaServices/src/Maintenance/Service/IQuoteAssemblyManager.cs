/*
 * Extends IBaseManager for QuoteAssembly with quote-based lookups. Two return a single
 * QuoteAssembly; the others return lists, and three take an optional parent assembly id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
namespace Lorrania.Services.Maintenance.Service
{
	public interface IQuoteAssemblyManager : IBaseManager<QuoteAssembly>
	{
		/// <summary>
		/// Returns one QuoteAssembly rather than a list, even though FindByQuoteId below lists all
		/// of them for the same id.
		/// </summary>
		QuoteAssembly FindFirstByQuoteId (int id);
		
		QuoteAssembly FindByBOMId (int id);
		
		List<QuoteAssembly>FindImmediatlyChildernOperationAndBom(int id);
		
		List<QuoteAssembly> FindByQuoteId(int id);
		
		/// <summary>
		/// Same parameter and return types as FindByQuoteId, so the two can only be told apart by
		/// name.
		/// </summary>
		List<QuoteAssembly> FindByQuoteId2(int id);
		
		/// <summary>
		/// parentQuoteAssemblyId is nullable, so callers may pass null in place of a parent id.
		/// </summary>
		List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId);

		List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(int quoteId, int? parentQuoteAssemblyId);
		
		List<QuoteAssembly> FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId);
	}
}
