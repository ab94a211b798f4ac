/*
 * Carries a single settable SecurityGroupModulePermission, exposed as ApprovePORequest.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.PurchaseOrders.Util
{
    public class PurchaseOrderRequestPermissions
    {
        public SecurityGroupModulePermission ApprovePORequest { get; set; }
    }
}
