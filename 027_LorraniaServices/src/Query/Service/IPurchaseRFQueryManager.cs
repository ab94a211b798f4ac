/*
 * Extends IBaseManager for PurchaseRFQ with a DataTable search driven by
 * PurchaseRFQuerySearchCriteria.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.Service
{
	public interface IPurchaseRFQueryManager : IBaseManager<PurchaseRFQ>
	{
		DataTable FindByCondition(PurchaseRFQuerySearchCriteria criteria);
	}
}
