/*
 * Exposes the primary key as the base-class Id and gives the LookupTable association the name
 * DefaultLookupTable.
 */
namespace Lorrania.BusinessObjects
{
    public partial class OperationFormulaVariable
    {
        public override int Id
        {
            get { return OperationFormulaVariablePK; }
            set { OperationFormulaVariablePK = value; }
        }

        /// <summary>
        /// Setting it also updates DefaultLookupTableFK through LookupTable.
        /// </summary>
        public LookupTable DefaultLookupTable
        {
            get { return LookupTable; }
            set { LookupTable = value; }
        }
    }
}
