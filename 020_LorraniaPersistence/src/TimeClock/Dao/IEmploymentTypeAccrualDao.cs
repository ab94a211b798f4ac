using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IEmploymentTypeAccrualDao: IBaseDao<EmploymentTypeAccrual>
    {
        /// <summary>
        /// Find All by Employment Type Id
        /// </summary>
        /// <param name="employmentTypeID">Employment Type ID</param>
        /// <returns>List</returns>
        List<EmploymentTypeAccrual> FindByEmploymentType(int employmentTypeID);
    }
}
