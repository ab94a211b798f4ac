/*
 * Four party kinds to search, numbered from Customer 0 through Contact 3.
 */
namespace CysaVio.Enums
{
    public enum PartySearchEnum
    {
        Customer = 0,
        SalesPerson = 1,
        Buyer = 2,
        Contact = 3
    }
}
