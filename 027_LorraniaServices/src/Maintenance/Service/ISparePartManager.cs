/*
 * Adds to IBaseManager for SparePart a list lookup keyed by machine id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface ISparePartManager : IBaseManager<SparePart>
	{
		List<SparePart> FindByMachineId(int machineId);
	}
}
