/*
 * Shipping cost methods: ManuallySet is 0 and LineItem is implicitly 1.
 */
namespace MelnoDex
{
    public enum ShippingCostMethod
    {
        ManuallySet = 0,
        LineItem
    }
}
