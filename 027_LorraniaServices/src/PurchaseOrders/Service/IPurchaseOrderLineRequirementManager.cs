/*
 * Extends IBaseManager for PurchaseOrderLineRequirement with list lookups by purchase order line,
 * by work order assembly, and by purchase order.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderLineRequirementManager : IBaseManager<PurchaseOrderLineRequirement>
    {
        /// <summary>
        /// The fully qualified return type is the same List of PurchaseOrderLineRequirement as in
        /// the other members.
        /// </summary>
        System.Collections.Generic.List<Lorrania.BusinessObjects.PurchaseOrderLineRequirement> FindByPurchaseOrderLineId(int purchaseOrderLineID);

        /// <summary>
        /// Links requirements back to a work order assembly id rather than to purchasing records.
        /// </summary>
        List<PurchaseOrderLineRequirement> FindByWorkOrderAssemblyID(int workOrderAssemblyID);

        List<PurchaseOrderLineRequirement> FindByPurchaseOrderId(int id);
    }
}
