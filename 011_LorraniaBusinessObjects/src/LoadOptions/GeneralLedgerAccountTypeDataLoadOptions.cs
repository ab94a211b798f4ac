/*
 * Adds no members; it only fixes BaseDataLoadOptions to GeneralLedgerAccountType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class GeneralLedgerAccountTypeDataLoadOptions : BaseDataLoadOptions<GeneralLedgerAccountType>
    {
    }
}
