using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrders.Dao;


namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for PurchaseRFQSupplier .
    /// </summary>
    public class PurchaseRFQSupplierManager : BaseManager<PurchaseRFQSupplier>, IPurchaseRFQSupplierManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public PurchaseRFQSupplierManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPurchaseRFQSupplierDao>();
        }
    }
}
