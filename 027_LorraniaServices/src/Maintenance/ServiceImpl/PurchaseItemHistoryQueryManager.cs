/*
 * Reads purchase history entries for an item within a date range. The constructor stores a
 * concrete PurchaseItemHistoryQueryDao in _dao and the inherited _baseDao, and the single lookup
 * casts the inherited Dao to the interface and returns its list unchanged.
 */
using System;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PurchaseItemHistoryQueryManager : BaseManager<PurchaseItemHistoryQuery>, IPurchaseItemHistoryQueryManager
    {
        PurchaseItemHistoryQueryDao _dao;

        public PurchaseItemHistoryQueryManager()
        {
            // This cast to the concrete class throws InvalidCastException if the factory returns
            // any other implementation of the interface.
            _dao = (PurchaseItemHistoryQueryDao)DaoFactory.GetInstance().GetDao<IPurchaseItemHistoryQueryDao>();
            _baseDao = _dao;
        }

        public List<PurchaseItemHistoryQuery> FindByItemIdAndDates(int id, DateTime start, DateTime end)
        {
            var dao = (IPurchaseItemHistoryQueryDao)Dao;
            // start and end are forwarded as given, with no check that start precedes end.
            return dao.FindByItemIdAndDates(id, start, end);
        }
    }
}
