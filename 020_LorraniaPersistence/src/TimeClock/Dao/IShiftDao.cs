using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IShiftDao : IBaseDao<Shift>
    {
        /// <summary>
        /// Find Shifts By DivisionId
        /// </summary>
        /// <param name="divisionID">Division Id</param>
        /// <returns>List of Shifts</returns>
        List<Shift> FindByDivision(int divisionID);
    }
}
