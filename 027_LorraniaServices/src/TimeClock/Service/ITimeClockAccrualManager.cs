/*
 * Service contract for TimeClockAccrual records that adds a way to turn
 * TimeClockAccrualDataLoadOptions into LINQ to SQL DataLoadOptions.
 */
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeClockAccrualManager : IBaseManager<TimeClockAccrual>
    {
        DataLoadOptions SetupLoadOptions(TimeClockAccrualDataLoadOptions tcaDLO);

    }
}
