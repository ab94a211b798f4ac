namespace Lorrania.WorkOrders.Util
{
    /// <summary>
    /// The item search keys of ItemMPSMain as IItemManager.FindByMPSCondition reads them: search by
    /// the keys of ItemDictionary.ItemSearchBy, search at those of SearchDictionary.SearchAt, and
    /// PartyName for the customer filter (the customer's key as the search value).
    /// </summary>
    public enum ItemSearchByType
    {
        PartNumber, Description, Customer, SerialNumber
    }

    public enum ItemSearchAtType
    {
        Beginning, End, All, PartyName
    }
}
