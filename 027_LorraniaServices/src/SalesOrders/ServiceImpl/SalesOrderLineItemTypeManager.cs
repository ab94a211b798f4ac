using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence.SalesOrders.Dao;


namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for SalesOrderLineItemType .
    /// </summary>
    public class SalesOrderLineItemTypeManager : BaseManager<SalesOrderLineItemType>, ISalesOrderLineItemTypeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public SalesOrderLineItemTypeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderLineItemTypeDao>();
        }
    }
}
