/*
 * Three address link kinds, numbered 0, 1 and 2 in order.
 */
namespace MelnoDex
{
    public enum AddressLinkType
    {
        OrganizationAddress = 0,
        PartyAddress,
        ContactAddress
    }
}
