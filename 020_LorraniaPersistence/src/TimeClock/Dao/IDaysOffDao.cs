using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IDaysOffDao : IBaseDao<DaysOff>
    {
        /// <summary>
        /// Find By DivisionId
        /// </summary>
        /// <param name="divisionId">Division Id</param>
        /// <returns>List</returns>
        List<DaysOff> FindByDivisionId(int divisionId);
    }
}
