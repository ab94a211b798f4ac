/*
 * Builds MPSDataByPeriod records for the current Item, each holding twenty-six period values
 * tagged by a Type string, in the shared _mpsDataByPeriod collection. SetupMPSDataByPeriod turns
 * the first row of a DataTable into one record. SetupMPSDataTotals reads the Item Forecast, Firm,
 * Forecast, Planned and MPS Quantity records and appends a summed totals record and a running
 * on-hand balance. SetupAvailableToPromise calls GetATP for each period, and GetATP needs both the
 * MPS Quantity record and the Sales Order Totals record that SetupMPSDataTotals appends.
 * SetupMPSDataGrid picks the fiscal or calendar-period layout from the radio buttons.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.WorkOrders.Util;

namespace Lorrania.WorkOrders
{
    public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Returns a new record whose Period01 to Period26 hold the GetATP result for each period
        /// with a nonzero MPS quantity, and zero for every other period. The type argument only
        /// labels the record and does not affect any value. The record is not added to
        /// _mpsDataByPeriod here.
        /// </summary>
        private MPSDataByPeriod SetupAvailableToPromise(string type)
        {
            var mpsList = new MPSDataByPeriod();
            // The caller's type becomes the record's Type, and the Item's part number and revision
            // tag it in the same way as records from SetupMPSDataByPeriod.
            mpsList.Type = type;
            mpsList.PartNumber = Item.PartNumber;
            mpsList.Revision = Item.Revision;

            // Takes the first record whose Type is exactly "MPS Quantity". When there is none,
            // FirstOrDefault yields null and the first period read below throws
            // NullReferenceException, so that record has to be in the collection before this runs.
            var mpsQuantity = _mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();

            // The counter runs from 0 to 26, but 0 has no case, so the first pass does nothing and
            // periods 1 through 26 map to Period01 through Period26.
            for (int i = 0; i <= 26; i++)
            {
                // Maps the counter to the matching PeriodNN property; every case from 1 to 26
                // repeats the same zero test and GetATP call on its own property.
                switch (i)
                {
                    // A period with no MPS quantity gets zero without calling GetATP. For example,
                    // with MPS 100 in period 1 and 0 in period 2, period 2 shows 0, while its
                    // Sales Order Totals value is subtracted inside GetATP(1) instead.
                    case 1:
                        if (mpsQuantity.Period01 == 0)
                        {
                            mpsList.Period01 = 0;
                        }
                        else
                        {
                            // GetATP rebuilds the property name from i, so the case number and the
                            // PeriodNN assigned on this line must stay in step.
                            mpsList.Period01 = GetATP(i);
                        }
                        break;
                    case 2:
                        if (mpsQuantity.Period02 == 0)
                        {
                            mpsList.Period02 = 0;
                        }
                        else
                        {
                            mpsList.Period02 = GetATP(i);
                        }
                        break;
                    case 3:
                        if (mpsQuantity.Period03 == 0)
                        {
                            mpsList.Period03 = 0;
                        }
                        else
                        {
                            mpsList.Period03 = GetATP(i);
                        }
                        break;
                    case 4:
                        if (mpsQuantity.Period04 == 0)
                        {
                            mpsList.Period04 = 0;
                        }
                        else
                        {
                            mpsList.Period04 = GetATP(i);
                        }
                        break;
                    case 5:
                        if (mpsQuantity.Period05 == 0)
                        {
                            mpsList.Period05 = 0;
                        }
                        else
                        {
                            mpsList.Period05 = GetATP(i);
                        }
                        break;
                    case 6:
                        if (mpsQuantity.Period06 == 0)
                        {
                            mpsList.Period06 = 0;
                        }
                        else
                        {
                            mpsList.Period06 = GetATP(i);
                        }
                        break;
                    case 7:
                        if (mpsQuantity.Period07 == 0)
                        {
                            mpsList.Period07 = 0;
                        }
                        else
                        {
                            mpsList.Period07 = GetATP(i);
                        }
                        break;
                    case 8:
                        if (mpsQuantity.Period08 == 0)
                        {
                            mpsList.Period08 = 0;
                        }
                        else
                        {
                            mpsList.Period08 = GetATP(i);
                        }
                        break;
                    case 9:
                        if (mpsQuantity.Period09 == 0)
                        {
                            mpsList.Period09 = 0;
                        }
                        else
                        {
                            mpsList.Period09 = GetATP(i);
                        }
                        break;
                    case 10:
                        if (mpsQuantity.Period10 == 0)
                        {
                            mpsList.Period10 = 0;
                        }
                        else
                        {
                            mpsList.Period10 = GetATP(i);
                        }
                        break;
                    case 11:
                        if (mpsQuantity.Period11 == 0)
                        {
                            mpsList.Period11 = 0;
                        }
                        else
                        {
                            mpsList.Period11 = GetATP(i);
                        }
                        break;
                    case 12:
                        if (mpsQuantity.Period12 == 0)
                        {
                            mpsList.Period12 = 0;
                        }
                        else
                        {
                            mpsList.Period12 = GetATP(i);
                        }
                        break;
                    case 13:
                        if (mpsQuantity.Period13 == 0)
                        {
                            mpsList.Period13 = 0;
                        }
                        else
                        {
                            mpsList.Period13 = GetATP(i);
                        }
                        break;
                    case 14:
                        if (mpsQuantity.Period14 == 0)
                        {
                            mpsList.Period14 = 0;
                        }
                        else
                        {
                            mpsList.Period14 = GetATP(i);
                        }
                        break;
                    case 15:
                        if (mpsQuantity.Period15 == 0)
                        {
                            mpsList.Period15 = 0;
                        }
                        else
                        {
                            mpsList.Period15 = GetATP(i);
                        }
                        break;
                    case 16:
                        if (mpsQuantity.Period16 == 0)
                        {
                            mpsList.Period16 = 0;
                        }
                        else
                        {
                            mpsList.Period16 = GetATP(i);
                        }
                        break;
                    case 17:
                        if (mpsQuantity.Period17 == 0)
                        {
                            mpsList.Period17 = 0;
                        }
                        else
                        {
                            mpsList.Period17 = GetATP(i);
                        }
                        break;
                    case 18:
                        if (mpsQuantity.Period18 == 0)
                        {
                            mpsList.Period18 = 0;
                        }
                        else
                        {
                            mpsList.Period18 = GetATP(i);
                        }
                        break;
                    case 19:
                        if (mpsQuantity.Period19 == 0)
                        {
                            mpsList.Period19 = 0;
                        }
                        else
                        {
                            mpsList.Period19 = GetATP(i);
                        }
                        break;
                    case 20:
                        if (mpsQuantity.Period20 == 0)
                        {
                            mpsList.Period20 = 0;
                        }
                        else
                        {
                            mpsList.Period20 = GetATP(i);
                        }
                        break;
                    case 21:
                        if (mpsQuantity.Period21 == 0)
                        {
                            mpsList.Period21 = 0;
                        }
                        else
                        {
                            mpsList.Period21 = GetATP(i);
                        }
                        break;
                    case 22:
                        if (mpsQuantity.Period22 == 0)
                        {
                            mpsList.Period22 = 0;
                        }
                        else
                        {
                            mpsList.Period22 = GetATP(i);
                        }
                        break;
                    case 23:
                        if (mpsQuantity.Period23 == 0)
                        {
                            mpsList.Period23 = 0;
                        }
                        else
                        {
                            mpsList.Period23 = GetATP(i);
                        }
                        break;
                    case 24:
                        if (mpsQuantity.Period24 == 0)
                        {
                            mpsList.Period24 = 0;
                        }
                        else
                        {
                            mpsList.Period24 = GetATP(i);
                        }
                        break;
                    case 25:
                        if (mpsQuantity.Period25 == 0)
                        {
                            mpsList.Period25 = 0;
                        }
                        else
                        {
                            mpsList.Period25 = GetATP(i);
                        }
                        break;
                    // For the last period GetATP has no later periods to scan, so the result is
                    // just period 26's MPS quantity minus its Sales Order Totals value.
                    case 26:
                        if (mpsQuantity.Period26 == 0)
                        {
                            mpsList.Period26 = 0;
                        }
                        else
                        {
                            mpsList.Period26 = GetATP(i);
                        }
                        break;
                }
            }

            // Returned without being placed in _mpsDataByPeriod, so later GetATP calls never read
            // this record.
            return mpsList;
        }

        /// <summary>
        /// Computes period i (1 to 26) as that period's MPS quantity minus its Sales Order Totals
        /// value, then subtracts the Sales Order Totals of each following period up to, but not
        /// including, the next period with a nonzero MPS quantity. Example: MPS 100, 0, 0, 50 and
        /// totals 20, 30, 10, 5 in periods 3 to 6 give GetATP(3) = 100 - 20 - 30 - 10 = 40, and the
        /// scan stops at period 6.
        /// </summary>
        private decimal GetATP(int i)
        {
            // Both records are looked up again on every call, so the result reflects the
            // collection's current contents. If either Type is missing, null is returned here and
            // the GetType call below throws.
            var mpsQuantity = _mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();
            var salesOrder = _mpsDataByPeriod.Where(mps => mps.Type == "Sales Order Totals").FirstOrDefault();
            decimal atp = 0m;
            // Values are read by reflection on each record's runtime type, so that type must
            // expose every PeriodNN property. GetProperty returns null for an unknown name, and
            // the following GetValue would then throw.
            var className = mpsQuantity.GetType();
            var className2 = salesOrder.GetType();
            // Pads single-digit periods with a leading zero to match the two-digit property names:
            // i = 5 becomes "05" and then "Period05", while i = 12 stays "12".
            var periodName = i.ToString();
            if (periodName.Length < 2)
            {
                periodName = "0" + periodName;
            }

            // The same name is resolved separately on each record's type, so the two records need
            // not share a class, but both must expose the property.
            var properyName = "Period" + periodName;
            PropertyInfo prop = className.GetProperty(properyName);
            // Convert.ToDecimal turns the boxed property value into a decimal whatever numeric
            // type the property has, and a null value converts to 0.
            var mpsQty = Convert.ToDecimal(prop.GetValue(mpsQuantity, null));

            prop = className2.GetProperty(properyName);
            var salesOrderQty = Convert.ToDecimal(prop.GetValue(salesOrder, null));
            // Starts from the current period's own surplus, its MPS quantity less its Sales Order
            // Totals value, which may already be negative.
            atp = mpsQty - salesOrderQty;

            // Scans forward from the next period. When i is 26 the loop body never runs and the
            // single-period difference is returned.
            for (int x = i + 1; x <= 26; x++)
            {
                periodName = x.ToString();
                if (periodName.Length < 2)
                {
                    periodName = "0" + periodName;
                }

                properyName = "Period" + periodName;
                prop = className.GetProperty(properyName);
                mpsQty = Convert.ToDecimal(prop.GetValue(mpsQuantity, null));
                // A zero-MPS period has no supply of its own, so its Sales Order Totals value is
                // charged against period i's running figure and the scan continues.
                if (mpsQty == 0)
                {
                    prop = className2.GetProperty(properyName);
                    salesOrderQty = Convert.ToDecimal(prop.GetValue(salesOrder, null));
                    atp = atp - salesOrderQty;
                }
                else
                {
                    // The first later period with its own nonzero MPS quantity ends the scan; its
                    // demand is counted in that period's own GetATP call instead.
                    return atp;
                }
            }

            // Reached when every period after i through 26 has zero MPS quantity, so all of the
            // remaining totals have been charged to period i.
            return atp;
        }

        /// <summary>
        /// Appends two derived records to _mpsDataByPeriod and moves the MPS Quantity record after
        /// them. Each period's Sales Order Totals value is Firm + Forecast + Planned. Projected On
        /// Hand is a running balance that starts at the item's quantity on hand, adds that period's
        /// MPS quantity, and subtracts the larger of Item Forecast and the Sales Order Totals
        /// value.
        /// </summary>
        private void SetupMPSDataTotals()
        {
            // Both new records start empty and are filled period by period in the loop below.
            var salesOrderTotal = new MPSDataByPeriod();
            var projectedOnHand = new MPSDataByPeriod();

            // Sales Order Totals carries the item's part number and revision, while Projected On
            // Hand gets only its Type, so its PartNumber and Revision keep whatever a new
            // MPSDataByPeriod holds.
            salesOrderTotal.Type = "Sales Order Totals";
            salesOrderTotal.PartNumber = Item.PartNumber;
            salesOrderTotal.Revision = Item.Revision;

            projectedOnHand.Type = "Projected On Hand";


            // Loads the inventory record through _itemInventoryManager when Item has none attached
            // and stores it on Item, so a later call finds it already set and skips the lookup.
            if (Item.ItemInventory == null)
            {
                Item.ItemInventory = _itemInventoryManager.FindById((int)Item.ItemInventoryFK);
            }

            // Opening balance for period 1. This one variable is carried and updated across all 26
            // periods, so each period starts from the previous period's closing balance.
            var qtyOnHand = (decimal)Item.ItemInventory.QuantityOnHand;

            // Each source record is the first one whose Type equals that text under case-sensitive
            // ordinal comparison. Each one is read in every period below, so all five Types must
            // be present.
            var itemForecast = _mpsDataByPeriod.Where(mps => mps.Type == "Item Forecast").FirstOrDefault();
            var firm = _mpsDataByPeriod.Where(mps => mps.Type == "Firm").FirstOrDefault();
            var forecast = _mpsDataByPeriod.Where(mps => mps.Type == "Forecast").FirstOrDefault();
            var planned= _mpsDataByPeriod.Where(mps => mps.Type == "Planned").FirstOrDefault();
            var masterProductionOrder = _mpsDataByPeriod.Where(mps => mps.Type == "MPS Quantity").FirstOrDefault();

            // The MPS Quantity record is removed now and re-added last, so afterward it sits after
            // Sales Order Totals and Projected On Hand. Its period values are still read in the
            // loop through the local reference.
            _mpsDataByPeriod.Remove(masterProductionOrder);

            // As elsewhere, i = 0 matches no case, so periods 1 to 26 run in ascending order. That
            // order matters because qtyOnHand carries each period's ending balance into the next.
            for (int i = 0; i <= 26; i++)
            {
                // Each case repeats the same steps on its own PeriodNN. It sums Firm, Forecast and
                // Planned, adds the MPS quantity, subtracts the larger of Item Forecast and that
                // sum, then records the balance.
                switch (i)
                {
                    // Worked example: on hand 100, MPS 50, Item Forecast 40, and Firm 10 +
                    // Forecast 20 + Planned 5 = 35 give 100 + 50 - max(40, 35) = 110 for period 1.
                    case 1:
                        salesOrderTotal.Period01 = firm.Period01 + forecast.Period01 + planned.Period01;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period01;
                        // Only the larger of the two figures is subtracted, not their sum; for 40
                        // and 35 that is 40.
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period01, salesOrderTotal.Period01);
                        // The stored value is the balance after this period's changes, so
                        // Projected On Hand for period n already includes every period from 1
                        // through n.
                        projectedOnHand.Period01 = qtyOnHand;
                        break;
                    // Continuing the example, period 2 with MPS 0, Item Forecast 30 and a total of
                    // 60 gives 110 + 0 - 60 = 50. The balance may go negative, because nothing
                    // clamps it.
                    case 2:
                        salesOrderTotal.Period02 = firm.Period02 + forecast.Period02 + planned.Period02;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period02;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period02, salesOrderTotal.Period02);
                        projectedOnHand.Period02 = qtyOnHand;
                        break;
                    case 3:
                        salesOrderTotal.Period03 = firm.Period03 + forecast.Period03 + planned.Period03;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period03;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period03, salesOrderTotal.Period03);
                        projectedOnHand.Period03 = qtyOnHand;
                        break;
                    case 4:
                        salesOrderTotal.Period04 = firm.Period04 + forecast.Period04 + planned.Period04;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period04;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period04, salesOrderTotal.Period04);
                        projectedOnHand.Period04 = qtyOnHand;
                        break;
                    case 5:
                        salesOrderTotal.Period05 = firm.Period05 + forecast.Period05 + planned.Period05;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period05;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period05, salesOrderTotal.Period05);
                        projectedOnHand.Period05 = qtyOnHand;
                        break;
                    case 6:
                        salesOrderTotal.Period06 = firm.Period06 + forecast.Period06 + planned.Period06;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period06;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period06, salesOrderTotal.Period06);
                        projectedOnHand.Period06 = qtyOnHand;
                        break;
                    case 7:
                        salesOrderTotal.Period07 = firm.Period07 + forecast.Period07 + planned.Period07;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period07;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period07, salesOrderTotal.Period07);
                        projectedOnHand.Period07 = qtyOnHand;
                        break;
                    case 8:
                        salesOrderTotal.Period08 = firm.Period08 + forecast.Period08 + planned.Period08;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period08;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period08, salesOrderTotal.Period08);
                        projectedOnHand.Period08 = qtyOnHand;
                        break;
                    case 9:
                        salesOrderTotal.Period09 = firm.Period09 + forecast.Period09 + planned.Period09;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period09;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period09, salesOrderTotal.Period09);
                        projectedOnHand.Period09 = qtyOnHand;
                        break;
                    case 10:
                        salesOrderTotal.Period10 = firm.Period10 + forecast.Period10 + planned.Period10;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period10;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period10, salesOrderTotal.Period10);
                        projectedOnHand.Period10 = qtyOnHand;
                        break;
                    case 11:
                        salesOrderTotal.Period11 = firm.Period11 + forecast.Period11 + planned.Period11;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period11;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period11, salesOrderTotal.Period11);
                        projectedOnHand.Period11 = qtyOnHand;
                        break;
                    case 12:
                        salesOrderTotal.Period12 = firm.Period12 + forecast.Period12 + planned.Period12;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period12;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period12, salesOrderTotal.Period12);
                        projectedOnHand.Period12 = qtyOnHand;
                        break;
                    case 13:
                        salesOrderTotal.Period13 = firm.Period13 + forecast.Period13 + planned.Period13;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period13;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period13, salesOrderTotal.Period13);
                        projectedOnHand.Period13 = qtyOnHand;
                        break;
                    case 14:
                        salesOrderTotal.Period14 = firm.Period14 + forecast.Period14 + planned.Period14;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period14;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period14, salesOrderTotal.Period14);
                        projectedOnHand.Period14 = qtyOnHand;
                        break;
                    case 15:
                        salesOrderTotal.Period15 = firm.Period15 + forecast.Period15 + planned.Period15;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period15;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period15, salesOrderTotal.Period15);
                        projectedOnHand.Period15 = qtyOnHand;
                        break;
                    case 16:
                        salesOrderTotal.Period16 = firm.Period16 + forecast.Period16 + planned.Period16;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period16;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period16, salesOrderTotal.Period16);
                        projectedOnHand.Period16 = qtyOnHand;
                        break;
                    case 17:
                        salesOrderTotal.Period17 = firm.Period17 + forecast.Period17 + planned.Period17;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period17;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period17, salesOrderTotal.Period17);
                        projectedOnHand.Period17 = qtyOnHand;
                        break;
                    case 18:
                        salesOrderTotal.Period18 = firm.Period18 + forecast.Period18 + planned.Period18;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period18;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period18, salesOrderTotal.Period18);
                        projectedOnHand.Period18 = qtyOnHand;
                        break;
                    case 19:
                        salesOrderTotal.Period19 = firm.Period19 + forecast.Period19 + planned.Period19;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period19;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period19, salesOrderTotal.Period19);
                        projectedOnHand.Period19 = qtyOnHand;
                        break;
                    case 20:
                        salesOrderTotal.Period20 = firm.Period20 + forecast.Period20 + planned.Period20;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period20;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period20, salesOrderTotal.Period20);
                        projectedOnHand.Period20 = qtyOnHand;
                        break;
                    case 21:
                        salesOrderTotal.Period21 = firm.Period21 + forecast.Period21 + planned.Period21;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period21;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period21, salesOrderTotal.Period21);
                        projectedOnHand.Period21 = qtyOnHand;
                        break;
                    case 22:
                        salesOrderTotal.Period22 = firm.Period22 + forecast.Period22 + planned.Period22;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period22;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period22, salesOrderTotal.Period22);
                        projectedOnHand.Period22 = qtyOnHand;
                        break;
                    case 23:
                        salesOrderTotal.Period23 = firm.Period23 + forecast.Period23 + planned.Period23;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period23;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period23, salesOrderTotal.Period23);
                        projectedOnHand.Period23 = qtyOnHand;
                        break;
                    case 24:
                        salesOrderTotal.Period24 = firm.Period24 + forecast.Period24 + planned.Period24;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period24;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period24, salesOrderTotal.Period24);
                        projectedOnHand.Period24 = qtyOnHand;
                        break;
                    case 25:
                        salesOrderTotal.Period25 = firm.Period25 + forecast.Period25 + planned.Period25;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period25;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period25, salesOrderTotal.Period25);
                        projectedOnHand.Period25 = qtyOnHand;
                        break;
                    // Period 26 ends the horizon. The final qtyOnHand is kept only in this record
                    // and is not written back to Item.ItemInventory.
                    case 26:
                        salesOrderTotal.Period26 = firm.Period26 + forecast.Period26 + planned.Period26;
                        qtyOnHand = qtyOnHand + masterProductionOrder.Period26;
                        qtyOnHand = qtyOnHand - Math.Max(itemForecast.Period26, salesOrderTotal.Period26);
                        projectedOnHand.Period26 = qtyOnHand;
                        break;

                }
            }

            // The append order fixes the last three records as Sales Order Totals, Projected On
            // Hand, then the MPS Quantity record removed earlier. Another call would append a
            // second Sales Order Totals and Projected On Hand, while lookups by Type still return
            // the first match.
            _mpsDataByPeriod.Add(salesOrderTotal);
            _mpsDataByPeriod.Add(projectedOnHand);
            _mpsDataByPeriod.Add(masterProductionOrder);
        }

        /// <summary>
        /// Builds one record of the given Type from the first row of dt, mapping column index n to
        /// PeriodNN for n from 1 to 26. Column 0, any column past 26, and every row after the first
        /// are ignored. The record is returned, not added to _mpsDataByPeriod.
        /// </summary>
        private MPSDataByPeriod SetupMPSDataByPeriod(DataTable dt, string type)
        {
            var mpsList = new MPSDataByPeriod();
            mpsList.Type = type;
            mpsList.PartNumber = Item.PartNumber;
            mpsList.Revision = Item.Revision;

            // With no rows, no period is assigned, so every PeriodNN keeps the value a new
            // MPSDataByPeriod starts with.
            if (dt.Rows.Count > 0)
            {
                // Only existing columns are visited. A table with 10 columns fills Period01 to
                // Period09 and leaves Period10 onward unassigned.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    switch (i)
                    {
                        // Column 0 has no case, so the first mapped column is index 1, and
                        // whatever column 0 holds never reaches a period.
                        case 1:
                            // A database null in a DataRow is DBNull.Value, whose ToString is an
                            // empty string, so it takes the zero branch along with empty text. The
                            // null test covers a literal null.
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                // The cell is converted through its string form, so
                                // Convert.ToDecimal parses it with the current culture's number
                                // format and throws FormatException for text that is not a number.
                                mpsList.Period01 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period01 = 0;
                            }
                            break;
                        case 2:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period02 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period02 = 0;
                            }
                            break;
                        case 3:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period03 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period03 = 0;
                            }
                            break;
                        case 4:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period04 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period04 = 0;
                            }
                            break;
                        case 5:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period05 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period05 = 0;
                            }
                            break;
                        case 6:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period06 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period06 = 0;
                            }
                            break;
                        case 7:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period07 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period07 = 0;
                            }
                            break;
                        case 8:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period08 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period08 = 0;
                            }
                            break;
                        case 9:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period09 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period09 = 0;
                            }
                            break;
                        case 10:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period10 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period10 = 0;
                            }
                            break;
                        case 11:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period11 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period11 = 0;
                            }
                            break;
                        case 12:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period12 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period12 = 0;
                            }
                            break;
                        case 13:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period13 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period13 = 0;
                            }
                            break;
                        case 14:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period14 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period14 = 0;
                            }
                            break;
                        case 15:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period15 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period15 = 0;
                            }
                            break;
                        case 16:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period16 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period16 = 0;
                            }
                            break;
                        case 17:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period17 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period17 = 0;
                            }
                            break;
                        case 18:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period18 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period18 = 0;
                            }
                            break;
                        case 19:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period19 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period19 = 0;
                            }
                            break;
                        case 20:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period20 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period20 = 0;
                            }
                            break;
                        case 21:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period21 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period21 = 0;
                            }
                            break;
                        case 22:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period22 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period22 = 0;
                            }
                            break;
                        case 23:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period23 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period23 = 0;
                            }
                            break;
                        case 24:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period24 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period24 = 0;
                            }
                            break;
                        case 25:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period25 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period25 = 0;
                            }
                            break;
                        // Column 26 is the last one mapped; a wider table's extra columns fall
                        // through the switch untouched.
                        case 26:
                            if (dt.Rows[0][i] != null && dt.Rows[0][i].ToString() != string.Empty)
                            {
                                mpsList.Period26 = Convert.ToDecimal(dt.Rows[0][i].ToString());
                            }
                            else
                            {
                                mpsList.Period26 = 0;
                            }
                            break;
                    }
                }
            }

            return mpsList;
        }

        /// <summary>
        /// Dispatches to SetupFiscalOption or SetupPeriodOption, depending on which calendar radio
        /// button is checked, and passes the item selected in the matching combo box.
        /// </summary>
        private void SetupMPSDataGrid()
        {
            // IsChecked is a nullable bool, so only an explicit true passes and an unset or
            // indeterminate state is skipped.
            if (calendarOptionsFiscalRadioButton.IsChecked == true && calendarOptionsFiscalRadioButton.IsChecked != null)
            {
                // The as cast yields null rather than throwing when nothing is selected or the
                // item is not a FiscalCalendar, and in that case no fiscal setup happens.
                var fiscalCalendar = fiscalCalendarComboBox.ComboBox.SelectedItem as FiscalCalendar;
                if (fiscalCalendar != null)
                {
                    SetupFiscalOption(fiscalCalendar);
                }
            }

            // This is an independent if rather than an else, so if both radio buttons reported
            // true, both setups would run, fiscal first.
            if (calendarOptionsPeriodRadioButton.IsChecked == true && calendarOptionsPeriodRadioButton.IsChecked != null)
            {
                // Same pattern for calendar periods: only a CalendarPeriod selection reaches
                // SetupPeriodOption.
                var calendarPeriod = calendarPeriodComboBox.ComboBox.SelectedItem as CalendarPeriod;
                if (calendarPeriod != null)
                {
                    SetupPeriodOption(calendarPeriod);
                }
            }
        }
    }
}
