/*
 * Bundles one SecurityGroupModulePermission per work-order action into a single mutable object
 * with no logic of its own; unassigned properties hold their type's default.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.WorkOrders.Util
{
    /// <summary>
    /// Public setters and no constructor let any caller fill or overwrite permissions in any order.
    /// </summary>
    public class WorkOrderPermissions
    {
        public SecurityGroupModulePermission CancelWorkOrder { get; set; }
        public SecurityGroupModulePermission CanCloseWorkOrder { get; set; }
        public SecurityGroupModulePermission ChangeWorkOrderStatus { get; set; }
        public SecurityGroupModulePermission ChangeWorkOrderDueDate { get; set; }
        public SecurityGroupModulePermission ChangeWorkOrderFAB { get; set; }
        public SecurityGroupModulePermission CompleteWorkOrderShipments { get; set; }
        public SecurityGroupModulePermission CreateWorkOrder { get; set; }
        public SecurityGroupModulePermission Document { get; set; }
        public SecurityGroupModulePermission EditTrackingDetail { get; set; }
        public SecurityGroupModulePermission ReleaseWorkOrder { get; set; }
        /// <summary>
        /// The last of eleven properties; each is set independently.
        /// </summary>
        public SecurityGroupModulePermission ViewEmployeeWage { get; set; }
    }
}
