namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Keys of the address types a printed purchase order takes the division's address from: the
    /// remit-to (billing, code "001") and the division's own address (code "003"), as PurchaseOrderMain
    /// picks AddressTypeFK 1 or 3 for its e-mailed report.
    /// </summary>
    public enum AddressTypeEnum
    {
        Remit = 1,
        Division = 3
    }
}
