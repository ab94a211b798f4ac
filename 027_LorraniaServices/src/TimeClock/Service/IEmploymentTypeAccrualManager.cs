/*
 * Adds to IBaseManager for EmploymentTypeAccrual a list lookup keyed by employment type id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.Service
{
	public interface IEmploymentTypeAccrualManager : IBaseManager<EmploymentTypeAccrual>
	{
		List<EmploymentTypeAccrual> FindByEmploymentType(int employmentTypeID);
		
	}
}
