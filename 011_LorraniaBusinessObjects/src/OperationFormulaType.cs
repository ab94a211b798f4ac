/*
 * Maps the base-class Id onto OperationFormulaTypePK, which is not database-generated.
 */
namespace Lorrania.BusinessObjects
{
    public partial class OperationFormulaType
    {
        public override int Id
        {
            get { return OperationFormulaTypePK; }
            set { OperationFormulaTypePK = value; }
        }
    }
}
