/*
 * Searches active MPS items in the data context by optional division, planner, item type and a
 * text condition, then returns a sorted, optionally capped list. The query is built step by step
 * as one deferred IQueryable, so every filter adds to the same SQL statement and nothing reaches
 * the database until ToList. The text condition is driven by two integer codes: one picks how the
 * text must match, the other picks which field is compared. When there is no condition text and no
 * planner, no query runs at all.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ItemDao : BaseDao<Item>, IItemDao
    {
        /// <summary>
        /// conditionAt picks the match mode: 1 is ends-with, 2 is contains, 3 is party id, and any
        /// other value is starts-with. conditionBy picks the field: 1 description, 2 vendor part
        /// number, 3 serial number, 4 item number code, 5 primary key as text, and any other value
        /// part number. A count of zero or less means no limit.
        /// </summary>
        public List<Item> FindByMPSCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, int? plannerID, int? divisionId, int count)
        {
            List<Item> result = null;
            // conditionValue is read through Length, so it must not be null. If the text is empty
            // and no planner is given, the method returns null rather than an empty list.
            if (conditionValue.Length > 0 || plannerID.HasValue)
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Both settings are made before the first query because the context fixes them
                    // once querying starts. With tracking off, the returned items are not followed
                    // by this context for updates.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;
                    IQueryable<Item> items = dataContext.Items;

                    if (divisionId != null)
                    {
                        // This is only a subquery of item keys for the division. It is folded into
                        // the main query as a membership test, not run on its own.
                        var idNss = dataContext.ItemDivisions.Where(item3 => item3.DivisionFK == divisionId).Select(item2 => item2.ItemFK);
                        items = items.Where(item1 => idNss.Contains(item1.ItemPK));
                    }
                    // default(DateTime?) is null, so only items with no inactive date pass.
                    items = items.Where(item1 => item1.InactiveDate == default(DateTime?));
                    items = items.Where(item1 => item1.MPSItem == true);
                    if (plannerID != null)
                    {
                        items = items.Where(item1 => item1.PlannerFK == plannerID);
                    }
                    if (conditionType > 0)
                    {
                        items = items.Where(item1 => item1.ItemTypeFK == conditionType);
                    }
                    if (conditionValue.Length > 0)
                    {
                        switch (conditionAt)
                        {
                            case 1:
                                switch (conditionBy)
                                {
                                    case 1:
                                        items = items.Where(item1 => item1.Description.EndsWith(conditionValue));
                                        break;
                                    case 2:
                                        // An item matches if its own vendor part number matches,
                                        // or if any of its ItemVendors rows matches. Distinct does
                                        // not change which keys are members.
                                        items = items.Where(item1 => item1.VendorPartNumber.EndsWith(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.EndsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 3:
                                        items = items.Where(item1 => item1.SerialNumber.EndsWith(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.SerialNumber.EndsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 4:
                                        items = items.Where(item1 => item1.ItemNumber.Code.EndsWith(conditionValue));
                                        break;
                                    case 5:
                                        // The key is compared as text, so a value of "23" matches
                                        // keys 123 and 5023.
                                        items = items.Where(item1 => item1.ItemPK.ToString().EndsWith(conditionValue));
                                        break;
                                    default:
                                        items = items.Where(item1 => item1.PartNumber.EndsWith(conditionValue));
                                        break;
                                }
                                break;
                            case 2:
                                switch (conditionBy)
                                {
                                    case 1:
                                        items = items.Where(item1 => item1.Description.Contains(conditionValue));
                                        break;
                                    case 2:
                                        items = items.Where(item1 => item1.VendorPartNumber.Contains(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.Contains(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 3:
                                        items = items.Where(item1 => item1.SerialNumber.Contains(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.SerialNumber.Contains(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 4:
                                        items = items.Where(item1 => item1.ItemNumber.Code.Contains(conditionValue));
                                        break;
                                    case 5:
                                        items = items.Where(item1 => item1.ItemPK.ToString().Contains(conditionValue));
                                        break;
                                    default:
                                        items = items.Where(item1 => item1.PartNumber.Contains(conditionValue));
                                        break;
                                }
                                break;
                            case 3:
                                if (conditionBy == 2)
                                {
                                    // Party search applies only when conditionBy is 2. Any other
                                    // conditionBy with conditionAt 3 adds no text filter. Text
                                    // that is not numeric makes the query fail with an exception.
                                    items = items.Where(item1 => item1.PartyFK == Convert.ToInt32(conditionValue));
                                }
                                break;
                            default:
                                switch (conditionBy)
                                {
                                    case 1:
                                        items = items.Where(item1 => item1.Description.StartsWith(conditionValue));
                                        break;
                                    case 2:
                                        items = items.Where(item1 => item1.VendorPartNumber.StartsWith(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.VendorPartNumber.StartsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 3:
                                        items = items.Where(item1 => item1.SerialNumber.StartsWith(conditionValue) || dataContext.ItemVendors.Where(item3 => item3.SerialNumber.StartsWith(conditionValue)).Select(item2 => item2.ItemFK).Distinct().Contains(item1.ItemPK));
                                        break;
                                    case 4:
                                        items = items.Where(item1 => item1.ItemNumber.Code.StartsWith(conditionValue));
                                        break;
                                    case 5:
                                        items = items.Where(item1 => item1.ItemPK.ToString().StartsWith(conditionValue));
                                        break;
                                    default:
                                        items = items.Where(item1 => item1.PartNumber.StartsWith(conditionValue));
                                        break;
                                }
                                break;
                        }
                    }

                    // Part number is applied last, so it decides the primary order.
                    items = items.OrderBy(item1 => item1.StockLength).OrderBy(item1 => item1.StockWidth).OrderBy(item1 => item1.PartNumber);
                    if (count > 0)
                    {
                        // Take comes after sorting, so the cap keeps the first count items in that
                        // order.
                        items = items.Take(count);
                    }                    
                    // The query must run here, inside the using block. A deferred query left for
                    // later would run against a disposed context.
                    result = items.ToList();
                }
            }
            // This is null when the search was skipped. Otherwise it is a list that may be empty.
            return result;
        }        
    }
}
