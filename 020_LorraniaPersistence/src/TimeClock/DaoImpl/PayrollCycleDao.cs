using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

using LinqKit;

using Md.Foundation.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Exceptions;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.QueryParameters;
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
		public DataLoadOptions SetupLoadOptions(PayrollCycleDataLoadOptions loadOptions)
		{
			DataLoadOptions dlo = new DataLoadOptions();
			return dlo;
		}
	}
}
