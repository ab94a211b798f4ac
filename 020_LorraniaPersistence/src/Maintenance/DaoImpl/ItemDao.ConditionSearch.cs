/*
 * Runs a filtered, read-only item search and returns the matching items as a list. The method
 * builds one deferred LINQ to SQL query in stages: an optional division check, item type and
 * inactive filters, then one text match picked by conditionAt and conditionBy, then ordering and
 * an optional row cap. Nothing reaches the database until ToList, which runs inside the data
 * context's using block. No query runs when conditionValue has length zero.
 */
#region Using Directives
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq.SqlClient;
using Lorrania.BusinessObjects.Resources;
using LinqKit;
#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	public partial class ItemDao : BaseDao<Item>, IItemDao
	{
		#region Query Method(s)

		public List<Item> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, bool includeArchived, bool includeAllDivisions, int? divisionId, int count)
		{
			// Stays null unless a query runs, so callers get null rather than an empty list when
			// conditionValue has length zero.
			List<Item> results = null;

			// Only Length is checked, so a null conditionValue throws here instead of returning.
			if (conditionValue.Length > 0)
			{
				using (LorraniaDataContext dataContext = new LorraniaDataContext())
				{
					#region Set Options for Faster Query Execution
					// make this query non-cachable, so that we can have the most current data.
					dataContext.ObjectTrackingEnabled = false;
					// Both the tracking flag and LoadOptions are set before any query runs,
					// because LINQ to SQL rejects LoadOptions changes once the context has
					// executed a query.
					ItemDataLoadOptions loadOptions = new ItemDataLoadOptions();
					// pre-load related data, so that we don't have to make subsequent hit into the db.
					loadOptions.ItemTypeLoadWithItem = true;
					dataContext.LoadOptions = this.SetupLoadOptions(loadOptions);
					#endregion

					// Build the LINQ query
					IQueryable<Item> query = dataContext.Items;
					
					// --- Check the Permission
					if (!includeAllDivisions)
					{
						// This keeps only items that have an ItemDivisions row whose DivisionFK
						// equals divisionId; the subquery is translated into the same SQL
						// statement.
						query = query.Where(item1 => dataContext.ItemDivisions.Where(item3 => item3.DivisionFK == divisionId).Select(item2 => item2.ItemFK).Contains(item1.ItemPK));
					}

					// --- Choose Item Type Filter

					if (conditionType > 0)
					{
						// A conditionType of zero or below leaves every item type in.
						query = query.Where(item1 => item1.ItemTypeFK == conditionType);
					}

					// --- Choose Inactive Filter
					if (!includeArchived)
					{
						// Archived items are those with an InactiveDate; they are dropped unless
						// includeArchived is set.
						query = query.Where(item1 => item1.InactiveDate == null);
					}

					// --- Choose Right Query Table based on the selected filter criteria

					switch (conditionAt)
					{
						// --- If Filter by Item -----------------
						case (int)ConditionAt.Item:

							// Under ConditionAt.Item every field is matched with EndsWith;
							// Description uses Contains and the default branch uses StartsWith,
							// with the same field choice per conditionBy.
							switch (conditionBy)
							{
								case (int)ConditionBy.Middle:

									query = query.Where(item1 => item1.Description.EndsWith(conditionValue));
									break;

								case (int)ConditionBy.Reverse:

									// This also matches when any ItemVendors row for the item has
									// a matching VendorPartNumber, so an item can match through a
									// vendor's number alone.
									query = query.Where(item1 =>
										item1.VendorPartNumber.EndsWith(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.EndsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK)
									);
									break;

								case (int)ConditionBy.Contain:
									query = query.Where(item1 =>
										item1.SerialNumber.EndsWith(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.SerialNumber.EndsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK)
									);
									break;

								case (int)ConditionBy.Vendor:

									query = query.Where(item1 => item1.ItemNumber.Code.EndsWith(conditionValue));
									break;

								case (int)ConditionBy.Other:

									// ItemPK is compared as text, for example ItemPK 1234 matches
									// the value "34" here and "23" under Description.
									query = query.Where(item1 => item1.ItemPK.ToString().EndsWith(conditionValue));
									break;

								default:

									// Any conditionBy value not listed above falls back to
									// matching PartNumber.
									query = query.Where(item1 => item1.PartNumber.EndsWith(conditionValue));
									break;
							}
							break;

						// --- If Filter by Item Description -----
						case (int)ConditionAt.Description:

							switch (conditionBy)
							{
								case (int)ConditionBy.Middle:

									query = query.Where(item1 => item1.Description.Contains(conditionValue));
									break;

								case (int)ConditionBy.Reverse:

									query = query.Where(item1 => item1.VendorPartNumber.Contains(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.Contains(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
									break;

								case (int)ConditionBy.Contain:

									query = query.Where(item1 => item1.SerialNumber.Contains(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.SerialNumber.Contains(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
									break;

								case (int)ConditionBy.Vendor:

									query = query.Where(item1 => item1.ItemNumber.Code.Contains(conditionValue));
									break;

								case (int)ConditionBy.Other:

									query = query.Where(item1 => item1.ItemPK.ToString().Contains(conditionValue));
									break;

								default:

									query = query.Where(item1 => item1.PartNumber.Contains(conditionValue));
									break;
							}
							break;

						// --- If Filter by Vendor ---------------
						case (int)ConditionAt.Vendor:

							// Only Reverse adds a filter under Vendor, comparing PartyFK with
							// conditionValue read as an integer; any other conditionBy adds no
							// text filter, so only the earlier filters apply.
							switch (conditionBy)
							{
								case (int)ConditionBy.Reverse:

									query = query.Where(item1 => item1.PartyFK == Convert.ToInt32(conditionValue));
									break;
							}
							break;

						// --- If Filter by Item Part number -----
						default:
							switch (conditionBy)
							{
								case (int)ConditionBy.Middle:

									query = query.Where(item1 => item1.Description.StartsWith(conditionValue));
									break;

								case (int)ConditionBy.Reverse:

									query = query.Where(item1 => item1.VendorPartNumber.StartsWith(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.StartsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK)
									);
									break;

								case (int)ConditionBy.Contain:

									query = query.Where(item1 => item1.SerialNumber.StartsWith(conditionValue) ||
										dataContext.ItemVendors.Where(item3 => item3.SerialNumber.StartsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK)
									);
									break;

								case (int)ConditionBy.Vendor:

									query = query.Where(item1 => item1.ItemNumber.Code.StartsWith(conditionValue));
									break;

								case (int)ConditionBy.Other:

									query = query.Where(item1 => item1.ItemPK.ToString().StartsWith(conditionValue));
									break;

								default:

									// For example, conditionValue "AB" with default conditionAt
									// and conditionBy keeps items whose PartNumber starts with
									// "AB".
									query = query.Where(item1 => item1.PartNumber.StartsWith(conditionValue));
									break;
							}
							break;
					}

					// --- Final Filters ---------------------

					query = query.OrderBy(item1 => item1.StockLength).OrderBy(item1 => item1.StockWidth).OrderBy(item1 => item1.PartNumber);

					// A count of zero or below returns every match; Take is applied after the
					// ordering, so the cap keeps the first rows of the sorted result.
					if (count > 0)
					{
						query = query.Take(count);
					}

					// The query must be materialized here, before the using block disposes the
					// data context that the deferred query depends on.
					results = query.ToList();
				}
			}

			// The returned items are not change-tracked, because tracking was switched off on the
			// context.
			return results;
		}

		#endregion

	}
}
