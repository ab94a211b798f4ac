/*
 * Extends IBaseManager for PurchaseOrder with a DataTable search driven by
 * PurchaseOrderSearchCriteria.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;

namespace Lorrania.Services.Query.Service
{
	public interface IPurchaseOrderQueryManager : IBaseManager<PurchaseOrder>
	{
        DataTable FindByCondition(PurchaseOrderSearchCriteria criteria);
	}
}
