namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Kinds of party of the advanced party search, valued as PartyDao.FindByCondition's
    /// conditionType (1 customer, 2 buyer contact, 3 supplier, 4 salesperson, 5 customer and supplier).
    /// </summary>
    public enum PartyAdvancedSearchTypeEnum { All, Customer, Contact, Supplier, SalesPerson, CustomerVendor }
}
