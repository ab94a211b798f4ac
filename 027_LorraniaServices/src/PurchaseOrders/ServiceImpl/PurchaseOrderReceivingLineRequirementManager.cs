/*
 * Manages purchase order receiving line requirements: the constructor stores the
 * IPurchaseOrderReceivingLineRequirementDao from DaoFactory in Dao, and the single finder casts
 * Dao back to that interface and returns the DAO's list.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

using ServiceImpl = Lorrania.Services.PurchaseOrders.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    #region PurchaseOrderReceivingLineRequirement Manager
    public class PurchaseOrderReceivingLineRequirementManager : BaseManager<PurchaseOrderReceivingLineRequirement>, IPurchaseOrderReceivingLineRequirementManager
    {
        public PurchaseOrderReceivingLineRequirementManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingLineRequirementDao>();
        }
        public List<PurchaseOrderReceivingLineRequirement> FindByPurchaseOrderReceivingLineID(int purchaseOrderLineID)
        {
            // The purchaseOrderLineID argument is forwarded unchanged as the id for
            // FindByPurchaseOrderReceivingLineID.
            IPurchaseOrderReceivingLineRequirementDao dao = (IPurchaseOrderReceivingLineRequirementDao)this.Dao;
            return dao.FindByPurchaseOrderReceivingLineID(purchaseOrderLineID);
        }
    }
    #endregion
}
