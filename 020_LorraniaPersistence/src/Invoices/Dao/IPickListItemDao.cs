/*
 * Extends IBaseDao<PickListItem> with an ordered item query and a bulk delete.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;

    public interface IPickListItemDao : IBaseDao<PickListItem>
    {
        List<PickListItem> FindByPickList(int pickListID, PickListOrderBy orderBy);

        /// <summary>
        /// This reports its outcome as a returned Exception rather than void, so callers need to
        /// inspect the returned value.
        /// </summary>
        Exception DeleteMultiplePickListItem(List<PickListItem> result);
    }
}
