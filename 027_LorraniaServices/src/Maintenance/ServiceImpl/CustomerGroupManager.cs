/*
 * Manager for CustomerGroup that uses a DAO from the DaoFactory singleton. It exposes the DAO's
 * conversion of CustomerGroupDataLoadOptions into the LINQ to SQL DataLoadOptions used for eager
 * loading.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CustomerGroupManager : BaseManager<CustomerGroup>, ICustomerGroupManager
    {
        public CustomerGroupManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICustomerGroupDao>();
        }

        public DataLoadOptions SetupLoadOptions(CustomerGroupDataLoadOptions loadOptions)
        {
            // The cast to ICustomerGroupDao throws InvalidCastException if the constructor's DAO
            // does not implement that interface.
            ICustomerGroupDao dao = (ICustomerGroupDao) Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
