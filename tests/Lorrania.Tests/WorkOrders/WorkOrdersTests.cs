/*
 * Tests the figures behind work order BOM and costing screens. The figures are stock pieces, scrap
 * percentages and piece weights of WorkOrderAssembly and RouterWorkCenter lines, variances and
 * labour totals of WorkOrderTotal, and the schedule detail made by WhiteBoardUtil. The common-part
 * fill of WorkOrderReleaseUtil is tested too. Each assertion is a worked number, so the expected
 * values below show how each calculation combines its inputs.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.WorkOrders.Scheduling.WhiteBoardControls;
using Lorrania.WorkOrders.Util;
using Xunit;

namespace Lorrania.Tests.WorkOrders
{
    /// <summary>
    /// The stock-piece, scrap and weight figures that the work order BOM windows
    /// (WorkOrderAssembly) and the router BOM detail (RouterWorkCenter) show for a material line.
    /// Stock 50 x 100 with blanks 12 x 30 is the common case: 4 x 3 blanks with the grain, 8 x 1 against it.
    /// </summary>
    public class StockPieceTests
    {
        /// <summary>
        /// Uses 50 x 100 stock, 12 x 30 blanks and one part per blank; only the grain flag varies.
        /// </summary>
        private static WorkOrderAssembly Assembly(bool? againstGrain)
        {
            return new WorkOrderAssembly { StockWidth = 50, StockLength = 100, BlankWidth = 12, BlankLength = 30, PartsPerBlank = 1, AgainstGrain = againstGrain };
        }

        [Fact]
        public void WorkOrderAssemblyTilesWholeBlanksWithOrAgainstTheGrain()
        {
            Assert.Equal(12, Assembly(false).CalculateStockPieces());
            Assert.Equal(8, Assembly(true).CalculateStockPieces());
            Assert.Equal(0, Assembly(null).CalculateStockPieces());

            WorkOrderAssembly withSafetyStock = Assembly(false);
            withSafetyStock.SafetyStockWidth = 3;
            withSafetyStock.PartsPerBlank = 1.5m;
            // Safety stock is taken off the width: 47 / 12 gives 3 blanks across and 100 / 30
            // gives 3 along, so 9 blanks. Then 9 * 1.5 = 13.5 is truncated to 13.
            Assert.Equal(13, withSafetyStock.CalculateStockPieces());
        }

        [Fact]
        public void LengthOnlyStockCountsBlanksAfterSafetyStockAndWidthOnlyStockGivesThePartsPerBlank()
        {
            // With length-only stock, (100 - 10) / 30 gives 3 blanks, and 3 blanks * 2 parts gives
            // 6. Width-only stock gives the parts per blank truncated, 2.7 to 2. No stock at all
            // gives 0.
            Assert.Equal(6, new WorkOrderAssembly { StockLength = 100, SafetyStockLength = 10, BlankLength = 30, PartsPerBlank = 2 }.CalculateStockPieces());
            Assert.Equal(2, new WorkOrderAssembly { StockWidth = 50, PartsPerBlank = 2.7m }.CalculateStockPieces());
            Assert.Equal(0, new WorkOrderAssembly { PartsPerBlank = 2 }.CalculateStockPieces());
        }

        [Fact]
        public void RouterWorkCenterTilesBlanksLessTheSafetyStock()
        {
            RouterWorkCenter line = new RouterWorkCenter { StockWidth = 50, StockLength = 100, BlankWidth = 12, BlankLength = 30, PartsPerBlank = 1, AgainstGrain = false, SafetyStockLength = 40 };
            // Safety stock comes off the length. With the grain, 50 / 12 = 4 and (100 - 40) / 30 =
            // 2 give 8 pieces. Against it, 50 / 30 = 1 and 60 / 12 = 5 give 5. An unset grain
            // gives 0.
            Assert.Equal(8, line.CalculateStockPieces());
            line.AgainstGrain = true;
            Assert.Equal(5, line.CalculateStockPieces());
            line.AgainstGrain = null;
            Assert.Equal(0, line.CalculateStockPieces());
        }
    }

    public class ScrapTests
    {
        [Fact]
        public void PartsPerBlankScrapIsTheShareOfTheBlankThePartsLeave()
        {
            // Two 10 x 20 parts use 400 of a 25 x 20 blank's 500, leaving 100 / 500 = 20 percent.
            // With zero parts per blank the result is 0.
            Assert.Equal(20m, new WorkOrderAssembly { PartWidth = 10, PartLength = 20, PartsPerBlank = 2, BlankWidth = 25, BlankLength = 20 }.CalculatePartsPerBlankScrapPercentage());
            Assert.Equal(12.5m, new WorkOrderAssembly { PartLength = 30, BlankLength = 40, PartsPerBlank = 2 }.CalculatePartsPerBlankScrapPercentage());
            Assert.Equal(0m, new WorkOrderAssembly { PartLength = 30, BlankLength = 40, PartsPerBlank = 0 }.CalculatePartsPerBlankScrapPercentage());
            Assert.Equal(20m, new RouterWorkCenter { PartWidth = 10, PartLength = 20, PartsPerBlank = 2, BlankWidth = 25, BlankLength = 20 }.CalculatePartsPerBlankScrapPercentage());
        }

        [Fact]
        public void StockPieceScrapNeedsCountedPiecesAndFollowsTheGrain()
        {
            WorkOrderAssembly assembly = new WorkOrderAssembly { StockWidth = 50, StockLength = 100, BlankWidth = 12, BlankLength = 30, AgainstGrain = false };
            // No scrap is reported until StockPieces is set.
            Assert.Equal(0m, assembly.CalculateStockPiecesScrapPercentage());
            assembly.StockPieces = 12;
            // 12 blanks of 360 use 4320 of the stock's 5000, leaving 13.6 percent. Against the
            // grain only 8 fit, using 2880 and leaving 42.4 percent.
            Assert.Equal(13.6m, assembly.CalculateStockPiecesScrapPercentage());
            assembly.AgainstGrain = true;
            Assert.Equal(42.4m, assembly.CalculateStockPiecesScrapPercentage());
        }

        [Fact]
        public void RouterWorkCenterScrapOfLengthOnlyStockIsTheOffcut()
        {
            // Three 30-long blanks use 90 of 100, so the offcut is 10 percent.
            Assert.Equal(10m, new RouterWorkCenter { StockLength = 100, BlankLength = 30, StockPieces = 3 }.CalculateStockPiecesScrapPercentage());
        }
    }

    public class PieceWeightTests
    {
        private static Item ItemOfType(string code, decimal weight)
        {
            return new Item { ItemType = new ItemType { Code = code }, Weight = weight };
        }

        [Fact]
        public void HardwareWeighsWhatItsItemWeighsAndMaterialSharesTheStockWeight()
        {
            // Code "003" returns the item's weight unchanged and "005" returns 0. For "002" the
            // stock weight is shared out: 100 * 250 / 5000 per blank, divided by 2 parts, gives
            // 2.5. Length-only stock gives 60 * 30 / 120 = 15, and zero parts per blank gives 0.
            Assert.Equal(4m, new WorkOrderAssembly { Item = ItemOfType("003", 4) }.CalculateStockPiecesWeight());
            Assert.Equal(0m, new WorkOrderAssembly { Item = ItemOfType("005", 4) }.CalculateStockPiecesWeight());
            Assert.Equal(2.5m, new WorkOrderAssembly { Item = ItemOfType("002", 100), StockWidth = 50, StockLength = 100, BlankWidth = 10, BlankLength = 25, PartsPerBlank = 2 }.CalculateStockPiecesWeight());
            Assert.Equal(15m, new WorkOrderAssembly { Item = ItemOfType("002", 60), StockLength = 120, BlankLength = 30, PartsPerBlank = 1 }.CalculateStockPiecesWeight());
            Assert.Equal(0m, new WorkOrderAssembly { Item = ItemOfType("002", 60), StockLength = 120, BlankLength = 30, PartsPerBlank = 0 }.CalculateStockPiecesWeight());
        }

        [Fact]
        public void WidthOnlyMaterialWeighsPartAreaByWeightFactorAndThickness()
        {
            // Width-only stock ignores the item weight: the part area 200 * factor 0.5 * thickness
            // 2 gives 200.
            Assert.Equal(200m, new WorkOrderAssembly { Item = ItemOfType("002", 60), StockWidth = 50, PartWidth = 10, PartLength = 20, WeightFactor = 0.5m, Thickness = 2 }.CalculateStockPiecesWeight());
            Assert.Equal(200m, new RouterWorkCenter { Item = ItemOfType("002", 60), StockWidth = 50, PartWidth = 10, PartLength = 20, WeightFactor = 0.5m, Thickness = 2 }.CalculateStockPiecesWeight());
            Assert.Equal(2.5m, new RouterWorkCenter { Item = ItemOfType("002", 100), StockWidth = 50, StockLength = 100, BlankWidth = 10, BlankLength = 25, PartsPerBlank = 2 }.CalculateStockPiecesWeight());
        }
    }

    /// <summary>The totals and variances that the work order's costing tab shows (WorkOrderMain.SetupTotals).</summary>
    public class WorkOrderTotalTests
    {
        [Fact]
        public void VarianceIsActualLessEstimateWithMissingFiguresAsZero()
        {
            // Unset actual figures count as 0: overhead and hardware have only estimates, so their
            // variances are -300.
            WorkOrderTotal total = new WorkOrderTotal { TotalActualHours = 42.5m, TotalEstimatedHours = 40, DirectLabor = 800, DirectLaborEstimated = 1000, EmployeeOverheadEstimated = 300, HardwareCostsEstimated = 300 };
            Assert.Equal(2.5m, total.VarianceHours);
            Assert.Equal(-200m, total.VarianceDirectLabor);
            Assert.Equal(-300m, total.VarianceEmployeeOverHead);
            Assert.Equal(-300m, total.VarianceHardwareCosts);
        }

        [Fact]
        public void PercentageOfTheEstimateIsZeroWithoutAnEstimate()
        {
            WorkOrderTotal total = new WorkOrderTotal { DirectLabor = 150, DirectLaborEstimated = 120, EmployeeOverhead = 90 };
            // 150 / 120 gives 125 percent. The overhead has no estimate, so its percentage is 0
            // rather than a division by zero.
            Assert.Equal(125m, total.PercentageDirectLabor);
            Assert.Equal(0m, total.PercentageEmployeeOverHead);
        }

        [Fact]
        public void LaborTotalsAddDirectLaborAndBothOverheads()
        {
            WorkOrderTotal total = new WorkOrderTotal { DirectLabor = 500, EmployeeOverhead = 75, DirectLaborRework = 20, WorkCenterOverheadRework = 5, DirectLaborEstimated = 400, EmployeeOverheadEstimated = 60, WorkCenterOverheadEstimated = 40 };
            // Actual labour is direct labour plus employee overhead, 500 + 75. Rework is 20 + 5.
            // The estimate adds all three, 400 + 60 + 40.
            Assert.Equal(575m, total.TotalLaborActual);
            Assert.Equal(25m, total.TotalLaborRework);
            Assert.Equal(500m, total.TotalLaborEstimated);
        }
    }

    /// <summary>Slotting a work order operation on a machine of the whiteboard (WhiteboardMain.ScheduleToCurrentMachine).</summary>
    public class WhiteBoardUtilTests
    {
        [Fact]
        public void ScheduleDetailCarriesTheOperationAndItsEstimateInMinutes()
        {
            Machine machine = new Machine();
            Schedule schedule = new Schedule();
            WorkOrderAssemblyData operation = new WorkOrderAssemblyData
            {
                WorkOrderAssembly_WorkOrderAssemblyPK = 17, WorkOrder_WorkOrderNumber = "WO-100", WorkOrderReleaseItem_PartNumber = "P-7",
                WorkOrderAssembly_TotalEstimatedHours = 2.5m
            };

            ScheduleDetail detail = WhiteBoardUtil.CreateScheduleDetail(machine, operation, schedule);

            Assert.Same(machine, detail.Machine);
            Assert.Same(schedule, detail.Schedule);
            Assert.Equal(17, detail.WorkOrderAssemblyFK);
            // 2.5 estimated hours become 150 minutes; a null estimate gives 0.
            Assert.Equal(150, detail.EffortMinutes);
            Assert.Contains("WO-100", detail.Description);
            Assert.Contains("P-7", detail.Description);

            operation.WorkOrderAssembly_TotalEstimatedHours = null;
            Assert.Equal(0, WhiteBoardUtil.CreateScheduleDetail(machine, operation, schedule).EffortMinutes);
        }
    }

    /// <summary>"Manage Fab Quantities For Common Parts" of ReleaseWorkOrder.</summary>
    public class CommonPartFabQuantityTests
    {
        private static WorkOrderRelease Release(int routerId, decimal fab, decimal pull)
        {
            // Sets the same fabrication quantity on all four quantity fields, so the test can
            // check that the fill moves them together.
            return new WorkOrderRelease { RouterFK = routerId, QuantityToFabricate = fab, QuantityHardware = fab, QuantityMaterial = fab, QuantityOutsideProcessing = fab, QuantityToPull = pull };
        }

        [Fact]
        public void CommonPartIsFabricatedByItsFirstReleaseAndPulledByTheOthers()
        {
            WorkOrderRelease workOrder = Release(1, 10, 0);
            WorkOrderRelease first = Release(2, 20, 0), single = Release(3, 5, 0), second = Release(2, 30, 4);
            List<WorkOrderRelease> releases = new List<WorkOrderRelease> { workOrder, first, single, second };

            WorkOrderReleaseUtil.ManageFabQuantitiesForCommonParts(releases);

            // Router 2 appears twice, so the first release fabricates 20 + 30 = 50 on every
            // quantity field.
            Assert.Equal(new decimal?[] { 50, 50, 50, 50 }, new[] { first.QuantityToFabricate, first.QuantityHardware, first.QuantityMaterial, first.QuantityOutsideProcessing });
            // The second release fabricates nothing and adds its 30 to the 4 it already pulled,
            // giving 34.
            Assert.Equal(new decimal?[] { 0, 0, 0, 0, 34 }, new[] { second.QuantityToFabricate, second.QuantityHardware, second.QuantityMaterial, second.QuantityOutsideProcessing, second.QuantityToPull });
            // A router that appears once, and the work order itself, keep their quantities.
            Assert.Equal(5, single.QuantityToFabricate);
            Assert.Equal(10, workOrder.QuantityToFabricate);
        }
    }
}
