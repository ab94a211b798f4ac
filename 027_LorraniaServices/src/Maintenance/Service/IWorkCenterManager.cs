/*
 * Extends IBaseManager for WorkCenter with lookups by department, by division, and for a
 * whiteboard.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface IWorkCenterManager : IBaseManager<WorkCenter>
	{
        List<WorkCenter> FindByDepartment(int departmentID);

        /// <summary>
        /// The bool narrows the division's work centers to whiteboard ones when set.
        /// </summary>
        List<WorkCenter> FindForWhiteboard(int divisionID, bool whiteboardWorkCenterOnly);

        List<WorkCenter> FindByDivision(int divisionID);
    }
}
