/*
 * Adds to IBaseManager for Shift a list lookup keyed by division id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.Service
{
	public interface IShiftManager : IBaseManager<Shift>
	{
        List<Shift> FindByDivision(int divisionID);
	}
}
