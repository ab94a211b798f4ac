/*
 * Data-access contract for QuoteAssembly records. Single lookups return the first assembly for a
 * quote or the one for a BOM id. The list lookups filter by quote, by parent assembly, and by
 * operation or bill-of-material kind.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteAssemblyDao : IBaseDao<QuoteAssembly>
    {
        QuoteAssembly FindFirstByQuoteId(int id);
        QuoteAssembly FindByBOMId(int id);
        List<QuoteAssembly> FindImmediatlyChildernOperationAndBom(int id);
        List<QuoteAssembly> FindByQuoteId(int id);
        List<QuoteAssembly> FindByQuoteId2(int id);

        /// <summary>
        /// parentQuoteAssemblyId is an int?, so callers may pass null here and in the two methods
        /// below.
        /// </summary>
        List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId);
        List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(int quoteId, int? parentQuoteAssemblyId);
        List<QuoteAssembly> FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId);
    }
}
