/*
 * Serves work centers through a DAO from the DaoFactory singleton. It builds LINQ to SQL load
 * options and lists work centers by department, by division or for a whiteboard view. Each method
 * casts the inherited Dao to IWorkCenterDao and returns the DAO's result unchanged.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class WorkCenterManager : BaseManager<WorkCenter>, IWorkCenterManager
    {
        public WorkCenterManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkCenterDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public DataLoadOptions SetupLoadOptions(WorkCenterDataLoadOptions loadOptions)
        {
            IWorkCenterDao dao = (IWorkCenterDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        public List<WorkCenter> FindByDepartment(int departmentID)
        {
            IWorkCenterDao dao = (IWorkCenterDao)Dao;
            return dao.FindByDepartment(departmentID);
        }

        /// <summary>
        /// Both the division id and the whiteboardWorkCenterOnly flag are passed on, so the DAO
        /// applies the flag's narrowing.
        /// </summary>
        public List<WorkCenter> FindForWhiteboard(int divisionID, bool whiteboardWorkCenterOnly)
        {
            IWorkCenterDao dao = (IWorkCenterDao)Dao;
            return dao.FindForWhiteboard(divisionID, whiteboardWorkCenterOnly);
        }

        public List<WorkCenter> FindByDivision(int divisionID)
        {
            IWorkCenterDao dao = (IWorkCenterDao)Dao;
            return dao.FindByDivision(divisionID);
        }
    }
}
