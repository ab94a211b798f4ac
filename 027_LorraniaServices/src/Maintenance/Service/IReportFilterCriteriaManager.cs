/*
 * Adds to IBaseManager for ReportFilterCriteria one search that combines a report type code string
 * with division and user ids.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface IReportFilterCriteriaManager : IBaseManager<ReportFilterCriteria>
	{
		List<ReportFilterCriteria> FindByCondition(string reportTypeCode, int divisionId, int userId);
	}
}
