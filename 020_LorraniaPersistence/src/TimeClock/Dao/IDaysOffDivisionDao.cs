using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IDaysOffDivisionDao : IBaseDao<DaysOffDivision>
    {
        /// <summary>
        /// Find DaysOffDivision By DaysOffId
        /// </summary>
        /// <param name="id">Days Off Id</param>
        /// <returns>List of DaysOffDivision</returns>
        List<DaysOffDivision> FindByDaysOffId(int id);
    }
}
