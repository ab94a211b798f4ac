/*
 * Adds to IBaseManager for ReportType a list lookup keyed by report group id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
namespace Lorrania.Services.Maintenance.Service
{
	public interface IReportTypeManager : IBaseManager<ReportType>
	{
		List<ReportType> FindByReportGroupId(int id);
		
	}
}
