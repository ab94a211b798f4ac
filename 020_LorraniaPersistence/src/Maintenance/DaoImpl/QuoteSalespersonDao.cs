using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// <para>
    /// QuoteSalespersonDao class is a data access object for QuoteSalesperson object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
	public class QuoteSalespersonDao : BaseDao<QuoteSalesperson>, IQuoteSalespersonDao
    {
        #region Constructors...
        public QuoteSalespersonDao()
            : base()
        {
        }
        #endregion
    }
}
