/*
 * Holds security-group module permissions for purchase order and purchase order receiving actions,
 * one settable property per action, with no logic of its own.
 */
using Lorrania.BusinessObjects;
namespace Lorrania.PurchaseOrders.Util
{
    public class PurchaseOrderPermissions
    {
        /// <summary>
        /// Purchase order actions: unlock, change price, document and query.
        /// </summary>
        public SecurityGroupModulePermission PurchaseOrderUnlockPurchaseOrder { get; set; }
        public SecurityGroupModulePermission PurchaseOrderChangePrice { get; set; }
        public SecurityGroupModulePermission PurchaseOrderDocument { get; set; }
        public SecurityGroupModulePermission PurchaseOrderQueryPurchaseOrder { get; set; }

        /// <summary>
        /// Receiving actions: unlock, change price, confirm, post, unpost and document.
        /// </summary>
        public SecurityGroupModulePermission PurchaseOrderReceivingUnlockPurchaseOrderReceiving { get; set; }
        public SecurityGroupModulePermission PurchaseOrderReceivingChangePrice { get; set; }
        public SecurityGroupModulePermission PurchaseOrderReceivingConfirm { get; set; }
        public SecurityGroupModulePermission PurchaseOrderReceivingPost { get; set; }
        public SecurityGroupModulePermission PurchaseOrderReceivingUnpost { get; set; }
        public SecurityGroupModulePermission PurchaseOrderReceivingDocument { get; set; }
    }
}
