/*
 * A single category, CRM, which is 0 and so also the default.
 */
namespace MelnoDex
{
    public enum RecentActivityCategory
    {
        CRM = 0
    }
}
