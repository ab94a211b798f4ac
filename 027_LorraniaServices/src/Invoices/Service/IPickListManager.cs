/*
 * Extends IBaseManager for PickList with two list lookups, one by pick list group id and one by an
 * integer sales order number.
 */
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Invoices.Service
{
    public interface IPickListManager : IBaseManager<PickList>
    {
        List<PickList> FindByPickListGroup(int pickListGroupID);
        List<PickList> FindBySalesOrderNumbertNumber(int soNumber);
    }
}
