/*
 * Declares PickListGroup lookups: a multi-filter search within a division and a query by project
 * id.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;

    public interface IPickListGroupDao : IBaseDao<PickListGroup>
    {
        /// <summary>
        /// divisionID is the only non-nullable filter. The enum, text and date parameters accept
        /// null, and the implementation decides how a null filter is handled.
        /// </summary>
        List<PickListGroup> FindByFilter(
            int divisionID,
            PickListGroupStatus? status,
            PickListSearchCondition? searchByType,
            string searchByText,
            PickListDateSearchCondition? dateType,
            DateTime? startDate,
            DateTime? endDate);

        List<PickListGroup> FindByProject(int projectID);
    }
}
