/*
 * Loads and updates cell-to-machine assignment records through LINQ to SQL. The constructor stores
 * the load options that SetupLoadOptions builds when given null, so each assignment's Cell and
 * Machine and each Machine's WorkCenter load eagerly. FindByCellId applies those options to a
 * fresh read-only context. SaveMultipleCellMachines copies only the SequenceNumber of each given
 * assignment to its stored row, with one context and one commit per item.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CellMachineDao : BaseDao<CellMachine>, ICellMachineDao
    {
        public CellMachineDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads all three relations. Otherwise each flag adds one relation, so
        /// with every flag false the result loads nothing eagerly.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CellMachineDataLoadOptions loadOptions)
        {
            var lo = new DataLoadOptions();
            if (loadOptions != null)
            {
                //Set Load With options for all from one-to-one relationships for which you need full Child objects, not just the Foreign Key Ids.
                if (loadOptions.CellLoadWithCellMachine)
                {
                    lo.LoadWith<CellMachine>(cellMachine => cellMachine.Cell);
                }
                if (loadOptions.MachineLoadWithCellMachine)
                {
                    lo.LoadWith<CellMachine>(cellMachine => cellMachine.Machine);
                }
                if (loadOptions.WorkCenterLoadWithMachine)
                {
                    lo.LoadWith<Machine>(machine => machine.WorkCenter);
                }
            }
            else
            {
                //if no load options passed in, load everything
                lo.LoadWith<CellMachine>(cellMachine => cellMachine.Cell);
                lo.LoadWith<CellMachine>(cellMachine => cellMachine.Machine);
                lo.LoadWith<Machine>(machine => machine.WorkCenter);
            }

            return lo;
        }

        public List<CellMachine> FindByCellId(int cellId)
        {
            List<CellMachine> cellMachines;

            var context = new LorraniaDataContext();
            try
            {
                // LINQ to SQL requires LoadOptions to be set before the context runs its first
                // query. Tracking is off because these rows are only read.
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                // ToList runs the query here, while the context is still open. When no assignment
                // matches the cell, the result is an empty list.
                cellMachines = context.CellMachines.Where(cellMachine => cellMachine.CellFK == cellId).Select(cellMachine => cellMachine).ToList();
            }
            finally
            {
                context.Dispose();
            }

            return cellMachines;
        }

        /// <summary>
        /// Returns null once every item is saved, which is also the result for an empty list.
        /// Otherwise it returns the first exception, and the items before it stay committed. When
        /// no stored row has the given Id, First throws, and that exception is returned too.
        /// </summary>
        public Exception SaveMultipleCellMachines(List<CellMachine> cellMachines)
        {
            for (int i = 0; i < cellMachines.Count; i++)
            {
                try
                {
                    using (var context = new LorraniaDataContext())
                    {
                        CellMachine cm = context.CellMachines.First(c => c.CellMachinePK == cellMachines[i].Id);
                        cm.SequenceNumber = cellMachines[i].SequenceNumber;
                        context.SubmitChanges();
                    }
                }
                catch (Exception e)
                {
                    return e;
                }
            }
            return null;
        }
    }
}
