namespace Lorrania.BusinessObjects
{
    /// <summary>Stored in PickListGroup.PickListGroupStatus.</summary>
    public enum PickListGroupStatus { OPEN, CLOSED }
}
