/*
 * Extends IBaseManager for MRP with one search that returns a System.Data.DataTable from
 * MRPMainSearchCriteria.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.Service
{
	public interface IMRPQueryManager : IBaseManager<MRP>
	{
        System.Data.DataTable FindBySalesOrderLine(MRPMainSearchCriteria criteria);
	}
}
