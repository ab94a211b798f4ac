/*
 * Adds to IBaseManager for ReportDivisionUser a list lookup keyed by report division id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
namespace Lorrania.Services.Maintenance.Service
{
	public interface IReportDivisionUserManager : IBaseManager<ReportDivisionUser>
	{
		List<ReportDivisionUser> FindByReportDivisionId (int reportDivisionId);
		
	}
}
