/*
 * Address kinds numbered 1 to 4, so the default value 0 names no member.
 */
namespace MelnoDex
{
    public enum AddressTypeEnum
    {
        Billing = 1,
        Shipping = 2,
        Office = 3,
        Home = 4
    }
}
