/*
 * Fixed text codes for router states; they are strings, so compare them with string equality.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class RouterStatusCode
    {
        public const string PendingApproval = "001";
        public const string Approved = "002";
        public const string Inactive = "003";
    }
}
