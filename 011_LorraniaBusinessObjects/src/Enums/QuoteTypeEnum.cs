namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Stored in Quote.QuoteType.</summary>
    public enum QuoteTypeEnum { Quote, Quick }
}
