/*
 * Data access for CustomerDepositStatus records built on the generic BaseDao; the constructor sets
 * the inherited LoadOptions by calling SetupLoadOptions with a null argument.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class CustomerDepositStatusDao : BaseDao<CustomerDepositStatus>, ICustomerDepositStatusDao
    {

        public CustomerDepositStatusDao()
        {
            #region LoadWith all Data

            LoadOptions = SetupLoadOptions(null);

            #endregion LoadWith all Data
        }

    }
}
