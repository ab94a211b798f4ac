/*
 * Data-access contract for RequestForQuoteLineQuantity. It lists quantities by line id or by
 * request id, and applies a bulk update keyed by request id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRequestForQuoteLineQuantityDao : IBaseDao<RequestForQuoteLineQuantity>
    {
        List<RequestForQuoteLineQuantity> FindByRequestForQuoteLineId(int id);
        /// <summary>
        /// Keyed by the parent request rather than by a single line, unlike the lookup above.
        /// </summary>
        List<RequestForQuoteLineQuantity> FindByRequestForQuoteId(int id);

        /// <summary>
        /// Update Surchage by RequestForQuoteId
        /// </summary>
        /// <param name="id">RequestForQuote Id</param>
        /// <param name="freighPerPound">Surcharge Value</param>
        void UpdateSurchargeByRequestForQuoteId(int id, decimal freighPerPound);
    }
}
