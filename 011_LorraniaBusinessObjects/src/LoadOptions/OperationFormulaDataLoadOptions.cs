/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<OperationFormula>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class OperationFormulaDataLoadOptions : BaseDataLoadOptions<OperationFormula>
    {
        public bool OperationFormulaTypeLoadWithOperationFormula { get; set; }
    }
}
