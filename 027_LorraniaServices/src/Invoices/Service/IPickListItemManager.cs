/*
 * Extends IBaseManager for PickListItem with an ordered lookup by pick list and a batch delete.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;


namespace Lorrania.Services.Invoices.Service
{
    public interface IPickListItemManager : IBaseManager<PickListItem>
    {
        /// <summary>
        /// A call that omits orderBy passes PickListOrderBy.LineReferenceNumber.
        /// </summary>
        List<PickListItem> FindByPickList(int pickListID, PickListOrderBy orderBy = PickListOrderBy.LineReferenceNumber);
        /// <summary>
        /// The result is an Exception object rather than void, so callers must inspect what comes
        /// back.
        /// </summary>
        Exception DeleteMultiplePickListItem(List<PickListItem> result);
    }
}
