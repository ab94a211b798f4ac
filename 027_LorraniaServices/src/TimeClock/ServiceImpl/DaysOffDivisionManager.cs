/*
 * Forwards DaysOffDivision lookups to the IDaysOffDivisionDao that the constructor takes from
 * DaoFactory.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class DaysOffDivisionManager : BaseManager<DaysOffDivision>, IDaysOffDivisionManager
    {
        public DaysOffDivisionManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IDaysOffDivisionDao>();
        }

        /// <summary>
        /// Passes the id through unchanged and returns the DAO's list with no further filtering.
        /// </summary>
        public List<DaysOffDivision> FindByDaysOffId(int id)
        {
            var dao = (IDaysOffDivisionDao)this.Dao;
            return dao.FindByDaysOffId(id);
        }
    }
}
