/*
 * Serves time clock accrual definitions through the DAO that the constructor gets from the shared
 * factory. It also lets callers build LINQ to SQL DataLoadOptions for those records.
 */
using Lorrania.Services.TimeClock.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class TimeClockAccrualManager : BaseManager<TimeClockAccrual>, ITimeClockAccrualManager
    {
        #region Constructors

        public TimeClockAccrualManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ITimeClockAccrualDao>();
        }

        /// <summary>
        /// Casts the inherited Dao to ITimeClockAccrualDao and returns the DataLoadOptions that the
        /// DAO builds from loadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(TimeClockAccrualDataLoadOptions loadOptions)
        {
            ITimeClockAccrualDao dao = (ITimeClockAccrualDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion
    }
}
