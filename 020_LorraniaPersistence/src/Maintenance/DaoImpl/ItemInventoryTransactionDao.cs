/*
 * Reads inventory transaction rows through LINQ to SQL, opening one short-lived
 * LorraniaDataContext per query and returning the entities after that context is gone. The
 * constructor builds a DataLoadOptions set through SetupLoadOptions and stores it in the inherited
 * LoadOptions property. The date-range lookup and the primary-key lookup copy that set onto their
 * context, so the related item, location, invoice, user and transaction type come back in the same
 * query. The lookups by item, invoice and work order leave the context's load options unset. Each
 * query turns object tracking off and is materialized before its context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Linq.Expressions;
using System.Data.Linq;
using LinqKit;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemInventoryTransactionDao : BaseDao<ItemInventoryTransaction>, IItemInventoryTransactionDao
    {
        public ItemInventoryTransactionDao() 
        {
            // Passing null takes the default branch, so every new instance eager-loads all five
            // associations until LoadOptions is replaced.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Null gives all five associations, while a non-null object adds only the associations
        /// whose flag is true. An object with every flag false therefore yields options that
        /// eager-load nothing. The result is only returned, and the caller decides whether to
        /// assign it to LoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemInventoryTransactionDataLoadOptions loadOptions)
        {

            DataLoadOptions option = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.ItemLoadWithItemInventoryTransaction)
                {
                    option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Item);
                }
                if (loadOptions.LocationLoadWithItemInventoryTransaction)
                {
                    option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Location);
                }
                if (loadOptions.InvoiceLoadWithItemInventoryTransaction)
                {
                    option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Invoice);
                }
                if (loadOptions.UserLoadWithItemInventoryTransaction)
                {
                    option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.User);
                }
                if (loadOptions.ItemInventoryTransactionTypeLoadItemWithInventoryTransaction)
                {
                    option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.ItemInventoryTransactionType);
                }
            }
            else //Default if load options were not specified
            {
                option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Item);
                option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Location);
                option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.Invoice);
                option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.User);
                option.LoadWith<ItemInventoryTransaction>(itemInventoryTransaction => itemInventoryTransaction.ItemInventoryTransactionType);
            }

            return option;
        }

        #region IItemInventoryTransactionDao Members

        public List<ItemInventoryTransaction> FindByDatesAndItemId(int id, DateTime start, DateTime end)
        {

            List<ItemInventoryTransaction> result = null;
            using (LorraniaDataContext ctx = new LorraniaDataContext())
            {
                // Tracking and load options are set right after the context is created because
                // LINQ to SQL rejects changes to them once a query has run on that context.
                ctx.ObjectTrackingEnabled = false;
                ctx.LoadOptions = LoadOptions;

                // Both bounds are exclusive, so a transaction dated exactly at start or exactly at
                // end is left out. ToList runs the query while the context is still open.
                result = (from itemInventoryTransaction in ctx.ItemInventoryTransactions
                          where itemInventoryTransaction.ItemFK == id && itemInventoryTransaction.TransactionDate > start
                          && itemInventoryTransaction.TransactionDate < end
                          select itemInventoryTransaction).ToList();
            }
            return result;
        }

        public List<ItemInventoryTransaction> FindByItemId(int id)
        {

            List<ItemInventoryTransaction> result = null;
            using (LorraniaDataContext ctx = new LorraniaDataContext())
            {
                ctx.ObjectTrackingEnabled = false;

                // No load options are set on this context, so related entities are not fetched
                // along with these rows.
                result = (from itemInventoryTransaction in ctx.ItemInventoryTransactions
                          where itemInventoryTransaction.ItemFK == id
                          select itemInventoryTransaction).ToList();
            }
            return result;
        }

        /// <summary>
        /// Has the same shape as FindByItemId but filters on InvoiceFK. An id with no transactions
        /// gives an empty list, not null.
        /// </summary>
        public List<ItemInventoryTransaction> FindByInvoiceId(int id)
        {
            List<ItemInventoryTransaction> result = null;
            using (LorraniaDataContext ctx = new LorraniaDataContext())
            {
                ctx.ObjectTrackingEnabled = false;

                result = (from itemInventoryTransaction in ctx.ItemInventoryTransactions
                          where itemInventoryTransaction.InvoiceFK == id
                          select itemInventoryTransaction).ToList();
            }
            return result;
        }

        public List<ItemInventoryTransaction> FindByWorkOrderId(int id)
        {

            List<ItemInventoryTransaction> result = null;
            using (LorraniaDataContext ctx = new LorraniaDataContext())
            {
                ctx.ObjectTrackingEnabled = false;

                result = (from itemInventoryTransaction in ctx.ItemInventoryTransactions
                          where itemInventoryTransaction.WorkOrderFK == id
                          select itemInventoryTransaction).ToList();
            }
            return result;
        }

        public ItemInventoryTransaction FindByItemInventoryTransaction(int itemInventoryTransactionPK)
        {

            ItemInventoryTransaction result = null;

            using (LorraniaDataContext ctx = new LorraniaDataContext())
            {
                ctx.ObjectTrackingEnabled = false;
                ctx.LoadOptions = LoadOptions;

                // FirstOrDefault returns null when no row has this key, and otherwise returns the
                // first matching row with the default associations loaded.
                result = (from itemInventoryTransaction in ctx.ItemInventoryTransactions
                          where itemInventoryTransaction.ItemInventoryTransactionPK == itemInventoryTransactionPK
                          select itemInventoryTransaction).FirstOrDefault<ItemInventoryTransaction>();
            }
            return result;

        }

        #endregion
    }
}
