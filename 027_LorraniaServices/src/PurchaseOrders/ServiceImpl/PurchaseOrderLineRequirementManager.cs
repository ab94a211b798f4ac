/*
 * Serves PurchaseOrderLineRequirement lookups by purchase order line, by work order assembly and
 * by purchase order. The constructor stores the factory's IPurchaseOrderLineRequirementDao in Dao,
 * and each finder casts it back and returns the DAO's list unchanged.
 */
using System.Collections.Generic;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderLineRequirementManager : BaseManager<PurchaseOrderLineRequirement>, IPurchaseOrderLineRequirementManager
    {
        public PurchaseOrderLineRequirementManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderLineRequirementDao>();
        }
        /// <summary>
        /// Selects by one purchase order line id and forwards it to the DAO.
        /// </summary>
        public List<PurchaseOrderLineRequirement> FindByPurchaseOrderLineId(int purchaseOrderLineID)
        {
            IPurchaseOrderLineRequirementDao dao = (IPurchaseOrderLineRequirementDao)this.Dao;
            return dao.FindByPurchaseOrderLineId(purchaseOrderLineID);
        }

        /// <summary>
        /// Looks up requirements by work order assembly id and leaves the matching to the DAO.
        /// </summary>
        public List<PurchaseOrderLineRequirement> FindByWorkOrderAssemblyID(int workOrderAssemblyID)
        {
            IPurchaseOrderLineRequirementDao dao = (IPurchaseOrderLineRequirementDao)this.Dao;
            return dao.FindByWorkOrderAssemblyID(workOrderAssemblyID);
        }

        /// <summary>
        /// This lookup covers a whole purchase order, not a single line. The DAO gathers the rows.
        /// </summary>
        public List<PurchaseOrderLineRequirement> FindByPurchaseOrderId(int id)
        {
            IPurchaseOrderLineRequirementDao dao = (IPurchaseOrderLineRequirementDao)this.Dao;
            return dao.FindByPurchaseOrderId(id);
        }
    }
}
