using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IWorkCenterDao : IBaseDao<WorkCenter>
    {
        /// <summary>
        /// Find all workCenter objects under a particular department Id.
        /// </summary>
        /// <param name="departmentID">Department Id</param>
        /// <returns>List of WorkCenter</returns>
        List<WorkCenter> FindByDepartment(int departmentID);

        /// <summary>
        /// Find all WorkCenters for 3D Whiteboard.
        /// </summary>
        /// <param name="divisionID">Division Id</param>
        /// <returns>List of WorkCenter</returns>
        List<WorkCenter> FindForWhiteboard(int divisionID, bool whiteboardWorkCenterOnly);

        /// <summary>
        /// Find by division Id.
        /// </summary>
        /// <param name="divisionID">Division Id</param>
        /// <returns>List of WorkCenter</returns>
        List<WorkCenter> FindByDivision(int divisionID);

    }
}
