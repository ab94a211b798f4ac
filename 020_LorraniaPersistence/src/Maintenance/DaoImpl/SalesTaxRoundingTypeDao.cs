using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// <para>
    /// SalesTaxRoundingTypeDao class is a data access object for SalesTaxRoundingType object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
	public class SalesTaxRoundingTypeDao : BaseDao<SalesTaxRoundingType>, ISalesTaxRoundingTypeDao
    {
        #region Constructors...
        public SalesTaxRoundingTypeDao()
            : base()
        {
        }
        #endregion
    }
}
