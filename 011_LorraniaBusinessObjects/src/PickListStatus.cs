namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Stored in PickList.PickListSatus; in the order the pick list screen advances a list (Status++).
    /// </summary>
    public enum PickListStatus { New, Released, Staged, InTransit, Consignment, Complete, Issued }
}
