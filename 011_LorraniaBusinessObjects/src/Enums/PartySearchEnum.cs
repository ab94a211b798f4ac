/*
 * One enum lists the party search options in order from None (0) to Vendor (22); CUSTOMER is an
 * upper-case synonym equal to Customer (1).
 */
namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Options the screens pass to the party searches.</summary>
    public enum PartySearchEnum
    {
        None, Customer, Salesperson, Buyer, Supplier, CustomerBuyer, PartyAddress, PartyContact, First,
        AdvanceSearch, AgentParty, DivisionParty, GlobalParty, OwnedParty, AllData, Invoice,
        CompanyNumber, SearchByItemNumberVendor, OnlyPartyType, CollectData, Active, Company, Vendor,
        CUSTOMER = Customer
    }
}
