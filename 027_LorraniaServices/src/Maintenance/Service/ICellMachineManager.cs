/*
 * Extends IBaseManager for CellMachine with a list lookup by cell id and a batch save.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICellMachineManager : IBaseManager<CellMachine>
    {
        List<CellMachine> FindByCellId(Int32 cellId);
        /// <summary>
        /// The result is an Exception object, so callers need to check it.
        /// </summary>
        Exception SaveMultipleCellMachines(List<CellMachine> cellMachines);
    }
}
