/*
 * Holds security-group module permissions for changing RFQ status and for RFQ documents.
 */
using Lorrania.BusinessObjects;
namespace Lorrania.PurchaseOrders.Util
{
    public class PurchaseRFQPermissions
    {
        public SecurityGroupModulePermission PurchaseRFQChangeStatus { get; set; }
        public SecurityGroupModulePermission PurchaseRFQDocument { get; set; }
    }
}
