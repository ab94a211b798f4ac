using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// implements IAddressTypeDao interface
    /// </summary>
    public class AddressTypeDao : BaseDao<AddressType>, IAddressTypeDao
    {

        /// <summary>
        /// constructor
        /// </summary>
        public AddressTypeDao()
        {
        }
    }
}
