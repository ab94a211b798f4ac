/*
 * Adds no members; it only fixes BaseDataLoadOptions to Discount.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DiscountDataLoadOptions : BaseDataLoadOptions<Discount>
    {
    }
}
