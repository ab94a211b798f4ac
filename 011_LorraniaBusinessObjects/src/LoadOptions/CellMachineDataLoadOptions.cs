/*
 * Flags choosing which related records come with a cell-machine record; WorkCenterLoadWithMachine
 * reaches one step further, through the machine. All start false.
 */
using System;
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CellMachineDataLoadOptions : BaseDataLoadOptions<CellMachine>
    {
        #region Boolean Properties
        public bool CellLoadWithCellMachine { get; set; }
        public bool MachineLoadWithCellMachine { get; set; }
        public bool WorkCenterLoadWithMachine { get; set; }
        #endregion

        public CellMachineDataLoadOptions()
        {
        }
    }
}
