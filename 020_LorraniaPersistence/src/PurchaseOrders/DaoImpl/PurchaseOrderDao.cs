/*
 * Reads purchase orders from the database with LINQ to SQL, either all orders with a given status
 * code in a date window or orders matching a search criteria object. The constructor fills the
 * inherited LoadOptions with every association, and each query method opens its own data context,
 * turns off object tracking, applies those options, runs a compiled or built-up query and turns
 * the results into a list before the context is disposed. FindByCriteria first checks for a fixed
 * case that can use a precompiled query, and otherwise adds Where clauses one at a time according
 * to the search mode.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Resources;


namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{

	/// <summary>
	/// Implementacion de acceso a base de datos para las operaciones sobre PurchaseOrder.
	/// </summary>
	public class PurchaseOrderDao : BaseDao<PurchaseOrder>, IPurchaseOrderDao
	{
		#region Constructor
		public PurchaseOrderDao()
		{
			// Passing null takes the else branch of SetupLoadOptions, so every query of this DAO
			// loads all of the addresses, parties, users and lookup associations listed there.
			LoadOptions = SetupLoadOptions(null);
		}
		#endregion

        /// <summary>
        /// Permite definir el comportamiento de manejo del PurchaseOrder
        /// frente a las definiciones de LoadOptions.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        public DataLoadOptions SetupLoadOptions(
			PurchaseOrderDataLoadOptions loadOptions)
		{
            DataLoadOptions loadOptionsTemp = new DataLoadOptions();

			// A null argument means load everything, while a non-null one loads only the
			// associations whose flags are true, so an options object with every flag false gives
			// empty load options.
			if (loadOptions != null)
			{
				if (loadOptions.BillingAddressLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Address);
				}

				if (loadOptions.ShippingAddressLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Address1);
				}

				if (loadOptions.StateLoadWithAddress)
				{
					// LoadWith on Address applies to every Address the context loads, so State
					// comes along for both the billing and the shipping address when those are
					// loaded.
					loadOptionsTemp.LoadWith<Address>(address1 => address1.State);
				}

				if (loadOptions.SalesTaxTypesLoadWidthPurchaseOrder)
				{
					// The four sales tax type associations on Address are switched on or off
					// together by one flag.
					loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType);
					loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType1);
					loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType2);
					loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType3);
				}

				if (loadOptions.ConfirmingStatemenLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.ConfirmingStatement);
				}

				if (loadOptions.CustomerLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party);
				}

				if (loadOptions.CurrencyCodeLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.CurrencyCode);
				}

				if (loadOptions.DivisionLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Division);
				}

				if (loadOptions.FreightCodeLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.FreightCode);
				}

				if (loadOptions.OrderByLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.User);
				}

				if (loadOptions.PurchaseOrderStatusLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus);
				}

				if (loadOptions.RequisitionerLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.User1);
				}

				if (loadOptions.SalesPersonLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party2);
				}

				if (loadOptions.SupplierLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party1);
				}

				if (loadOptions.ShipViaLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.ShipVia);
				}

				if (loadOptions.TermLoadWithPurchaseOrder)
				{
					loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Term);
				}
			}
			else
			{
				// This loads the same set of associations as a non-null options object with every
				// flag set to true.
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Address);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Address1);
				loadOptionsTemp.LoadWith<Address>(address1 => address1.State);
				loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType);
				loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType1);
				loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType2);
				loadOptionsTemp.LoadWith<Address>(address1 => address1.SalesTaxType3);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.ConfirmingStatement);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.CurrencyCode);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Division);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.FreightCode);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party1);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Party2);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.ShipVia);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.Term);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.User);
				loadOptionsTemp.LoadWith<PurchaseOrder>(purchaseOrder1 => purchaseOrder1.User1);
			}

            return loadOptionsTemp;
		}

		#region Compiled Queries
		/// <summary>
		/// Matches orders of one status and one division created between midnight one month before
		/// today and the last millisecond of today, and keeps at most the given count. Take runs
		/// inside this query, so when a caller sorts the result, only the rows already kept are
		/// sorted.
		/// </summary>
		public static Func<LorraniaDataContext, int, int, int, IQueryable<PurchaseOrder>> compiledQueryFindByCriteria =
			CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int statusId, int count2, int divisionID) => dataContext2.PurchaseOrders
						.Where(purchaseOrder1 => purchaseOrder1.CreateDate >= DateTime.Today.AddMonths(-1) &&
							purchaseOrder1.CreateDate <= DateTime.Today.AddDays(1).AddMilliseconds(-1) &&
							purchaseOrder1.PurchaseOrderStatusFK == statusId &&
							purchaseOrder1.DivisionFK == divisionID)
						.Select(purchaseOrder => purchaseOrder)
						.Take(count2)
			);

		#region Stage 72
		/// <summary>
		/// Compares the status through its Code, which joins to the status table, and the creation
		/// date bounds are inclusive at both ends.
		/// </summary>
		private static Func<LorraniaDataContext, string, DateTime, DateTime, IQueryable<PurchaseOrder>> compiledQueryFindByStatusAndDates =
			CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, string statusCode, DateTime start, DateTime end) => dataContext2.PurchaseOrders
						.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus.Code == statusCode &&
							purchaseOrder1.CreateDate >= start &&
							purchaseOrder1.CreateDate <= end)
						.Select(purchaseOrder => purchaseOrder)
			);
		#endregion
		#endregion

		/// <summary>
		/// Finds all purchase orders by status and date.
		/// </summary>
		#region Stage 72
		public List<PurchaseOrder> FindByStatusAndDates(string statusCode, DateTime start, DateTime end)
		{
			List<PurchaseOrder> returnPurchaseOrder = null;
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				// With tracking off the results are read-only and deferred loading is off, so only
				// the associations named in LoadOptions are filled.
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				// ToList runs the query while the context is still open, because the context is
				// disposed when the using block ends.
				returnPurchaseOrder =
				compiledQueryFindByStatusAndDates.Invoke(dataContext, statusCode, start, end).ToList();
			}

			return returnPurchaseOrder;
		}
		#endregion

		/// <summary>
		/// Finds a PurchaseOrder by criteria.
		/// </summary>
		public List<PurchaseOrder> FindByCriteria(
			PurchaseOrderMainSearchCriteria criteria)
		{
			List<PurchaseOrder> returnPurchaseOrders = null;

			// The compiled query is used only when the status Id is 2, the search is by date range
			// and the range starts exactly one month before today and ends today. Only this path
			// uses criteria.Count as a row limit.
			if (criteria.PurchaseOrderStatus != null
				&& criteria.PurchaseOrderStatus.Id == 2
				&& criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.DateRange)
			{
				// Only the date parts are compared, so the time of day in the criteria does not
				// matter for choosing this path.
				if (criteria.DateRangeFrom.Date == DateTime.Today.Date.AddMonths(-1)
					&& criteria.DateRangeTo.Date == DateTime.Today.Date)
				{
					using (LorraniaDataContext dataContext = new LorraniaDataContext())
					{
						dataContext.ObjectTrackingEnabled = false;
						dataContext.LoadOptions = LoadOptions;
						// criteria.Division must be non-null here and in the general path below,
						// because its Id is read directly.
						returnPurchaseOrders =
							compiledQueryFindByCriteria.Invoke(dataContext, criteria.PurchaseOrderStatus.Id, criteria.Count, criteria.Division.Id).OrderBy(purchaseOrder1 => purchaseOrder1.PurchaseOrderNumber).ToList();
					}

					return returnPurchaseOrders;
				}
			}

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;

				var currentPurchaseOrderStatus = criteria.PurchaseOrderStatus;

				// Each Where call below adds one more condition to this query, and none of them
				// runs until ToList.
				IQueryable<PurchaseOrder> query = dataContext.PurchaseOrders;

				// A StartPOId of 0 selects a search by SearchBy within the division. Any other
				// value selects a primary key range that ignores the division and the search mode.
				if (criteria.StartPOId == 0)
				{
					query = query.Where(purchaseOrder1 => purchaseOrder1.DivisionFK == criteria.Division.Id);
					switch (criteria.SearchBy)
					{
						case PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier:
							// When SearchValue is not a Party, the id stays at -1, so the supplier
							// filter compares SupplierFK with -1.
							int id = -1;
							Party party = criteria.SearchValue as Party;
							if (party != null)
							{
								id = party.Id;
							}

							query = query.Where(purchaseOrder1 => purchaseOrder1.SupplierFK == id);

							// A null status, a null code or the code "001" leaves the supplier
							// search without a status filter.
							if (currentPurchaseOrderStatus != null
								&& currentPurchaseOrderStatus.Code != null
								&& currentPurchaseOrderStatus.Code != "001")
							{
								
								query = query.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus.Code ==
									currentPurchaseOrderStatus.Code);
							}


							break;
						case PurchaseOrderDictionary.PurchaseOrderSearchByEnum.DateRange:
							// When the status or its code is null, no date filter is added and the
							// search returns every order of the division. The dates are cut to
							// midnight, so DateRangeTo is compared as the start of that day.
							if (currentPurchaseOrderStatus != null
								&& currentPurchaseOrderStatus.Code != null)
							{
								if (currentPurchaseOrderStatus.Code == "001")
								{
									query = query.Where(purchaseOrder1 => purchaseOrder1.CreateDate >= criteria.DateRangeFrom.Date &&
									purchaseOrder1.CreateDate <= criteria.DateRangeTo.Date);
								}
								else
								{
									query = query.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus.Code ==
										currentPurchaseOrderStatus.Code
										&& purchaseOrder1.CreateDate >= criteria.DateRangeFrom.Date &&
										purchaseOrder1.CreateDate <= criteria.DateRangeTo.Date);
								}

								query.OrderBy(purchaseOrder1 => purchaseOrder1.PurchaseOrderStatus.Description);
							}

							break;
						case PurchaseOrderDictionary.PurchaseOrderSearchByEnum.ARMNumber:
							// SearchValue must be non-null here. The trimmed text is matched
							// against line items, and each order whose key appears among the
							// matching lines' PurchaseOrderFK values is kept.
							string partNumber = criteria.SearchValue.ToString().Trim();
							switch (criteria.SearchAt)
							{
								// As written, Beginning keeps part numbers that end with the text,
								// Anywhere needs an exact match, and any other SearchAt value
								// keeps part numbers that start with the text.
								case SearchDictionary.SearchAtEnumBasic.Beginning:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.PartNumber.EndsWith(partNumber)).Select(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								case SearchDictionary.SearchAtEnumBasic.Anywhere:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.PartNumber == partNumber).Select(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								default:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.PartNumber.StartsWith(partNumber)).Select(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
							}

							break;
						case PurchaseOrderDictionary.PurchaseOrderSearchByEnum.VendorPartNumber:
							// This uses the same SearchAt mapping as the part number case, applied
							// to the item's VendorPartNumber.
							string partNumber1 = criteria.SearchValue.ToString().Trim();
							switch (criteria.SearchAt)
							{
								case SearchDictionary.SearchAtEnumBasic.Beginning:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.VendorPartNumber.EndsWith(partNumber1)).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								case SearchDictionary.SearchAtEnumBasic.Anywhere:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.VendorPartNumber == partNumber1).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								default:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.Item.VendorPartNumber.StartsWith(partNumber1)).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
							}

							break;
						case PurchaseOrderDictionary.PurchaseOrderSearchByEnum.CustomerPartNumber:
							// The match is on the parent order's ExternalReferenceNumber but is
							// reached through its lines, so an order with no lines is never
							// returned.
							string partNumber2 = criteria.SearchValue.ToString().Trim();
							switch (criteria.SearchAt)
							{
								case SearchDictionary.SearchAtEnumBasic.Beginning:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.ExternalReferenceNumber.EndsWith(partNumber2)).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								case SearchDictionary.SearchAtEnumBasic.Anywhere:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.ExternalReferenceNumber == partNumber2).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
								default:
									query =
										query.Where(
											purchaseOrder1 =>
												dataContext.PurchaseOrderLines.Where(
													purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrder.ExternalReferenceNumber.StartsWith(partNumber2)).Select
													(
														purchaseOrderLine => purchaseOrderLine.PurchaseOrderFK).Distinct().Contains(
															purchaseOrder1.PurchaseOrderPK));
									break;
							}

							break;
						default:
							// A null SearchValue keeps -1. Text that does not parse gives 0,
							// because TryParse sets its output to 0 when it fails. For example,
							// "abc" ends up comparing PurchaseOrderNumber with 0.
							int purchaseOrderNumber = -1;

							if (criteria.SearchValue != null)
							{
								int.TryParse(criteria.SearchValue.ToString(), out purchaseOrderNumber);
							}
							
							query = query.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderNumber == purchaseOrderNumber);
							break;
					}

					query.OrderByDescending(purchaseOrder1 => purchaseOrder1.CreateDate);
				}
				else
				{
					// The key range includes both StartPOId and EndPOId, and EndPOId is used as
					// given.
					query = query.Where(purchaseOrder1 => purchaseOrder1.PurchaseOrderPK >= criteria.StartPOId &&
								purchaseOrder1.PurchaseOrderPK <= criteria.EndPOId);
					query.OrderByDescending(purchaseOrder1 => purchaseOrder1.PurchaseOrderPK);
				}

				// The SQL runs here, inside the using block. In both paths ToList gives a list
				// that may be empty but is not null.
				returnPurchaseOrders = query.ToList();
			}
			
			return returnPurchaseOrders;
		}
	}
}
