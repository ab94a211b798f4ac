/*
 * Builds LINQ to SQL queries and eager-load settings for sales orders. Two compiled queries fetch
 * orders by status, division and recent lot due dates, or by project. SetupLoadOptions turns a set
 * of flags into a DataLoadOptions that says which related records are fetched together with each
 * order. The constructor stores the full set of those options in LoadOptions.
 */
using System;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Resources;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public partial class SalesOrderDao : BaseDao<SalesOrder>, ISalesOrderDao
    {
		/// <summary>
		/// Compiled once and reused, so each call only binds the context, status id, count and
		/// division id. Take(count) limits the rows after all three filters. A count of zero
		/// returns no orders.
		/// </summary>
		public Func<LorraniaDataContext, int, int, int, IQueryable<SalesOrder>> compiledQueryFindByCriteria = CompiledQuery.Compile((LorraniaDataContext context, int salesOrderStatusId, int count, int divisionId) =>
			(from salesOrder in context.SalesOrders
			where salesOrder.SalesOrderStatusFK == salesOrderStatusId
			where salesOrder.DivisionFK == divisionId
			where salesOrder.SalesOrderLines.Any(salesOrderLine => salesOrderLine.SalesOrderLineLots.Any(salesOrderLineLot =>
				salesOrderLineLot.DueDate >= DateTime.Today.AddMonths(-1) && salesOrderLineLot.DueDate <= DateTime.Today))
			select salesOrder).Take(count));
		
		/// <summary>
		/// Compiled like the criteria query but not limited by a count. It returns every order
		/// whose ProjectFK equals projectId.
		/// </summary>
		private readonly Func<LorraniaDataContext, int, IQueryable<SalesOrder>> compiledQueryFindByProject = CompiledQuery.Compile((LorraniaDataContext context, int projectId) =>
            from salesOrder in context.SalesOrders
            where salesOrder.ProjectFK == projectId
            select salesOrder);

        #region Constructors

        public SalesOrderDao()
        {
            // Passing null selects the branch that eager-loads every association. By default, each
            // order therefore comes back with its related records already loaded.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        /// <summary>
        /// Returns a new DataLoadOptions on every call. A null argument loads every association,
        /// and a non-null argument loads only the flagged ones.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SalesOrderDataLoadOption loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Division);
                }
                if (loadOptions.CustomerLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Party1);
                }
                if (loadOptions.BillingAddressLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Address);
                }
                if (loadOptions.ShippingAddressLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Address1);
                }
                // This option applies to Address entities, not to SalesOrder. It loads a State
                // with any address that is fetched, such as a billing or shipping address loaded
                // through the flags above.
                if (loadOptions.StateLoadWithAddress)
                {
                    options.LoadWith<Address>(address => address.State);
                }
                if (loadOptions.BuyerLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Party);
                }
                if (loadOptions.ShipViaLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.ShipVia);
                }
                if (loadOptions.TermLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Term);
                }
                if (loadOptions.CurrencyCodeLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.CurrencyCode);
                }
                if (loadOptions.SalesOrderStatusLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.SalesOrderStatus);
                }
                if (loadOptions.DiscountLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Discount);
                }
                // This option applies to Party entities, so it adds the Discount to any party that
                // is loaded, such as a customer or buyer.
                if (loadOptions.DiscountLoadWithParty)
                {
                    options.LoadWith<Party>(party => party.Discount);
                }

                if (loadOptions.ProjectLoadWithSalesOrder)
                {
                    options.LoadWith<SalesOrder>(salesOrder => salesOrder.Project);
                }

            }
            else
            {
                // These thirteen calls cover the same associations as the thirteen flags in the
                // branch above, so null acts as if every flag were set.
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Division);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Party1);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Party);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Address);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Address1);
                options.LoadWith<Address>(address => address.State);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.ShipVia);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Term);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.CurrencyCode);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.SalesOrderStatus);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Discount);
                options.LoadWith<Party>(party => party.Discount);
                options.LoadWith<SalesOrder>(salesOrder => salesOrder.Project);
            }

            return options;
        }
    }
}
