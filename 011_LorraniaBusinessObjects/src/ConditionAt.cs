namespace Lorrania.BusinessObjects.Resources
{
    /// <summary>
    /// Where ItemDao.FindByCondition matches the text; the item searches pass the values of
    /// SearchDictionary.SearchAtEnumBasic (All = anywhere, End = at the end, others at the start);
    /// Vendor, a filter by the vendor's key, has a value of its own.
    /// </summary>
    public enum ConditionAt
    {
        Description = Enums.SearchDictionary.SearchAtEnumBasic.All,
        Item = Enums.SearchDictionary.SearchAtEnumBasic.End,
        Vendor = Enums.SearchDictionary.SearchAtEnumBasic.None + 1
    }

    /// <summary>
    /// Which field ItemDao.FindByCondition matches; the item searches pass the keys of their
    /// search-by lists (0 part number, 1 description, 2 vendor part number, 3 serial number,
    /// 4 item number, 5 internal number).
    /// </summary>
    public enum ConditionBy
    {
        Middle = 1,
        Reverse = 2,
        Contain = 3,
        Vendor = 4,
        Other = 5
    }
}
