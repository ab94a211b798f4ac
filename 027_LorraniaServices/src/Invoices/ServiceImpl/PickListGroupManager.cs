/*
 * Looks up pick list groups for the invoicing service layer through the DAO that the constructor
 * takes from the factory. Both finders forward their arguments to IPickListGroupDao with no checks
 * of their own.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class PickListGroupManager : BaseManager<PickListGroup>, IPickListGroupManager
    {
        public PickListGroupManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPickListGroupDao>();
        }

        /// <summary>
        /// Every filter except divisionID is nullable and reaches the DAO unchanged, including a
        /// null or empty searchByText, so how an omitted value affects the query is decided there.
        /// </summary>
        public List<PickListGroup> FindByFilter(int divisionID,
            PickListGroupStatus? status, PickListSearchCondition? searchByType, string searchByText,
            PickListDateSearchCondition? dateType, DateTime? startDate,
            DateTime? endDate)
        {
            return (Dao as IPickListGroupDao).FindByFilter(divisionID, status, searchByType,
                searchByText,
                dateType, startDate, endDate);
        }

        public List<PickListGroup> FindByProject(int projectID)
        {
            return (Dao as IPickListGroupDao).FindByProject(projectID);
        }
    }
}
