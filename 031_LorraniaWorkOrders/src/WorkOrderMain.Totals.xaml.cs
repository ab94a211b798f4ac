/*
 * Fills the work order form's numeric boxes from the work order's stored totals, then derives a
 * per-unit cost and an inventory footer. SetupTotals copies actual, rework, estimated and summary
 * figures from WorkOrder.WorkOrderTotal, then calls SetCostingTextBoxes and RecalculateFooterInfo.
 * SetCostingTextBoxes shows precomputed percentages and variances and computes a cost per unit
 * from seven actual cost components. The quantity it divides by depends on the status code.
 * RecalculateFooterInfo shows the item's on-hand, demand and work-in-process quantities, writing
 * zeros when the work order, its item or the item's inventory is missing. All three methods share
 * only the WorkOrder property and the form's text box fields.
 */
namespace Lorrania.WorkOrders
{
    using Lorrania.BusinessObjects;

    public partial class WorkOrderMain
    {
        /// <summary>
        /// SetupTotals reads WorkOrder.WorkOrderTotal with no null check, so WorkOrder and its
        /// total must both be set before it runs. The two helpers it calls at the end do their own
        /// null checks.
        /// </summary>
        private void SetupTotals()
        {
            // Actual figures are copied as stored, and the business object supplies every value.
            // No value is computed or rounded here.
            lasWorkedDateTextBox.Value = WorkOrder.WorkOrderTotal.LastWorkedDate;
            quantityCompletedTextBox.Value = WorkOrder.WorkOrderTotal.QuantityCompleted;
            actualHoursTextBox.Value = WorkOrder.WorkOrderTotal.TotalActualHours;
            directLaborTextBox.Value = WorkOrder.WorkOrderTotal.DirectLabor;
            employeeOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.EmployeeOverhead;
            workCenterOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.WorkCenterOverhead;
            materialCostsTextBox.Value = WorkOrder.WorkOrderTotal.MaterialCosts;
            hardwareCostsTextBox.Value = WorkOrder.WorkOrderTotal.HardwareCosts;
            outsideProcessingCostsTextBox.Value = WorkOrder.WorkOrderTotal.OutsideProcessingCosts;
            productCostsTextBox.Value = WorkOrder.WorkOrderTotal.ProductCosts;
            salesCommissionsTextBox.Value = WorkOrder.WorkOrderTotal.SalesCommissions;
            
            // The rework group adds profit and sales revenue boxes, which the actual group above
            // does not fill.
            reworkHoursTextBox.Value = WorkOrder.WorkOrderTotal.TotalReworkHours;
            reworkDirectLaborTextBox.Value = WorkOrder.WorkOrderTotal.DirectLaborRework;
            reworkEmployeeOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.EmployeeOverheadRework;
            reworkWorkCenterOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.WorkCenterOverheadRework;
            reworkMaterialCostsTextBox.Value = WorkOrder.WorkOrderTotal.MaterialCostsRework;
            reworkHardwareCostsTextBox.Value = WorkOrder.WorkOrderTotal.HardwareCostsRework;
            reworkOutsideProcessingCostsTextBox.Value = WorkOrder.WorkOrderTotal.OutsideProcessingCostsRework;
            reworkProductCostsTextBox.Value = WorkOrder.WorkOrderTotal.ProductCostsRework;
            reworkSalesCommissionsTextBox.Value = WorkOrder.WorkOrderTotal.SalesCommissionsRework;
            reworkProfitTextBox.Value = WorkOrder.WorkOrderTotal.ProfitRework;
            reworkSalesRevenuesTextBox.Value = WorkOrder.WorkOrderTotal.SalesRevenuesRework;

            // The estimated group mirrors the rework group field for field, including profit and
            // sales revenues.
            estimatedHoursTextBox.Value = WorkOrder.WorkOrderTotal.TotalEstimatedHours;
            estimatedDirectLaborTextBox.Value = WorkOrder.WorkOrderTotal.DirectLaborEstimated;
            estimatedEmployeeOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.EmployeeOverheadEstimated;
            estimatedWorkCenterOverHeadTextBox.Value = WorkOrder.WorkOrderTotal.WorkCenterOverheadEstimated;
            estimatedMaterialCostsTextBox.Value = WorkOrder.WorkOrderTotal.MaterialCostsEstimated;
            estimatedHardwareCostsTextBox.Value = WorkOrder.WorkOrderTotal.HardwareCostsEstimated;
            estimatedOutsideProcessingCostsTextBox.Value = WorkOrder.WorkOrderTotal.OutsideProcessingCostsEstimated;
            estimatedProductCostsTextBox.Value = WorkOrder.WorkOrderTotal.ProductCostsEstimated;
            estimatedSalesCommissionsTextBox.Value = WorkOrder.WorkOrderTotal.SalesCommissionsEstimated;
            estimatedProfitTextBox.Value = WorkOrder.WorkOrderTotal.ProfitEstimated;
            estimatedSalesRevenuesTextBox.Value = WorkOrder.WorkOrderTotal.SalesRevenuesEstimated;

            // Labor and bill-of-material totals come already summed from WorkOrderTotal. They are
            // not rebuilt from the component boxes above.
            totalLaborActualTextBox.Value = WorkOrder.WorkOrderTotal.TotalLaborActual;
            totalLaborReworkTextBox.Value = WorkOrder.WorkOrderTotal.TotalLaborRework;
            totalLaborEstimatedTextBox.Value = WorkOrder.WorkOrderTotal.TotalLaborEstimated;

            totalBillOfMaterialActualTextBox.Value = WorkOrder.WorkOrderTotal.TotalBillOfMaterialActual;
            totalBillOfMaterialRewordTextBox.Value = WorkOrder.WorkOrderTotal.TotalBillOfMaterialRework;
            totalBillOfMaterialEstimatedTextBox.Value = WorkOrder.WorkOrderTotal.TotalBillOfMaterialEstimated;

            // Both helpers read from the business objects, not from the boxes just filled, so
            // their results don't depend on the copying above.
            SetCostingTextBoxes();
            RecalculateFooterInfo();
        }

        /// <summary>
        /// Fills the percentage, variance and each-cost boxes. When WorkOrder or its total is null,
        /// nothing is written, and these boxes keep whatever they showed before.
        /// </summary>
        private void SetCostingTextBoxes()
        {
            if (this.WorkOrder != null && this.WorkOrder.WorkOrderTotal != null)
            {
                WorkOrderTotal workOrderTotal = this.WorkOrder.WorkOrderTotal;

                // Percentages and variances are read as ready-made properties of WorkOrderTotal.
                // This method does no arithmetic for them.
                this.varianceHoursTextBox.Value = workOrderTotal.VarianceHours;

                this.percentageDirectLaborTextBox.Value = workOrderTotal.PercentageDirectLabor;
                this.varianceDirectLaborTextBox.Value = workOrderTotal.VarianceDirectLabor;

                this.percentageEmployeeOverHeadTextBox.Value = workOrderTotal.PercentageEmployeeOverHead;
                this.varianceEmployeeOverHeadTextBox.Value = workOrderTotal.VarianceEmployeeOverHead;

                this.percentageWorkCenterOverHeadTextBox.Value = workOrderTotal.PercentageWorkCenterOverHead;
                this.varianceWorkCenterOverHeadTextBox.Value = workOrderTotal.VarianceWorkCenterOverHead;

                this.percentageMaterialCostsTextBox.Value = workOrderTotal.PercentageMaterialCosts;
                this.varianceMaterialCostsTextBox.Value = workOrderTotal.VarianceMaterialCosts;

                this.percentageHardwareCostsTextBox.Value = workOrderTotal.PercentageHardwareCosts;
                this.varianceHardwareCostsTextBox.Value = workOrderTotal.VarianceHardwareCosts;

                this.percentageOutsideProcessingCostsTextBox.Value = workOrderTotal.PercentageOutsideProcessingCosts;
                this.varianceOutsideProcessingCostsTextBox.Value = workOrderTotal.VarianceOutsideProcessingCosts;

                this.percentageProductCostsTextBox.Value = workOrderTotal.PercentageProductCosts;
                this.varianceProductCostsTextBox.Value = workOrderTotal.VarianceProductCosts;

                // The property names on this line are spelled "Commisions", unlike the text box
                // names, and must be used as they stand.
                this.percentageSalesCommissionsTextBox.Value = workOrderTotal.PercentageSalesCommisions;
                this.varianceSalesCommissionsTextBox.Value = workOrderTotal.VarianceSalesCommisions;

                this.percentageProfitTextBox.Value = workOrderTotal.PercentageProfit;
                this.varianceProfitTextBox.Value = workOrderTotal.VarianceProfit;

                this.percentageSalesRevenuesTextBox.Value = workOrderTotal.PercentageSalesRevenues;
                this.varianceSalesRevenuesTextBox.Value = workOrderTotal.VarianceSalesRevenues;

                // Each stays 0 unless a nonzero quantity is found, so the box shows 0 instead of
                // dividing by zero.
                decimal each = 0;
                decimal quantity = 0;
                // With no status, quantity stays 0, and the each cost shown is 0.
                if (this.WorkOrder.WorkOrderStatus != null)
                {
                    // A status code of exactly "002" divides by the work order's QuantityFab. Any
                    // other code divides by the completed quantity from the totals. In either
                    // case, a null quantity leaves the divisor at 0.
                    if (this.WorkOrder.WorkOrderStatus.Code == "002")
                    {
                        if (this.WorkOrder.QuantityFab != null)
                        {
                            quantity = (decimal) this.WorkOrder.QuantityFab;
                        }
                    }
                    else 
                    {
                        if (workOrderTotal.QuantityCompleted != null)
                        {
                            quantity = (decimal) workOrderTotal.QuantityCompleted;
                        }
                    }
                }

                // This guard is the only protection against division by zero. A negative quantity
                // still passes it and gives a negative each cost.
                if (quantity != 0)
                {
                    // A null cost component counts as 0, so a missing figure lowers the sum rather
                    // than blocking the result.
                    decimal dLabor = 0;
                    if (workOrderTotal.DirectLabor != null)
                    {
                        dLabor = (decimal) workOrderTotal.DirectLabor;
                    }
                    decimal eOverhead = 0;
                    if (workOrderTotal.EmployeeOverhead != null)
                    {
                        eOverhead = (decimal) workOrderTotal.EmployeeOverhead;
                    }
                    decimal wOverhead = 0;
                    if (workOrderTotal.WorkCenterOverhead != null)
                    {
                        wOverhead = (decimal) workOrderTotal.WorkCenterOverhead;
                    }
                    decimal cMaterial = 0;
                    if (workOrderTotal.MaterialCosts != null)
                    {
                        cMaterial = (decimal) workOrderTotal.MaterialCosts;
                    }
                    decimal cHardWare = 0;
                    if (workOrderTotal.HardwareCosts != null)
                    {
                        cHardWare = (decimal) workOrderTotal.HardwareCosts;
                    }
                    decimal cOutSide = 0;
                    if (workOrderTotal.OutsideProcessingCosts != null)
                    {
                        cOutSide = (decimal) workOrderTotal.OutsideProcessingCosts;
                    }
                    decimal cProduct = 0;
                    if (workOrderTotal.ProductCosts != null)
                    {
                        cProduct = (decimal)workOrderTotal.ProductCosts;
                    }
                    // Sales commissions are not part of the sum. For example, labor 100, employee
                    // overhead 20, work center overhead 30, material 200, hardware 10, outside
                    // processing 0 and product 40 total 400. With a quantity of 8, each is 400 / 8
                    // = 50.
                    each = (dLabor + eOverhead + wOverhead + cMaterial + cHardWare + cOutSide + cProduct) / quantity;
                }

                 // This box is written on every pass through this block, including when each is 0,
                 // so an earlier value is always replaced.
                 this.eachCostTextBox.Value = each;
            }
        }

        /// <summary>
        /// Shows inventory figures for the work order's item. It follows WorkOrder, then Item, then
        /// ItemInventory, and stops at the first null link.
        /// </summary>
        private void RecalculateFooterInfo()
        {
            if (this.WorkOrder != null)
            {
                if (WorkOrder.Item != null)
                {
                    if (WorkOrder.Item.ItemInventory != null)
                    {
                        // A null quantity on hand shows as 0, the same as demand and work in
                        // process below.
                        decimal itemOnHand = 0;
                        if (WorkOrder.Item.ItemInventory.QuantityOnHand != null)
                        {
                            itemOnHand = (decimal) WorkOrder.Item.ItemInventory.QuantityOnHand;
                        }
                        this.itemOnHandTextBox.Value = itemOnHand;

                        decimal itemDemand = 0;
                        if (WorkOrder.Item.ItemInventory.QuantityDemand != null)
                        {
                            itemDemand = (decimal) WorkOrder.Item.ItemInventory.QuantityDemand;
                        }
                        this.itemDemandTextBox.Value = itemDemand;

                        decimal itemWIP = 0;
                        if (WorkOrder.Item.ItemInventory.QuantityWorkInProcess != null)
                        {
                            itemWIP = (decimal) WorkOrder.Item.ItemInventory.QuantityWorkInProcess;
                        }
                        this.itemWIPTextBox.Value = itemWIP;
                    }
                    else
                    {
                        // The inventory record is missing, so all three boxes are set to 0. This
                        // keeps figures from an earlier load from staying in the footer.
                        this.itemOnHandTextBox.Value = 0;
                        this.itemDemandTextBox.Value = 0;
                        this.itemWIPTextBox.Value = 0;
                    }
                }
                else
                {
                    // There is no item, so the footer is zeroed the same way as when the inventory
                    // record is missing.
                    this.itemOnHandTextBox.Value = 0;
                    this.itemDemandTextBox.Value = 0;
                    this.itemWIPTextBox.Value = 0;
                }
            }
            else
            {
                // There is no work order at all, which is the one case where this method writes
                // zeros without reading anything.
                this.itemOnHandTextBox.Value = 0;
                this.itemDemandTextBox.Value = 0;
                this.itemWIPTextBox.Value = 0;
            }
        }
        
    }
}
