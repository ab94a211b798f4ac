/*
 * Loads the totals of one time card through LINQ to SQL on a non-tracking context per call. Eager
 * loading is fixed at construction: the default options bring each total's TimeCard and
 * TimeClockEntryType with it, and FindTimeCardTotalsByTimeCard applies them to the context before
 * its query runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class TimeCardTotalDao : BaseDao<TimeCardTotal>, ITimeCardTotalDao
	{
		
		public TimeCardTotalDao()
		{
			LoadOptions = SetupLoadOptions(null);
		}

		/// <summary>
		/// With options given, each association is loaded only when its own flag is true; null
		/// loads both.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(TimeCardTotalDataLoadOptions loadOptions)
		{
			DataLoadOptions dataLoadOptions = new DataLoadOptions();
			if (loadOptions != null)
			{
				if (loadOptions.TimeCardTotalLoadWithTimeCard == true)
				{
					dataLoadOptions.LoadWith<TimeCardTotal>(TimeCardTotal1 => TimeCardTotal1.TimeCard);
				}
				if (loadOptions.TimeCardTotalLoadWithTimeClockEntryType == true)
				{
					dataLoadOptions.LoadWith<TimeCardTotal>(TimeCardTotal1 => TimeCardTotal1.TimeClockEntryType);
				}
				
			}
			else
			{
				dataLoadOptions.LoadWith<TimeCardTotal>(TimeCardTotal1 => TimeCardTotal1.TimeClockEntryType);
				dataLoadOptions.LoadWith<TimeCardTotal>(TimeCardTotal1 => TimeCardTotal1.TimeCard);
			}
			return dataLoadOptions;
		}

		public List<TimeCardTotal> FindTimeCardTotalsByTimeCard(int timeCardID)
		{
			List<TimeCardTotal> timeCardTotals = null;

			using (LorraniaDataContext db = new LorraniaDataContext())
			{
				// Both settings go before the query, since a LINQ to SQL context rejects changes
				// to them once it has run a query. An unknown card id yields an empty list.
				db.ObjectTrackingEnabled = false;
				db.LoadOptions = LoadOptions;
				timeCardTotals =
					(from timeCardTotals1 in db.TimeCardTotals
					 where timeCardTotals1.TimeCardFK == timeCardID
					 select timeCardTotals1)
					.ToList();
			}
			return timeCardTotals;
		}

		#region TimeCardTotals

		#endregion
	}
}
