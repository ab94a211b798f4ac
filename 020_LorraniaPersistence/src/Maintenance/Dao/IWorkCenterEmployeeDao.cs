using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
	public interface IWorkCenterEmployeeDao : IBaseDao<WorkCenterEmployee>
	{
        /// <summary>
        /// Find all employees for a work center.
        /// </summary>
        /// <param name="id">Work Center Id</param>
        /// <returns>List of WorkCenterEmployee</returns>
        List<WorkCenterEmployee> FindByWorkCenterId(int id);
	}
}
