namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which date of a sales order line lot a date range search uses.</summary>
    public enum DateTypeEnum { DueDate, PromiseDate, OriginalDueDate, ExpectedReleaseDate, ReleaseDate }
}
