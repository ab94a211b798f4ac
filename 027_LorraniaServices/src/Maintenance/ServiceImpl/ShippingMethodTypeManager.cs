/*
 * Manager for ShippingMethodType that only picks its DAO from DaoFactory and adds no methods to
 * those inherited from BaseManager.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ShippingMethodTypeManager : BaseManager<ShippingMethodType>, IShippingMethodTypeManager
    {
        public ShippingMethodTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IShippingMethodTypeDao>();
        }
    }
}
