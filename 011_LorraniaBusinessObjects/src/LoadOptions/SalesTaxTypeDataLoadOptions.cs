/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<SalesTaxType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesTaxTypeDataLoadOptions : BaseDataLoadOptions<SalesTaxType>
    {
    }
}
