/*
 * Extends IBaseManager for QualityControl with a DataTable search driven by
 * QualityControlSearchCriteria.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using System.Data;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.Service
{
	public interface IQualityControlQueryManager : IBaseManager<QualityControl>
	{
		DataTable FindByCondition(QualityControlSearchCriteria criteria);
	}
}
