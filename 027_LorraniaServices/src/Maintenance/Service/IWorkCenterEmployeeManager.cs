/*
 * Adds to IBaseManager for WorkCenterEmployee a list lookup keyed by work center id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IWorkCenterEmployeeManager : IBaseManager<WorkCenterEmployee>
	{
		List<WorkCenterEmployee> FindByWorkCenterId (int id);
		
	}
}
