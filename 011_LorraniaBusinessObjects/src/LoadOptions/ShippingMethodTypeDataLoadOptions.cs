/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<ShippingMethodType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ShippingMethodTypeDataLoadOptions : BaseDataLoadOptions<ShippingMethodType>
    {
    }
}
