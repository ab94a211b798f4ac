using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// <para>
    /// QuoteBuyerDao class is a data access object for QuoteBuyer object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
	public class QuoteBuyerDao : BaseDao<QuoteBuyer>, IQuoteBuyerDao
    {
        #region Constructors...
        public QuoteBuyerDao()
            : base()
        {
        }
        #endregion
    }
}
