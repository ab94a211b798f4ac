using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence.WorkOrders.Dao;


namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for ItemMPSType .
    /// </summary>
    public class ItemMPSTypeManager : BaseManager<ItemMPSType>, IItemMPSTypeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ItemMPSTypeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemMPSTypeDao>();
        }
    }
}
