/*
 * Extends IBaseManager for Item with two DataTable report searches and an activity search that
 * returns ActivityLog rows.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;
using System.Data;
using System.ServiceModel;

namespace Lorrania.Services.Query.Service
{
	public interface IItemQueryManager : IBaseManager<Item>
	{
        /// <summary>
        /// Each DataTable search takes its own criteria type.
        /// </summary>
        DataTable FindByCondition(InventoryQuantityControlCriteria criteria);

        DataTable FindByTransactionCondition(InventoryTransactionReportCriteria criteria);

        /// <summary>
        /// Returns ActivityLog objects, not Item rows, despite the Item base type.
        /// </summary>
        List<ActivityLog> FindByActivity(ActivityLogReportSearchCriteria criteria);
	}
}
