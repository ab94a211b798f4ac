/*
 * Manager for TimeCardTotal records with a DAO from DaoFactory. It converts load options into LINQ
 * to SQL DataLoadOptions and lists the totals for one time card, with both tasks done by the DAO.
 */
using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.ServiceImpl {
    public class TimeCardTotalManager : BaseManager<TimeCardTotal>, ITimeCardTotalManager {
        public TimeCardTotalManager() {
            Dao = DaoFactory.GetInstance().GetDao<ITimeCardTotalDao>();
        }

        public DataLoadOptions SetupLoadOptions(TimeCardTotalDataLoadOptions loadOptions)
        {
            // The returned DataLoadOptions only affects a DataContext that has not yet run a
            // query, as LINQ to SQL requires.
            ITimeCardTotalDao dao = (ITimeCardTotalDao) Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        public List<TimeCardTotal> FindTimeCardTotalsByTimeCard(int timeCardID)
        {
            // The time card id is forwarded unchecked, and the DAO alone decides which totals
            // match.
            ITimeCardTotalDao dao = (ITimeCardTotalDao) Dao;
            return dao.FindTimeCardTotalsByTimeCard(timeCardID);
        }
    }
}
