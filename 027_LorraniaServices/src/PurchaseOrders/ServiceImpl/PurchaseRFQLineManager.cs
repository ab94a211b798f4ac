/*
 * Manages PurchaseRFQLine records through BaseManager with the factory-supplied DAO, and adds a
 * lookup of lines by their purchase RFQ.
 */
using System.Collections.Generic;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseRFQLineManager : BaseManager<PurchaseRFQLine>, IPurchaseRFQLineManager
    {
        public PurchaseRFQLineManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseRFQLineDao>();
        }

        /// <summary>
        /// The RFQ id goes to the DAO, and its list comes back unchanged. The cast throws if Dao is
        /// another type.
        /// </summary>
        public List<PurchaseRFQLine> FindByPurchaseRFQId(int id)
        {
            IPurchaseRFQLineDao dao = (IPurchaseRFQLineDao)this.Dao;
            return   dao.FindByPurchaseRFQId(id);
        }
    }
}
