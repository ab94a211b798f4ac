/*
 * Adds to IBaseManager for DaysOff a list lookup keyed by division id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.Service
{
	public interface IDaysOffManager : IBaseManager<DaysOff>
	{
		List<DaysOff> FindByDivisionId(int divisionId);
		
		
	}
}
