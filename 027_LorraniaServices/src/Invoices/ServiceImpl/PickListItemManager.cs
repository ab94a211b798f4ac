/*
 * Serves pick list items through BaseManager and adds two calls that cast the factory-supplied DAO
 * to IPickListItemDao and pass their arguments straight through: an ordered lookup by pick list
 * and a bulk delete.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.DaoImpl;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    /// <summary>
    /// Summary description for PickListItemManager
    /// </summary>
    public class PickListItemManager : BaseManager<PickListItem>, IPickListItemManager
    {
        public PickListItemManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IPickListItemDao>();
        }

        public List<PickListItem> FindByPickList(int pickListID, InvoiceDictionary.PickListOrderBy orderBy)
        {
            IPickListItemDao dao = this.Dao as IPickListItemDao;
            return dao.FindByPickList(pickListID, orderBy);
        }

        public Exception DeleteMultiplePickListItem(List<PickListItem> result)
        {
            // A failure comes back as a returned Exception object that callers must check; this
            // method adds no handling of its own.
            IPickListItemDao dao = this.Dao as IPickListItemDao;
            return dao.DeleteMultiplePickListItem(result);
        }
    }
}
