/*
 * Reads cells for the cell maintenance view through LINQ to SQL. SetupLoadOptions produces the
 * default eager-load rule stored by the constructor, while FindForCellMain builds its own wider
 * rule set, filters and sorts the cells, and attaches each cell's machines in sequence order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CellDao : BaseDao<Cell>, ICellDao
    {
        public CellDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        /// <summary>
        /// Division is loaded when no options are given or when DivisionLoadWithCell is set; a
        /// non-null options object with that flag off yields an empty rule set.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.CellDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOption = new DataLoadOptions();
            if (loadOptions != null && loadOptions.DivisionLoadWithCell) { loadOption.LoadWith<Cell>(cell1 => cell1.Division); }
            else if (loadOptions == null) { loadOption.LoadWith<Cell>(cell1 => cell1.Division); }
            return loadOption;
        }
        public List<Cell> FindForCellMain(int? divisionID, bool? showOption)
        {
            try
            {
                using (var dc = new LorraniaDataContext())
                {
                    dc.ObjectTrackingEnabled = false;
                    
                    // Tracking is off, so nothing loads lazily: divisions, machine links and each
                    // link's machine must all be named here to be present on the returned cells.
                    DataLoadOptions loadOption = new DataLoadOptions();
                    loadOption.LoadWith<Cell>(cell => cell.Division);
                    loadOption.LoadWith<Cell>(cell => cell.CellMachines);
                    loadOption.LoadWith<CellMachine>(cm => cm.Machine);

                    dc.LoadOptions = loadOption;

                    IQueryable<Cell> cells = dc.Cells;

                    // A null argument skips that filter; showOption true keeps active cells and
                    // false keeps inactive ones.
                    if (divisionID != null) { cells = cells.Where(c => c.DivisionFK == divisionID.Value); }
                    if (showOption != null) { cells = cells.Where(c => c.Active == showOption.Value); }

                    var result = cells.OrderBy(c => c.Name).ToList();
                    foreach (var cell in result)
                    {
                        // Copies the already loaded machine links into a collection sorted by
                        // SequenceNumber, so links with sequence 3, 1, 2 are listed as 1, 2, 3.
                        cell.CellMachineList = new ObservableCollection<CellMachine>(cell.CellMachines.OrderBy(cm => cm.SequenceNumber).ToList());
                    }

                    return result;
                }
            }
            catch (Exception) { throw; }
            return null;
        }

    }
}
