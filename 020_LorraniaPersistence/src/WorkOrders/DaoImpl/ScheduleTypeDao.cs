/*
 * Gives ScheduleType its data access object on BaseDao<ScheduleType>.
 */
namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.Dao;
	
	public class ScheduleTypeDao : BaseDao<ScheduleType>, IScheduleTypeDao
	{
		/// <summary>
		/// The constructor assigns LoadOptions from SetupLoadOptions(null). That gives an empty
		/// LINQ to SQL DataLoadOptions, so this class configures no eager loading.
		/// </summary>
		public ScheduleTypeDao()
		{
			this.LoadOptions = this.SetupLoadOptions(null);
		}
		/// <summary>
		/// Each call builds and returns a new DataLoadOptions with no LoadWith or AssociateWith
		/// rules added.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.ScheduleTypeDataLoadOptions loadOptions)
		{
			DataLoadOptions dataLoadOptions = new DataLoadOptions();
			return dataLoadOptions;
		}
	}
}
