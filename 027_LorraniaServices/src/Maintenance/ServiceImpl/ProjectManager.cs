/*
 * Serves Project lookups by project id string and by a combined filter. It uses the IProjectDao
 * that the constructor stores in Dao, and both queries run entirely in the DAO.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ProjectManager : BaseManager<Project>, IProjectManager
    {
        public ProjectManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IProjectDao>();
        }

        public Project FindByProjectID(string projectID)
        {
            // With the as-cast, a Dao that is not an IProjectDao becomes null, so the call throws
            // NullReferenceException.
            var dao = this.Dao as IProjectDao;
            return dao.FindByProjectID(projectID);
        }

        /// <summary>
        /// The status enum, text and nullable date bounds are forwarded unchanged, and how a null
        /// bound is treated is up to the DAO.
        /// </summary>
        public List<Project> FindByFilter(BusinessObjects.Enums.ProjectStatusSearchCondition status, string projectIDOrName, DateTime? startCreate, DateTime? endCreated, DateTime? startDue, DateTime? endDue)
        {
            var dao = this.Dao as IProjectDao;
            return dao.FindByFilter(status, projectIDOrName, startCreate, endCreated, startDue, endDue);
        }
    }
}
