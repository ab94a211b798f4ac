/*
 * Computes setup and run costs and prices for a quote assembly from its nullable rate fields,
 * copies and sorts its eight quantity, price and markup break slots, and gathers or copies
 * assembly hierarchies held in flat lists. Each rate that is null counts as 0, and any employee
 * count below 1 counts as 1. The setup methods only return values, and the caller chains labor,
 * equipment, cost and price. CalculateRun chains the run methods itself and stores each result on
 * the entity, starting with run time because every later step needs it. The break slots are named
 * Quantity1..8, Price1..8 and MarkupPercentage1..8, and SortBreakOuts reaches them by building
 * those names for reflection.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Reflection;
    using Lorrania.BusinessObjects.Calculation;
    using CysaVio;

    public partial class QuoteAssembly : BusinessEntityBase
    {
        #region Cost

        /// <summary>
        /// Picks the concurrent setup count for the highest fabrication quantity tier that
        /// findQuantity reaches, testing tier 5 down to tier 2, with tier 1 as the fallback. For
        /// example, with FabricationQuantity2 = 10 and FabricationQuantity3 = 50, a findQuantity of
        /// 30 fails tiers 5 to 3 and returns ConcurrentSetups2. If the matched tier's
        /// ConcurrentSetups is null, the result stays 1 and no lower tier is tried.
        /// </summary>
        public decimal FindMatchingConcurrentSetups(decimal findQuantity)
        {
            // 1 is the default when the matched tier has no ConcurrentSetups value.
            decimal ret = 1;

            // A null FabricationQuantity makes the lifted >= comparison false, so an unset tier is
            // passed over and the next lower one is tested.
            if (findQuantity >= this.FabricationQuantity5 && this.FabricationQuantity5 != null)
            {
                if (this.ConcurrentSetups5 != null)
                {
                    ret = this.ConcurrentSetups5.Value;
                }
            }
            else if (findQuantity >= this.FabricationQuantity4 && this.FabricationQuantity4 != null)
            {
                if (this.ConcurrentSetups4 != null)
                {
                    ret = this.ConcurrentSetups4.Value;
                }
            }
            else if (findQuantity >= this.FabricationQuantity3 && this.FabricationQuantity3 != null)
            {
                if (this.ConcurrentSetups3 != null)
                {
                    ret = this.ConcurrentSetups3.Value;
                }
            }
            else if (findQuantity >= this.FabricationQuantity2 && this.FabricationQuantity2 != null)
            {
                if (this.ConcurrentSetups2 != null)
                {
                    ret = this.ConcurrentSetups2.Value;
                }
            }
            else
            {
                if (this.ConcurrentSetups1 != null)
                {
                    ret = this.ConcurrentSetups1.Value;
                }
            }

            // A stored count of 0 is turned into 1, so the result is never 0. A negative value is
            // returned unchanged.
            if (ret == 0)
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// Calculate setup labor cost.
        /// </summary>
        /// <param name="setupTime">Setup time.</param>
        /// <returns>Setup labor cost.</returns>
        public decimal CalculateSetupLaborCost(decimal setupTime)
        {
            // Labor cost is (employee rate + employee overhead rate) × employees × setupTime / 60.
            // For example, 30 + 10 with 2 employees and a setupTime of 45 gives 40 × 2 × 0.75 =
            // 60.
            decimal setupLaborCost = 0;
            decimal employeeRate = 0;
            decimal employeeOverHeadRate = 0;
            decimal employees = 0;

            // Employee Rate.
            if (this.SetupEmployeeRate != null)
            {
                employeeRate = this.SetupEmployeeRate.Value;
            }

            // Employee Over Head Rate.
            employeeOverHeadRate = 0;
            if (this.SetupEmployeeOverHeadRate != null)
            {
                employeeOverHeadRate = this.SetupEmployeeOverHeadRate.Value;
            }

            // Employees.
            employees = 0;
            if (this.SetupEmployees != null)
            {
                employees = this.SetupEmployees.Value;
            }

            // An employee count that is null, 0, negative or a fraction such as 0.5 is raised to
            // 1, so labor is never charged for fewer than one person.
            if (employees < 1)
            {
                employees = 1;
            }

            // Setup Labor Cost.
            setupLaborCost = (employeeRate + employeeOverHeadRate) * employees * (setupTime / 60M);

            return setupLaborCost;
        }

        /// <summary>
        /// Calculate setup equipment charge.
        /// </summary>
        /// <param name="setupTime">Setup time.</param>
        /// <returns>Setup equipment charge.</returns>
        public decimal CalculateSetupEquipmentCharge(decimal setupTime)
        {
            // The equipment charge is the operation overhead rate times setupTime / 60, with no
            // employee factor. For example, a rate of 50 and a setupTime of 30 give 25. A null
            // rate gives 0.
            decimal setupEquipmentCharge = 0;
            decimal operationOverHeadRate = 0;

            // Operation Over Head Rate.
            operationOverHeadRate = 0;
            if (this.SetupOperationOverHeadRate != null)
            {
                operationOverHeadRate = this.SetupOperationOverHeadRate.Value;
            }

            // Setup Equipment Charge.
            setupEquipmentCharge = operationOverHeadRate * (setupTime / 60M);

            return setupEquipmentCharge;
        }

        /// <summary>
        /// Calculate setup cost.
        /// </summary>
        /// <param name="setupLaborCost">Setup labor cost.</param>
        /// <param name="setupEquipmentCharge">Setup equipment charge.</param>
        /// <returns>Setup cost.</returns>
        public decimal CalculateSetupCost(decimal setupLaborCost, decimal setupEquipmentCharge)
        {
            // Adds the two values the caller passes in. It reads no fields, so the caller must
            // pass the labor and equipment results for the same setup time.
            decimal setupCost = 0;

            // Setup Cost.
            setupCost = setupLaborCost + setupEquipmentCharge;

            return setupCost;
        }

        /// <summary>
        /// Calculate setup price.
        /// </summary>
        /// <param name="setupTime">Setup time.</param>
        /// <returns>Setup price.</returns>
        public decimal CalculateSetupPrice(decimal setupTime)
        {
            // Price is computed straight from the fields rather than from CalculateSetupLaborCost
            // and CalculateSetupEquipmentCharge, so a change to how either of those derives its
            // value must be repeated here. Formula: ((rate + overhead) × employees + operation
            // overhead + profit rate) × setupTime / 60 × (1 + markup / 100).
            decimal setupPrice = 0;
            decimal employeeRate = 0;
            decimal employeeOverHeadRate = 0;
            decimal employees = 0;
            decimal operationOverHeadRate = 0;
            decimal operationProfitRate = 0;
            decimal markupPercentage = 0;

            // Employee Rate.
            if (this.SetupEmployeeRate != null)
            {
                employeeRate = this.SetupEmployeeRate.Value;
            }

            // Employee Over Head Rate.
            employeeOverHeadRate = 0;
            if (this.SetupEmployeeOverHeadRate != null)
            {
                employeeOverHeadRate = this.SetupEmployeeOverHeadRate.Value;
            }

            // Employees.
            employees = 0;
            if (this.SetupEmployees != null)
            {
                employees = this.SetupEmployees.Value;
            }

            // Uses the same floor of one employee as CalculateSetupLaborCost, so the labor part of
            // the price matches the labor cost.
            if (employees < 1)
            {
                employees = 1;
            }

            // Operation Over Head Rate.
            operationOverHeadRate = 0;
            if (this.SetupOperationOverHeadRate != null)
            {
                operationOverHeadRate = this.SetupOperationOverHeadRate.Value;
            }

            // Operation Profit Rate.
            operationProfitRate = 0;
            if (this.SetupOperationProfitRate != null)
            {
                operationProfitRate = this.SetupOperationProfitRate.Value;
            }

            // Markup Percentage.
            markupPercentage = 0;
            if (this.SetupMarkupPercentage != null)
            {
                markupPercentage = this.SetupMarkupPercentage.Value;
            }

            // Setup Price.
            setupPrice = ((employeeRate + employeeOverHeadRate) * employees + operationOverHeadRate + operationProfitRate) * (setupTime / 60M) * ((markupPercentage / 100) + 1);

            // Worked example: (30 + 10) × 2 + 50 + 20 = 150 per hour. A setupTime of 30 gives 75,
            // and a markup of 20 gives 75 × 1.2 = 90.
            return setupPrice;
        }

        /// <summary>
        /// Calculate run.
        /// </summary>
        /// <param name="lookupTableValueList">Lookup table.</param>
        public void CalculateRun(ObservableCollection<LookupTableValue> lookupTableValueList)
        {
            // The quantity is fixed at 1, so the batch step in CalculateRunTime becomes runTime ×
            // ceil(1 / BatchSize). Any BatchSize of 1 or more leaves the time unchanged, while 0.5
            // doubles it.
            decimal runTime = 0;
            decimal runLaborCost = 0;
            decimal runEquipmentCharge = 0;
            decimal quantity = 1;

            // Run Time.
            runTime = this.CalculateRunTime(quantity, lookupTableValueList);
            // Run time must be stored and computed first, because labor, equipment and price all
            // take it as input.
            this.RunTime = runTime;

            // Run Labor Cost.
            runLaborCost = this.CalculateRunLaborCost(runTime);
            this.RunLaborCost = runLaborCost;

            // Run Equipment Charge.
            runEquipmentCharge = this.CalculateRunEquipmentCharge(runTime);
            // CalculateRunEquipmentCharge has already written RunEquipmentCharge itself, so this
            // assignment stores the same value again.
            this.RunEquipmentCharge = runEquipmentCharge;

            // Run Cost.
            this.RunCost = this.CalculateRunCost(runLaborCost, runEquipmentCharge);

            // Run Price.
            this.RunPrice = this.CalculateRunPrice(runTime);
        }

        /// <summary>
        /// Calculate run time.
        /// </summary>
        /// <param name="quantity">Quantity.</param>
        /// <param name="lookupTableValueList">Lookup table.</param>
        /// <returns>Run time.</returns>
        public decimal CalculateRunTime(decimal quantity, ObservableCollection<LookupTableValue> lookupTableValueList)
        {
            // Builds name/value pairs from RunQuoteAssemblyFormulaVariableList, evaluates
            // RunFormula with them, and then spreads the result over batches. Lookup-driven
            // variables have their VariableValue overwritten as a side effect.
            decimal runTime = 0;

            List<KeyValuePair<string, decimal>> formulaVariables = new List<KeyValuePair<string, decimal>>();

            // The variables are added in list order. Two entries that share a name are both passed
            // to Evaluate.
            int variableCount = this.RunQuoteAssemblyFormulaVariableList.Count;
            for (int i = 0; i < variableCount; i++)
            {
                QuoteAssemblyFormulaVariable currentQuoteAssemblyFormulaVariable = this.RunQuoteAssemblyFormulaVariableList[i];

                OperationFormulaVariable currentOperationFormulaVariable = currentQuoteAssemblyFormulaVariable.OperationFormulaVariable;

                // An entry with no OperationFormulaVariable, or with an empty name, adds no pair
                // at all, rather than a pair with a zero value.
                if (currentOperationFormulaVariable != null)
                {
                    string variableName = currentOperationFormulaVariable.Name;
                    if (variableName != String.Empty)
                    {
                        decimal variableValue = 0;

                        // Try to set variable levels from lookup table.
                        if (currentQuoteAssemblyFormulaVariable.VariableLookupValue != null)
                        {
                            LookupTable variableLookupTable = currentQuoteAssemblyFormulaVariable.VariableLookupTable;
                            if (variableLookupTable != null)
                            {
                                // Sorting by LookupValue descending lets the first match below be
                                // the largest key that does not exceed the lookup value.
                                List<LookupTableValue> variableLookupTableValueListOrderByDesc = lookupTableValueList.Where(lookupTableValue1 => lookupTableValue1.LookupTableFK == variableLookupTable.Id).OrderByDescending(lookupTableValue1 => lookupTableValue1.LookupValue).ToList();
                                int variableLookupTableValueListCount = variableLookupTableValueListOrderByDesc.Count;
                                if (variableLookupTableValueListCount > 0)
                                {
                                    // Example: rows with keys 0, 10 and 50 return A, B and C. A
                                    // lookup value of 30 matches key 10 and gives B. A value of 50
                                    // or more gives C.
                                    LookupTableValue lookupTableValue = variableLookupTableValueListOrderByDesc.Where(lookupTableValue1 => lookupTableValue1.LookupValue <= currentQuoteAssemblyFormulaVariable.VariableLookupValue).FirstOrDefault();
                                    if (lookupTableValue != null)
                                    {
                                        // The matched row's ReturnValue must be set, because
                                        // calling .Value on a null decimal? throws
                                        // InvalidOperationException.
                                        variableValue = lookupTableValue.ReturnValue.Value;
                                    }
                                    else // Last position.
                                    {
                                        // Every key is above the lookup value here, so the row
                                        // with the smallest key, which sorts last, is used. In the
                                        // example above, a lookup of -5 gives A.
                                        lookupTableValue = variableLookupTableValueListOrderByDesc[variableLookupTableValueListCount - 1];
                                        variableValue = lookupTableValue.ReturnValue.Value;
                                    }
                                }
                            }

                            // Written even when the table is missing or has no rows, in which case
                            // it stores 0 and replaces any value entered by hand.
                            currentQuoteAssemblyFormulaVariable.VariableValue = variableValue;
                        }

                        // Without a lookup key, a hand-entered VariableValue is used. If that is
                        // null too, the variable is passed as 0.
                        if (currentQuoteAssemblyFormulaVariable.VariableValue != null)
                        {
                            variableValue = currentQuoteAssemblyFormulaVariable.VariableValue.Value;
                        }

                        formulaVariables.Add(new KeyValuePair<string, decimal>(variableName, variableValue));
                    }
                }
            }

            // If Evaluate returns null, the run time stays 0 and BatchSize is not read.
            object oRunTime = Calculation.Calculation.Evaluate(this.RunFormula, formulaVariables);

            if (oRunTime != null)
            {
                // The result is turned into a decimal through its string form. A string that
                // decimal.Parse cannot read under the current culture throws FormatException.
                runTime = decimal.Parse(oRunTime.ToString());

                decimal batchSize = 0;
                if (this.BatchSize != null)
                {
                    batchSize = this.BatchSize.Value;
                }

                // The formula value is treated as the time per batch. It is multiplied by the
                // number of batches, rounded up, and divided by the quantity to give time per
                // unit. For example, 12 × ceil(100 / 30) / 100 = 12 × 4 / 100 = 0.48. A BatchSize
                // of 0 or null skips this step.
                if (quantity != 0 && batchSize != 0)
                {
                    runTime = (runTime * Math.Ceiling(quantity / batchSize)) / quantity;
                }
            }

            return runTime;
        }

        /// <summary>
        /// Same labor formula as setup but on the Run* fields. When UnattendedOperation is true,
        /// labor is scaled by UnattendedPercentage / 100.
        /// </summary>
        public decimal CalculateRunLaborCost(decimal runTime)
        {
            decimal runLaborCost = 0;
            decimal employeeRate;
            decimal employeeOverHeadRate;
            decimal employees;
            decimal unattendedPercentage;

            // Employee Rate.
            employeeRate = 0;
            if (this.RunEmployeeRate != null)
            {
                employeeRate = this.RunEmployeeRate.Value;
            }

            // Employee Over Head Rate.
            employeeOverHeadRate = 0;
            if (this.RunEmployeeOverHeadRate != null)
            {
                employeeOverHeadRate = this.RunEmployeeOverHeadRate.Value;
            }

            // Employees.
            employees = 0;
            if (this.RunEmployees != null)
            {
                employees = this.RunEmployees.Value;
            }

            if (employees < 1)
            {
                employees = 1;
            }

            // A null UnattendedOperation compares as not true and takes the attended branch.
            if (this.UnattendedOperation == true)
            {
                // If unattended operation is on but no percentage is set, the factor stays 0, so
                // run labor cost becomes 0.
                unattendedPercentage = 0;
                if (this.UnattendedPercentage != null)
                {
                    unattendedPercentage = this.UnattendedPercentage.Value / 100;
                }

                // Example: 40 per hour, 1 employee, 25 percent and a runTime of 30 give 40 × 1 ×
                // 0.25 × 0.5 = 5.
                runLaborCost = (employeeRate + employeeOverHeadRate) * employees * unattendedPercentage * (runTime / 60M);
            }
            else
            {
                runLaborCost = (employeeRate + employeeOverHeadRate) * employees * (runTime / 60M);
            }

            return runLaborCost;
        }

        /// <summary>
        /// Works like CalculateSetupEquipmentCharge on RunOperationOverHeadRate, with a null rate
        /// giving 0.
        /// </summary>
        public decimal CalculateRunEquipmentCharge(decimal runTime)
        {
            decimal runEquipmentCharge = 0;
            decimal operationOverHeadRate = 0;

            // Operation Over Head Rate.
            operationOverHeadRate = 0;
            if (this.RunOperationOverHeadRate != null)
            {
                operationOverHeadRate = this.RunOperationOverHeadRate.Value;
            }

            runEquipmentCharge = operationOverHeadRate * (runTime / 60M);
            // Also stores the charge on the entity, so any call, even a trial with another run
            // time, replaces RunEquipmentCharge.
            this.RunEquipmentCharge = runEquipmentCharge;

            return runEquipmentCharge;
        }

        /// <summary>
        /// Adds the two passed-in values. Like CalculateSetupCost, it reads no fields.
        /// </summary>
        public decimal CalculateRunCost(decimal runLaborCost, decimal runEquipmentCharge)
        {
            decimal runCost = 0;
            runCost = runLaborCost + runEquipmentCharge;
            return runCost;
        }

        /// <summary>
        /// Computed straight from the Run* fields, independently of CalculateRunLaborCost, so both
        /// must be changed together. The markup applies to the whole hourly sum.
        /// </summary>
        public decimal CalculateRunPrice(decimal runTime)
        {
            decimal runPrice = 0;
            decimal employeeRate = 0;
            decimal employeeOverHeadRate = 0;
            decimal employees = 0;
            decimal operationOverHeadRate = 0;
            decimal operationProfitRate = 0;
            decimal markupPercentage = 0;
            decimal unattendedPercentage = 0;

            // Operation Over Head Rate.
            operationOverHeadRate = 0;
            if (this.RunOperationOverHeadRate != null)
            {
                operationOverHeadRate = this.RunOperationOverHeadRate.Value;
            }

            // Operation Profit Rate.
            operationProfitRate = 0;
            if (this.RunOperationProfitRate != null)
            {
                operationProfitRate = this.RunOperationProfitRate.Value;
            }

            // Markup Percentage.
            markupPercentage = 0;
            if (this.RunMarkupPercentage != null)
            {
                markupPercentage = this.RunMarkupPercentage.Value;
            }

            // Employee Rate.
            employeeRate = 0;
            if (this.RunEmployeeRate != null)
            {
                employeeRate = this.RunEmployeeRate.Value;
            }

            // Employee Over Head Rate.
            employeeOverHeadRate = 0;
            if (this.RunEmployeeOverHeadRate != null)
            {
                employeeOverHeadRate = this.RunEmployeeOverHeadRate.Value;
            }

            // Employees.
            employees = 0;
            if (this.RunEmployees != null)
            {
                employees = this.RunEmployees.Value;
            }

            if (employees < 1)
            {
                employees = 1;
            }

            // Unattended Percentage.
            if (this.UnattendedOperation == true)
            {
                unattendedPercentage = 0;
                if (this.UnattendedPercentage != null)
                {
                    unattendedPercentage = this.UnattendedPercentage.Value / 100;
                }

                runPrice = ((employeeRate + employeeOverHeadRate) * employees * unattendedPercentage + operationOverHeadRate + operationProfitRate) * (runTime / 60M) * ((markupPercentage / 100) + 1);
            }
            else
            {
                runPrice = ((employeeRate + employeeOverHeadRate) * employees + operationOverHeadRate + operationProfitRate) * (runTime / 60M) * ((markupPercentage / 100) + 1);
            }

            return runPrice;
        }

        #endregion

        #region Setup, Operation and Run

        /// <summary>
        /// A null item changes nothing. Otherwise the item's attributes are copied over those
        /// already on the assembly, and then its breakouts are copied.
        /// </summary>
        public void CopyFromItem(Item item)
        {
            if (item == null)
            {
                return;
            }

            this.VendorUnit = item.VendorUnit;
            this.GrainDirection = item.GrainDirection;
            this.Thickness = item.Thickness;
            this.Tolerance = item.Tolerance;
            this.WeightFactor = item.WeightFactor;
            this.StockWidth = item.StockWidth;
            this.StockLength = item.StockLength;
            this.LeadTime = item.LeadTime;
            this.SetupCharge = item.SetupCharge;
            this.MinimumCharge = item.MinimumCharge;
            this.UnitOfMeasureSet = item.UnitOfMeasureSet;
            this.CalculationType = item.CalculationType;

            // Breakouts.
            this.CopyBreakOutFromItem(item);
        }

        /// <summary>
        /// Copies the eight quantity, price and markup slots from the item. Each non-null price is
        /// increased by the commodity price plus its commodity percentage. A null item leaves every
        /// slot as it was.
        /// </summary>
        public void CopyBreakOutFromItem(Item item)
        {
            if (item != null)
            {
                // A null CommodityPrice or CommodityPercentage counts as 0, so without a commodity
                // price the item's prices are copied unchanged.
                decimal commodityPrice = 0;
                if (item.CommodityPrice != null)
                {
                    commodityPrice = item.CommodityPrice.Value;
                }

                decimal commodityPercentage = 0;
                if (item.CommodityPercentage != null)
                {
                    commodityPercentage = item.CommodityPercentage.Value;
                }

                this.Quantity1 = item.Quantity1;
                if (item.Price1 != null)
                {
                    // Price = item price + commodity price × (1 + commodity percentage / 100). For
                    // example, 10 + 2 × 1.25 = 12.5. The same surcharge is added to every slot.
                    this.Price1 = item.Price1.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    // A slot with no item price stays null. The commodity surcharge is not added
                    // to it, which keeps the slot empty for SortBreakOuts.
                    this.Price1 = null;
                }

                this.MarkupPercentage1 = item.MarkupPercentage1;
                this.Quantity2 = item.Quantity2;
                if (item.Price2 != null)
                {
                    this.Price2 = item.Price2.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price2 = null;
                }

                this.MarkupPercentage2 = item.MarkupPercentage2;
                this.Quantity3 = item.Quantity3;
                if (item.Price3 != null)
                {
                    this.Price3 = item.Price3.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price3 = null;
                }

                this.MarkupPercentage3 = item.MarkupPercentage3;
                this.Quantity4 = item.Quantity4;
                if (item.Price4 != null)
                {
                    this.Price4 = item.Price4.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price4 = null;
                }

                this.MarkupPercentage4 = item.MarkupPercentage4;
                this.Quantity5 = item.Quantity5;
                if (item.Price5 != null)
                {
                    this.Price5 = item.Price5.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price5 = null;
                }

                this.MarkupPercentage5 = item.MarkupPercentage5;
                this.Quantity6 = item.Quantity6;
                if (item.Price6 != null)
                {
                    this.Price6 = item.Price6.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price6 = null;
                }

                this.MarkupPercentage6 = item.MarkupPercentage6;
                this.Quantity7 = item.Quantity7;
                if (item.Price7 != null)
                {
                    this.Price7 = item.Price7.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price7 = null;
                }

                this.MarkupPercentage7 = item.MarkupPercentage7;
                this.Quantity8 = item.Quantity8;
                if (item.Price8 != null)
                {
                    this.Price8 = item.Price8.Value + (commodityPrice * ((commodityPercentage / 100) + 1));
                }
                else
                {
                    this.Price8 = null;
                }

                this.MarkupPercentage8 = item.MarkupPercentage8;
            }
        }

        /// <summary>
        /// A null vendor changes nothing. Otherwise the vendor's Party and all eight slots are
        /// copied as they are, with no commodity surcharge, replacing every slot even where the
        /// vendor's values are null.
        /// </summary>
        public void CopyBreakOutFromItemVendor(ItemVendor itemVendor)
        {
            if (itemVendor == null)
            {
                return;
            }

            this.Party = itemVendor.Party;
            this.Quantity1 = itemVendor.Quantity1;
            this.Price1 = itemVendor.Price1;
            this.MarkupPercentage1 = itemVendor.MarkupPercentage1;
            this.Quantity2 = itemVendor.Quantity2;
            this.Price2 = itemVendor.Price2;
            this.MarkupPercentage2 = itemVendor.MarkupPercentage2;
            this.Quantity3 = itemVendor.Quantity3;
            this.Price3 = itemVendor.Price3;
            this.MarkupPercentage3 = itemVendor.MarkupPercentage3;
            this.Quantity4 = itemVendor.Quantity4;
            this.Price4 = itemVendor.Price4;
            this.MarkupPercentage4 = itemVendor.MarkupPercentage4;
            this.Quantity5 = itemVendor.Quantity5;
            this.Price5 = itemVendor.Price5;
            this.MarkupPercentage5 = itemVendor.MarkupPercentage5;
            this.Quantity6 = itemVendor.Quantity6;
            this.Price6 = itemVendor.Price6;
            this.MarkupPercentage6 = itemVendor.MarkupPercentage6;
            this.Quantity7 = itemVendor.Quantity7;
            this.Price7 = itemVendor.Price7;
            this.MarkupPercentage7 = itemVendor.MarkupPercentage7;
            this.Quantity8 = itemVendor.Quantity8;
            this.Price8 = itemVendor.Price8;
            this.MarkupPercentage8 = itemVendor.MarkupPercentage8;
        }

        /// <summary>
        /// The copies the quoting screens make: the break markups stay only where the division
        /// shows markups on bill-of-material items, else they are 0.
        /// </summary>
        public void CopyFromItem(Item item, bool showMarkup)
        {
            // The markups are zeroed only after the copy, so they overwrite the copied values. A
            // null item skips the zeroing and leaves the existing markups as they were.
            this.CopyFromItem(item);
            if (item != null && !showMarkup)
                this.ZeroBreakOutMarkups();
        }

        public void CopyBreakOutFromItem(Item item, bool showMarkup)
        {
            this.CopyBreakOutFromItem(item);
            if (item != null && !showMarkup)
                this.ZeroBreakOutMarkups();
        }

        public void CopyBreakOutFromItemVendor(ItemVendor itemVendor, bool showMarkup)
        {
            this.CopyBreakOutFromItemVendor(itemVendor);
            if (itemVendor != null && !showMarkup)
                this.ZeroBreakOutMarkups();
        }

        /// <summary>
        /// Sets all eight markups to 0 rather than null. SortBreakOuts skips only slots whose three
        /// values are all null, so a slot holding only this 0 is kept. That slot gets quantity 1
        /// unless an earlier slot already has quantity 1.
        /// </summary>
        private void ZeroBreakOutMarkups()
        {
            this.MarkupPercentage1 = this.MarkupPercentage2 = this.MarkupPercentage3 = this.MarkupPercentage4 =
                this.MarkupPercentage5 = this.MarkupPercentage6 = this.MarkupPercentage7 = this.MarkupPercentage8 = 0;
        }

        /// <summary>
        /// Sort break outs.
        /// </summary>
        public void SortBreakOuts()
        {
            // Reads the eight slots by building their property names, so renaming any Quantity,
            // Price or MarkupPercentage property makes GetProperty return null and the GetValue
            // call fail.
            Type quoteAssemblyType = this.GetType();

            List<BreakOut> breakOutList = new List<BreakOut>();
            int quantityCount = 8;
            for (int i = 1; i <= quantityCount; i++)
            {
                PropertyInfo quantityProperty = quoteAssemblyType.GetProperty("Quantity" + i.ToString());
                PropertyInfo priceProperty = quoteAssemblyType.GetProperty("Price" + i.ToString());
                PropertyInfo markupPercentageProperty = quoteAssemblyType.GetProperty("MarkupPercentage" + i.ToString());

                BreakOut newBreakOut = new BreakOut();
                newBreakOut.Quantity = (decimal?)quantityProperty.GetValue(this, null);
                newBreakOut.Price = (decimal?)priceProperty.GetValue(this, null);
                newBreakOut.MarkupPercentage = (decimal?)markupPercentageProperty.GetValue(this, null);

                // A slot whose three values are all null is treated as empty and dropped.
                if (newBreakOut.Quantity == null && newBreakOut.Price == null && newBreakOut.MarkupPercentage == null)
                {
                    continue;
                }

                // A break with a price or markup but no quantity is treated as quantity 1.
                if (newBreakOut.Quantity == null)
                {
                    newBreakOut.Quantity = 1;
                }

                // When two slots have the same quantity, the lower-numbered one wins and the later
                // one's price and markup are discarded.
                BreakOut sameQuantityBreakOut = breakOutList.Where(breakOut1 => breakOut1.Quantity == newBreakOut.Quantity).FirstOrDefault();
                if (sameQuantityBreakOut == null)
                {
                    breakOutList.Add(newBreakOut);
                }
            }

            // Example: slots holding (10, 5), (1, 8) and (10, 4) become (1, 8) and (10, 5) in
            // slots 1 and 2.
            breakOutList = breakOutList.OrderBy(breakOut1 => breakOut1.Quantity).ToList();

            // Copy the breakouts to the current quote assembly.
            int breakOutCount = breakOutList.Count;
            // The sorted breaks are packed into the lowest slots, and every slot past them is set
            // to null, so emptied or duplicate slots disappear.
            for (int i = 1; i <= 8; i++)
            {
                PropertyInfo quantityProperty = quoteAssemblyType.GetProperty("Quantity" + i.ToString());
                PropertyInfo priceProperty = quoteAssemblyType.GetProperty("Price" + i.ToString());
                PropertyInfo markupPercentageProperty = quoteAssemblyType.GetProperty("MarkupPercentage" + i.ToString());

                int breakOutIndex = i - 1;
                if (breakOutIndex < breakOutCount)
                {
                    BreakOut breakOut = breakOutList[breakOutIndex];

                    quantityProperty.SetValue(this, breakOut.Quantity, null);
                    priceProperty.SetValue(this, breakOut.Price, null);
                    markupPercentageProperty.SetValue(this, breakOut.MarkupPercentage, null);
                }
                else
                {
                    quantityProperty.SetValue(this, null, null);
                    priceProperty.SetValue(this, null, null);
                    markupPercentageProperty.SetValue(this, null, null);
                }
            }
        }

        #endregion

        #region Child

        /// <summary>
        /// Get child quote assemblies.
        /// </summary>
        /// <param name="quoteAssemblyList">Quote assembly list.</param>
        /// <param name="childQuoteAssemblyList">Child quote assmebly list that is being returned.</param>
        /// <param name="quoteAssembly">A quote assembly in quote assembly list.</param>
        /// <param name="includeSubChild">Indication of including the child of the child quote assembly.</param>
        public static void GetChildQuoteAssembly(List<QuoteAssembly> quoteAssemblyList, List<QuoteAssembly> childQuoteAssemblyList, QuoteAssembly quoteAssembly, bool includeSubChild)
        {
            // Adds to childQuoteAssemblyList, depth first, each direct child of quoteAssembly in
            // list order, or each root assembly when quoteAssembly is null. Each child is followed
            // at once by its own descendants. Nothing is done if either list is null.
            if (quoteAssemblyList != null && childQuoteAssemblyList != null)
            {
                List<QuoteAssembly> childQuoteAssemblyListCurrentLevel = null;
                if (quoteAssembly != null)
                {
                    // Children are matched by comparing ParentQuoteAssemblyFK with the parent's Id
                    // across the whole flat list.
                    childQuoteAssemblyListCurrentLevel = quoteAssemblyList.Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == quoteAssembly.Id).ToList();
                }
                else
                {
                    childQuoteAssemblyListCurrentLevel = quoteAssemblyList.Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == null).ToList();
                }

                int childQuoteAssembyCountCurrentLevel = childQuoteAssemblyListCurrentLevel.Count;
                for (int i = 0; i < childQuoteAssembyCountCurrentLevel; i++)
                {
                    QuoteAssembly childQuoteAssemblyCurrentLevel = childQuoteAssemblyListCurrentLevel[i];
                    childQuoteAssemblyList.Add(childQuoteAssemblyCurrentLevel);

                    // If current child is not an operation then get its children.
                    if (includeSubChild && !childQuoteAssemblyCurrentLevel.IsQuoteAssemblyOperation)
                    {
                        Quote childQuote = childQuoteAssemblyCurrentLevel.ItemQuote;
                        if (childQuote != null)
                        {
                            GetChildQuoteAssembly(quoteAssemblyList, childQuoteAssemblyList, childQuoteAssemblyCurrentLevel, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards with all three include flags set to true and subLevels set to -1.
        /// </summary>
        public static void CopyQuoteAssembly(List<QuoteAssembly> sourceQuoteAssemblyList, List<QuoteAssembly> destinationQuoteAssemblyList, QuoteAssembly sourceQuoteAssembly, QuoteAssembly destinationQuoteAssembly)
        {
            QuoteAssembly.CopyQuoteAssembly(sourceQuoteAssemblyList, destinationQuoteAssemblyList, sourceQuoteAssembly, destinationQuoteAssembly, true, true, true, -1);
        }

        /// <summary>
        /// Forwards with all three include flags set to true and the given subLevels.
        /// </summary>
        public static void CopyQuoteAssembly(List<QuoteAssembly> sourceQuoteAssemblyList, List<QuoteAssembly> destinationQuoteAssemblyList, QuoteAssembly sourceQuoteAssembly, QuoteAssembly destinationQuoteAssembly, int subLevels)
        {
            QuoteAssembly.CopyQuoteAssembly(sourceQuoteAssemblyList, destinationQuoteAssemblyList, sourceQuoteAssembly, destinationQuoteAssembly, true, true, true, subLevels);
        }

        /// <summary>
        /// Forwards the given include flags with subLevels set to -1.
        /// </summary>
        public static void CopyQuoteAssembly(List<QuoteAssembly> sourceQuoteAssemblyList, List<QuoteAssembly> destinationQuoteAssemblyList, QuoteAssembly sourceQuoteAssembly, QuoteAssembly destinationQuoteAssembly, bool includeOperationWhenCopy, bool includeChildQuoteWhenCopy, bool includeBillOfMaterialWhenCopy)
        {
            QuoteAssembly.CopyQuoteAssembly(sourceQuoteAssemblyList, destinationQuoteAssemblyList, sourceQuoteAssembly, destinationQuoteAssembly, includeOperationWhenCopy, includeChildQuoteWhenCopy, includeBillOfMaterialWhenCopy, -1);
        }

        #endregion
    }
}
