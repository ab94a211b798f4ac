/*
 * Provides a CellMachine lookup by cell id and a batch save of several records.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface ICellMachineDao : IBaseDao<CellMachine>
    {
        List<CellMachine> FindByCellId(int cellId);
        
        /// <summary>
        /// The outcome comes back as an Exception value instead of void, so callers must check what
        /// is returned.
        /// </summary>
        Exception SaveMultipleCellMachines(List<CellMachine> cellMachines);
    }
}
