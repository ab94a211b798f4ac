namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Kind of search for the lines a new work order is made from (NewWorkOrderSearchCriteria).</summary>
    public enum WorkOrderSearchType
    {
    }
}
