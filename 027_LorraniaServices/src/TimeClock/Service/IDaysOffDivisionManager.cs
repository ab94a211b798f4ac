/*
 * Adds to IBaseManager for DaysOffDivision a list lookup keyed by days-off id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;


namespace Lorrania.Services.TimeClock.Service
{
	public interface IDaysOffDivisionManager : IBaseManager<DaysOffDivision>
	{
		List<DaysOffDivision> FindByDaysOffId(int id);
		

	}
}
