namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Which date a purchase order made from work orders is based on; the create-PO dictionary's
    /// BasedOn names are the DAO's date names.
    /// </summary>
    public enum CreatePOEnum
    {
        OnDockDate, DueDate, ReleaseDate, OrderDate, ReceivedDate,
        BasedOnOnDockDate = OnDockDate, BasedOnDueDate = DueDate, BasedOnReleaseDate = ReleaseDate
    }
}
