/*
 * Recent activity kinds numbered 0 to 3, each with a display text attached by StringValue, such as
 * "Quote Viewed".
 */
using MelnoDex.Configuration;

namespace MelnoDex
{
    public enum RecentActivityType
    {
        [StringValue("Contact Viewed")]
        ContactView = 0,
        [StringValue("Party Viewed")]
        PartyView = 1,
        [StringValue("Task Viewed")]
        TaskView = 2,
        [StringValue("Quote Viewed")]
        QuoteView = 3
    }
}
