/*
 * Data access object for CustomerPaymentStatus entities on BaseDao; its constructor sets
 * LoadOptions from SetupLoadOptions called with no options.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class CustomerPaymentStatusDao : BaseDao<CustomerPaymentStatus>, Lorrania.Persistence.Accounting.Dao.ICustomerPaymentStatusDao
    {
        public CustomerPaymentStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        
    }
}
