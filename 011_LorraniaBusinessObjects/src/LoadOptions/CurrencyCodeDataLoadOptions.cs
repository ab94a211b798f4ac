/*
 * Adds no members; it only fixes BaseDataLoadOptions to CurrencyCode.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CurrencyCodeDataLoadOptions : BaseDataLoadOptions<CurrencyCode>
    {
    }
}
