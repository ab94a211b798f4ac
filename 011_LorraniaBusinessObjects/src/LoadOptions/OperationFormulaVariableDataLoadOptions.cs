/*
 * Load options for OperationFormulaVariable; three switches, false until set, name its lookup
 * table, lookup table type and variable type.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class OperationFormulaVariableDataLoadOptions : BaseDataLoadOptions<OperationFormulaVariable>
    {
        public bool LookupTableLoadWithOperationFormulaVariable {get;set;}
        public bool LookupTableTypeLoadWithOperationFormulaVariable {get;set;}

        public bool OperationFormulaVariableTypeLoadWithOperationFormulaVariable {get;set;}
    }
}
