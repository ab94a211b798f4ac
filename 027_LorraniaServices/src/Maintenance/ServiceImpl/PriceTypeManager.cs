using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Business methods needed for the PriceType object.
    /// </summary>
    public class PriceTypeManager : BaseManager<PriceType>, IPriceTypeManager
    {
        public PriceTypeManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IPriceTypeDao>();
        }
    }
}
