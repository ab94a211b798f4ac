using Lorrania.BusinessObjects;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    /// The DaoImpl class corresponding to the 'CustomerPaymentType' domain class.
    /// </summary>
    public class CustomerPaymentTypeDao : BaseDao<CustomerPaymentType>, ICustomerPaymentTypeDao
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerPaymentTypeDao" /> class.
        /// </summary>
        public CustomerPaymentTypeDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }
    }
}
