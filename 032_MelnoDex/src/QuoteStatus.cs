/*
 * Quote statuses numbered 0 for Draft up to 5 for Closed.
 */
namespace MelnoDex
{
    public enum QuoteStatus
    {
        Draft = 0,
        Approved,
        Submitted,
        Awarded,
        Invoiced,
        Closed
    }
}
