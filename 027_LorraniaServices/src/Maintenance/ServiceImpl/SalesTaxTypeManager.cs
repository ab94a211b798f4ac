using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Business logic methods for the SalesTaxType object.
    /// </summary>
    public class SalesTaxTypeManager : BaseManager<SalesTaxType>, ISalesTaxTypeManager
    {
        public SalesTaxTypeManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<ISalesTaxTypeDao>();
        }
    }
}
