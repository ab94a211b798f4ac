namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Result of validating a work order issuing; the issuing windows' InvalidQuantity and
    /// InvalidQuantityValidation are the validation's QuantityToIssueInvalid.
    /// </summary>
    public enum WorkOrderIssuingError
    {
        None, QuantityToIssueInvalid,
        InvalidQuantity = QuantityToIssueInvalid, InvalidQuantityValidation = QuantityToIssueInvalid
    }
}
