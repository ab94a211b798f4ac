/*
 * Flags choosing whether the run formula, the setup formula and the work center load with an
 * operation; the constructor sets none, so all start false.
 */
using System;
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class OperationDataLoadOptions : BaseDataLoadOptions<Operation>
    {
        #region Boolean Properties
        public bool RunOperationFormulaLoadWithOperation { get; set; }
        public bool SetupOperationFormulaLoadWithOperation { get; set; }
        public bool WorkCenterLoadWithOperation { get; set; }
        #endregion

        public OperationDataLoadOptions()
        {
        }

    }
}
