/*
 * Extends IBaseManager for Project with a single-result lookup by a string project id and a
 * filtered list search.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IProjectManager : IBaseManager<Project>
    {
        Project FindByProjectID(string projectID);
        /// <summary>
        /// The status condition is a required argument, while the four date bounds are DateTime?
        /// and may be null.
        /// </summary>
        List<Project> FindByFilter(ProjectStatusSearchCondition status, string projectIDOrName,
            DateTime? startCreate, DateTime? endCreated, DateTime? startDue, DateTime? endDue);
    }
}
