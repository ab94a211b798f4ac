/*
 * Adds to IBaseManager for RequestForQuoteLine two list lookups, one by request for quote and one
 * by item.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IRequestForQuoteLineManager : IBaseManager<RequestForQuoteLine>
	{
		List<RequestForQuoteLine> FindByRequestForQuoteId (int id);

        /// <summary>
        /// Takes an item id, so it can return lines from several requests.
        /// </summary>
        List<RequestForQuoteLine> FindByItemId(int id);
	}
}
