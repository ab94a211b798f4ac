/*
 * Finds purchase order lines that a receiving can still take and returns them as
 * PurchaseOrderReceivingQuery rows. The internal static overload composes the filters and order
 * into an unexecuted IQueryable. The public overload runs it in its own read-only data context in
 * two steps: it first pulls only the needed columns from the database, then builds the result rows
 * in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Code;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.DaoImpl
{
    public partial class PurchaseOrderReceivingQueryDao
    {
        /// <summary>
        /// The purchase order lines that a new receiving can receive: one row per line of the
        /// division's (and supplier's) purchase orders that is neither closed nor on a closed order
        /// (closed orders too when ShowClosed), matching the lookup (a part number beginning, or the
        /// purchase order id).
        /// </summary>
        public List<PurchaseOrderReceivingQuery> FindByCriteria(PurchaseOrderReceivingQuerySearchCriteria criteria)
        {
            // ToList must run inside this block, because the context is disposed when the block
            // ends.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // The first Select becomes the SQL column list, and the first ToList runs it. The
                // second Select works on loaded objects, so its null handling and subtraction run
                // in C#. QuantityToReceive is ordered minus received, with nulls as 0: 10 ordered
                // and 4 received gives 6. When nothing has been received, QuantityReceived shows 0
                // while OriginalQuantityReceived keeps the null.
                return FindByCriteria(dataContext, criteria).Select(purchaseOrderLine1 => new
                {
                    purchaseOrderLine1.PurchaseOrderLinePK,
                    purchaseOrderLine1.ItemFK,
                    purchaseOrderLine1.PurchaseOrderFK,
                    purchaseOrderLine1.PurchaseOrder.SupplierFK,
                    purchaseOrderLine1.Quantity,
                    purchaseOrderLine1.QuantityReceived,
                    purchaseOrderLine1.Item.PartNumberExtend,
                    purchaseOrderLine1.Description,
                    purchaseOrderLine1.Revision,
                    purchaseOrderLine1.Price,
                    purchaseOrderLine1.PurchaseOrder.PurchaseOrderNumber,
                    purchaseOrderLine1.RequiredDate
                }).ToList().Select(line1 => new PurchaseOrderReceivingQuery
                {
                    Id = line1.PurchaseOrderLinePK,
                    PurchaseOrderLineId = line1.PurchaseOrderLinePK,
                    ItemId = line1.ItemFK,
                    PurchaseOrderId = line1.PurchaseOrderFK,
                    SupplierId = line1.SupplierFK,
                    QuantityOrdered = line1.Quantity,
                    QuantityReceived = line1.QuantityReceived ?? 0,
                    OriginalQuantityReceived = line1.QuantityReceived,
                    QuantityToReceive = (line1.Quantity ?? 0) - (line1.QuantityReceived ?? 0),
                    PartNumberExtend = line1.PartNumberExtend,
                    Description = line1.Description,
                    Revision = line1.Revision,
                    Price = line1.Price,
                    PurchaseOrderNumber = line1.PurchaseOrderNumber,
                    RequiredDate = line1.RequiredDate
                }).ToList();
            }
        }

        /// <summary>
        /// Every Where below must hold; a null Division or Supplier adds no filter.
        /// </summary>
        internal static IQueryable<PurchaseOrderLine> FindByCriteria(LorraniaDataContext dataContext, PurchaseOrderReceivingQuerySearchCriteria criteria)
        {
            // Closed lines are always dropped, whatever ShowClosed says.
            IQueryable<PurchaseOrderLine> query = dataContext.PurchaseOrderLines
                .Where(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLineStatus.Code != PurchaseOrderLineStatusCode.Closed);
            // ShowClosed only lets in open lines that sit on closed orders.
            if (!criteria.ShowClosed)
                query = query.Where(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.PurchaseOrderStatus.Code != PurchaseOrderStatusCode.Closed);
            if (criteria.Division != null)
                query = query.Where(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.DivisionFK == criteria.Division.Id);
            if (criteria.Supplier != null)
                query = query.Where(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.SupplierFK == criteria.Supplier.Id);

            // A null search value becomes empty, which skips both lookups below.
            string value = criteria.SearchValue == null ? String.Empty : criteria.SearchValue.ToString().Trim();
            int number;
            bool isNumber = int.TryParse(value, out number);
            if (value.Length > 0 && criteria.SearchBy == PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.PartNumber)
                query = query.Where(purchaseOrderLine1 => purchaseOrderLine1.PartNumber.StartsWith(value));
            else if (value.Length > 0 && criteria.SearchBy == PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.PurchaseOrderNumber)
                query = query.Where(purchaseOrderLine1 => isNumber && purchaseOrderLine1.PurchaseOrderFK == number);
            // Rows come grouped by purchase order key, then in line reference order.
            return query.OrderBy(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderFK).ThenBy(purchaseOrderLine1 => purchaseOrderLine1.LineReferenceNumber);
        }
    }
}
