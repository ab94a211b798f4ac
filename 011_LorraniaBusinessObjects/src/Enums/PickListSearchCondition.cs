namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>What a pick list group search matches; the screen's names are synonyms of the DAO's.</summary>
    public enum PickListSearchCondition
    {
        PLNumber, SONumber, WONumber, CustomerName, Label,
        PICK_LIST_GROUP_NUMBER = PLNumber, SALES_ORDER_NUMBER = SONumber
    }
}
