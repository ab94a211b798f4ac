/*
 * Extends IBaseManager for PickListGroup with a filtered search and a project lookup, both
 * returning lists.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;


namespace Lorrania.Services.Invoices.Service
{
    public interface IPickListGroupManager : IBaseManager<PickListGroup>
    {
        /// <summary>
        /// Only divisionID is required; the status, search type, date type and date bounds are
        /// nullable, and searchByText is a reference type. Callers can therefore leave any of those
        /// conditions unset.
        /// </summary>
        List<PickListGroup> FindByFilter(int divisionID, PickListGroupStatus? status, PickListSearchCondition? searchByType, string searchByText, PickListDateSearchCondition? dateType, DateTime? startDate, DateTime? endDate);
        List<PickListGroup> FindByProject(int projectID);
    }
}
