/*
 * Manages ViewLog records per module and user. It offers three lookups (by module id, by user and
 * module id, or by user and module code) and one delete keyed by user, module code and view id.
 * Each call casts the inherited Dao, set in the constructor from DaoFactory, to IViewLogDao and
 * passes its arguments straight through.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for the ViewLogManager.
    /// </summary>
    public class ViewLogManager : BaseManager<ViewLog>, IViewLogManager
    {
        public ViewLogManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IViewLogDao>();
        }

        #region IViewLogManager Members

        public List<ViewLog> FindByModuleId(int id)
        {
            List<ViewLog> returnList = null;
            var dao = (IViewLogDao)Dao;
            returnList = dao.FindByModuleId(id);

            return returnList;
        }

        public List<ViewLog> FindByUserIdAndModuleId(int userId, int moduleId)
        {
            List<ViewLog> returnList = null;
            var dao = (IViewLogDao)Dao;
            returnList = dao.FindByUserIdAndModuleId(userId, moduleId);

            return returnList;
        }

        /// <summary>
        /// This lookup is keyed by the module code string rather than the numeric id, the same key
        /// the delete method below uses.
        /// </summary>
        public List<ViewLog> FindByUserIdAndModuleCode(int userId, string moduleCode)
        {
            List<ViewLog> returnList = null;
            var dao = (IViewLogDao)Dao;
            returnList = dao.FindByUserIdAndModuleCode(userId, moduleCode);

            return returnList;
        }

        /// <summary>
        /// Unlike the finders, this returns nothing, so the caller gets no count or list back.
        /// </summary>
        public void DeleteByUserIdAndModuleCodeAndViewId(int userId, string moduleCode, string viewId)
        {
            var dao = (IViewLogDao)Dao;
            dao.DeleteByUserIdAndModuleCodeAndViewId(userId, moduleCode, viewId);

        }
        #endregion
    }
}
