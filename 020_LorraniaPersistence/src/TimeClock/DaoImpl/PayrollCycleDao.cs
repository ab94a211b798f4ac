/*
 * Data access for payroll cycles. The constructor installs load options from SetupLoadOptions, so
 * queries load no related data eagerly.
 */
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

using LinqKit;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio.Utilities;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
	public class PayrollCycleDao : BaseDao<PayrollCycle>, IPayrollCycleDao
	{
		public PayrollCycleDao()
		{
			LoadOptions = SetupLoadOptions(null);
		}
		/// <summary>
		/// The argument is ignored, and a new empty DataLoadOptions is returned each time.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(PayrollCycleDataLoadOptions loadOptions)
		{
			DataLoadOptions dlo = new DataLoadOptions();
			return dlo;
		}
	}
}
