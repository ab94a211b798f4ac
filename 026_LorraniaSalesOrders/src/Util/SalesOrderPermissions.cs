/*
 * Carries eight SecurityGroupModulePermission values for the sales-order module, one for each
 * guarded action, such as unlocking an order or changing price, quantity or due date. It is a
 * plain settable holder with no checks or defaults of its own.
 */
using Lorrania.BusinessObjects;
namespace Lorrania.SalesOrders.Util
{
    public class SalesOrderPermissions
    {
        public SecurityGroupModulePermission SalesOrderUnlockSalesOrder { get; set; }
        public SecurityGroupModulePermission SalesOrderChangePrice { get; set; }
        public SecurityGroupModulePermission SalesOrderShowPrices { get; set; }
        public SecurityGroupModulePermission SalesOrderChangeSalesPerson { get; set; }
        public SecurityGroupModulePermission SalesOrderChangePartNumberAndRevision { get; set; }
        public SecurityGroupModulePermission SalesOrderChangeExpeditor { get; set; }
        public SecurityGroupModulePermission SalesOrderChangeQuantity { get; set; }
        public SecurityGroupModulePermission SalesOrderChangeDueDate { get; set; }
    }
}
