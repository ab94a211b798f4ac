/*
 * Provides a Project lookup by a string projectID, plus a filtered search.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;

    public interface IProjectDao : IBaseDao<Project>
    {
        Project FindByProjectID(string projectID);

        /// <summary>
        /// status is not nullable, while the four created and due date bounds are nullable, and
        /// projectIDOrName is a plain string filter.
        /// </summary>
        List<Project> FindByFilter(
            ProjectStatusSearchCondition status,
            string projectIDOrName,
            DateTime? startCreate,
            DateTime? endCreated,
            DateTime? startDue,
            DateTime? endDue);
    }
}
