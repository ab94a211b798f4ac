/*
 * Serves item serial numbers through a DAO from the DaoFactory singleton. Each lookup by item id,
 * work order number or invoice number casts the inherited Dao to IItemSerialNumberDao and returns
 * that DAO's result unchanged. Which rows count as "last" and how the filters match are decided
 * entirely by the DAO.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemSerialNumberManager : BaseManager<ItemSerialNumber>, IItemSerialNumberManager
    {
        public ItemSerialNumberManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemSerialNumberDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public List<ItemSerialNumber> FindByItemId(int itemId)
        {
            IItemSerialNumberDao dao = (IItemSerialNumberDao)Dao;
            return dao.FindByItemId(itemId);
        }

        /// <summary>
        /// Returns a single record rather than a list, so callers must handle whatever the DAO
        /// yields when the item has no serial numbers.
        /// </summary>
        public ItemSerialNumber FindLastByItemId(int itemId)
        {
            IItemSerialNumberDao dao = (IItemSerialNumberDao)Dao;
            return dao.FindLastByItemId(itemId);
        }

        public List<ItemSerialNumber> FindLastByWorkOrderNumber(String workOrderNumber)
        {
            IItemSerialNumberDao dao = (IItemSerialNumberDao)Dao;
            return dao.FindLastByWorkOrderNumber(workOrderNumber);
        }

        /// <summary>
        /// The invoice number and the item id are passed on together, so the DAO filters on both at
        /// once.
        /// </summary>
        public List<ItemSerialNumber> FindLastByInvoiceNumber(String invoiceNumber, int itemId)
        {
            IItemSerialNumberDao dao = (IItemSerialNumberDao)Dao;
            return dao.FindLastByInvoiceNumber(invoiceNumber, itemId);
        }

        public List<ItemSerialNumber> FindForInvoiceLineNumber(int itemId)
        {
            IItemSerialNumberDao dao = (IItemSerialNumberDao)Dao;
            return dao.FindForInvoiceLineNumber(itemId);
        }
    }
}
