/*
 * Serves customer payment type records through the inherited base manager operations and adds no
 * methods of its own; the constructor only picks the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class CustomerPaymentTypeManager : BaseManager<CustomerPaymentType>, ICustomerPaymentTypeManager
    {
        public CustomerPaymentTypeManager()
        {
            // Asks the factory instance for the implementation registered under
            // ICustomerPaymentTypeDao and stores it in the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<ICustomerPaymentTypeDao>();
        }
    }
}
