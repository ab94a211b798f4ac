/*
 * The rest of the typed data set whose column set-up stands in the two designer pieces (InitVars,
 * InitClass): the data set holding the one table InvoiceQtyRptDataTable, the table's columns,
 * and its row type. InventoryQuantityBarcodeReport is laid out on it; at print time the report is
 * given the rows of the inventory quantity query, a table with the same columns.
 */
using System.Data;

namespace Lorrania.Inventory.Report.Design
{
    public partial class InventoryQuantityReportData : DataSet
    {
        /// <summary>
        /// A new data set always holds exactly one table, created and added here; there is no
        /// constructor that starts empty.
        /// </summary>
        public InventoryQuantityReportData()
        {
            // DataSetName becomes the root element name when the data set is written as XML.
            DataSetName = "InventoryQuantityReportData";
            // Tables.Add rejects a second table with the same name in one data set, so the table
            // gets its name in its own constructor before it is added here.
            Tables.Add(new InvoiceQtyRptDataTableDataTable());
        }

        public partial class InvoiceQtyRptDataTableDataTable : TypedTableBase<InvoiceQtyRptDataTableRow>
        {
            /// <summary>
            /// One field per column, named after a source and a field joined by an underscore; the
            /// columns the quantity report binds (Party_Name, Item_PartNumber, Item_Revision,
            /// Item_Description, Location_Description, ItemInventoryLocation_Quantity,
            /// ItemInventory_QuantityOnHand) are among them.
            /// </summary>
            private DataColumn columnItem_ItemPK;
            private DataColumn columnItem_PartNumber;
            private DataColumn columnItem_Revision;
            private DataColumn columnItem_Description;
            private DataColumn columnItem_OtherDescription;
            private DataColumn columnItem_SerialNumber;
            private DataColumn columnItem_VendorPartNumber;
            private DataColumn columnItem_VendorUnit;
            private DataColumn columnItem_DrawingNumber;
            private DataColumn columnItem_DrawingRevision;
            private DataColumn columnItem_GrainDirection;
            private DataColumn columnItem_Thickness;
            private DataColumn columnItem_Tolerance;
            private DataColumn columnItem_WeightFactor;
            private DataColumn columnItem_StockWidth;
            private DataColumn columnItem_StockLength;
            private DataColumn columnItem_Weight;
            private DataColumn columnItem_SetupCharge;
            private DataColumn columnItem_MinimumCharge;
            private DataColumn columnItem_LeadTime;
            private DataColumn columnItem_Comment;
            private DataColumn columnItem_FixedPrice;
            private DataColumn columnItem_Taxable;
            private DataColumn columnItem_Inventoriable;
            private DataColumn columnItem_MaximumQuantityOnHand;
            private DataColumn columnItem_MinimumQuantityOrder;
            private DataColumn columnItem_ReorderPoint;
            private DataColumn columnItem_ProjectedDays;
            private DataColumn columnItem_ExpectReleaseDays;
            private DataColumn columnItem_InactiveDate;
            /// <summary>
            /// User-defined fields come in four kinds (date, char, decimal), four of each, numbered
            /// 1 to 4.
            /// </summary>
            private DataColumn columnItem_UserDefinedDate1;
            private DataColumn columnItem_UserDefinedDate2;
            private DataColumn columnItem_UserDefinedDate3;
            private DataColumn columnItem_UserDefinedDate4;
            private DataColumn columnItem_UserDefinedChar1;
            private DataColumn columnItem_UserDefinedChar2;
            private DataColumn columnItem_UserDefinedChar3;
            private DataColumn columnItem_UserDefinedChar4;
            private DataColumn columnItem_UserDefinedDecimal1;
            private DataColumn columnItem_UserDefinedDecimal2;
            private DataColumn columnItem_UserDefinedDecimal3;
            private DataColumn columnItem_UserDefinedDecimal4;
            /// <summary>
            /// Eight price breaks follow, each a quantity, a price and a markup percentage with the
            /// same number, from 1 to 8.
            /// </summary>
            private DataColumn columnItem_Quantity1;
            private DataColumn columnItem_Price1;
            private DataColumn columnItem_MarkupPercentage1;
            private DataColumn columnItem_Quantity2;
            private DataColumn columnItem_Price2;
            private DataColumn columnItem_MarkupPercentage2;
            private DataColumn columnItem_Quantity3;
            private DataColumn columnItem_Price3;
            private DataColumn columnItem_MarkupPercentage3;
            private DataColumn columnItem_Quantity4;
            private DataColumn columnItem_Price4;
            private DataColumn columnItem_MarkupPercentage4;
            private DataColumn columnItem_Quantity5;
            private DataColumn columnItem_Price5;
            private DataColumn columnItem_MarkupPercentage5;
            private DataColumn columnItem_Quantity6;
            private DataColumn columnItem_Price6;
            private DataColumn columnItem_MarkupPercentage6;
            private DataColumn columnItem_Quantity7;
            private DataColumn columnItem_Price7;
            private DataColumn columnItem_MarkupPercentage7;
            private DataColumn columnItem_Quantity8;
            private DataColumn columnItem_Price8;
            private DataColumn columnItem_MarkupPercentage8;
            /// <summary>
            /// The location columns give the quantity per inventory location, while
            /// ItemInventory_QuantityOnHand further down is the item's total, so one item can
            /// appear on several rows with the same on-hand figure.
            /// </summary>
            private DataColumn columnItemInventoryLocation_ItemInventoryLocationPK;
            private DataColumn columnItemInventoryLocation_Quantity;
            private DataColumn columnItemInventoryLocation_Container;
            private DataColumn columnLocation_LocationPK;
            private DataColumn columnLocation_Description;
            private DataColumn columnCatalog_CatalogPK;
            private DataColumn columnCatalog_Name;
            private DataColumn columnCatalogCategory_CatalogCategoryPK;
            private DataColumn columnCatalogCategory_Name;
            private DataColumn columnItemClass_Name;
            private DataColumn columnParty_PartyPK;
            private DataColumn columnParty_Name;
            private DataColumn columnItem_ShippingNotes;
            private DataColumn columnItem_ProductDays;
            private DataColumn columnItem_HistoricGrossWeight;
            /// <summary>
            /// The ItemInventory columns hold the item's quantities by kind (on hand, demand, work
            /// in process, pull, ordered, and reserved at the end) and its standard, last and
            /// average cost.
            /// </summary>
            private DataColumn columnItemInventory_ItemInventoryPK;
            private DataColumn columnItemInventory_QuantityOnHand;
            private DataColumn columnItemInventory_QuantityDemand;
            private DataColumn columnItemInventory_QuantityWorkInProcess;
            private DataColumn columnItemInventory_QuantityPull;
            private DataColumn columnItemInventory_QuantityOrdered;
            private DataColumn columnItemInventory_StandardCost;
            private DataColumn columnItemInventory_LastCost;
            private DataColumn columnItemInventory_AverageCost;
            private DataColumn columnItemInventory_LastTransactionDate;
            private DataColumn columnLocationType_LocationPK;
            private DataColumn columnLocationType_Description;
            private DataColumn columnItem_MinimumWeeksSafetyStock;
            private DataColumn columnItem_NumberOfDaysBetweenCycleCounts;
            private DataColumn columnItem_Backflush;
            private DataColumn columnItem_ManufacturedItem;
            private DataColumn columnItem_MPSItem;
            private DataColumn columnItem_Pull;
            private DataColumn columnItem_Purchase;
            private DataColumn columnItem_LastCycleCountDate;
            private DataColumn columnItem_CommodityUnits;
            private DataColumn columnItem_BuildBufferPercentage;
            private DataColumn columnItem_EstimatedAnnualUsage;
            private DataColumn columnItem_OptimumBuildQuantity;
            private DataColumn columnItem_PartPerContainer;
            private DataColumn columnItem_ItemField;
            private DataColumn columnItem_Color;
            private DataColumn columnItem_ProgramNumber;
            private DataColumn columnItem_BuyerIDNumber;
            private DataColumn columnItem_ProductCode;
            private DataColumn columnItem_UPCComsumerPackagingCode;
            private DataColumn columnItem_CommodityCost;
            private DataColumn columnItem_CommodityPercentage;
            private DataColumn columnItem_CommodityPrice;
            /// <summary>
            /// Eight sell price and MSRP pairs, numbered 1 to 8 like the price breaks above.
            /// </summary>
            private DataColumn columnItem_SellPrice1;
            private DataColumn columnItem_MSRP1;
            private DataColumn columnItem_SellPrice2;
            private DataColumn columnItem_MSRP2;
            private DataColumn columnItem_SellPrice3;
            private DataColumn columnItem_MSRP3;
            private DataColumn columnItem_SellPrice4;
            private DataColumn columnItem_MSRP4;
            private DataColumn columnItem_SellPrice5;
            private DataColumn columnItem_MSRP5;
            private DataColumn columnItem_SellPrice6;
            private DataColumn columnItem_MSRP6;
            private DataColumn columnItem_SellPrice7;
            private DataColumn columnItem_MSRP7;
            private DataColumn columnItem_SellPrice8;
            private DataColumn columnItem_MSRP8;
            private DataColumn columnItemInventory_QuantityReserved;
            private DataColumn columnItemInventory_LastOrderDate;

            /// <summary>
            /// The table's name is set before anything else, and the column set-up in InitClass
            /// runs between BeginInit and EndInit, the initialization pair DataTable provides, so
            /// whatever DataTable defers while initializing is completed once, at EndInit.
            /// </summary>
            public InvoiceQtyRptDataTableDataTable()
            {
                TableName = "InvoiceQtyRptDataTable";
                BeginInit();
                InitClass();
                EndInit();
            }

            /// <summary>
            /// DataTable calls this whenever it makes a row, through NewRow or while loading data,
            /// so every row of this table is an InvoiceQtyRptDataTableRow; TypedTableBase uses that
            /// type when it enumerates the rows as typed objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new InvoiceQtyRptDataTableRow(builder);
            }

            /// <summary>
            /// Must name the same type that NewRowFromBuilder creates, because the table uses it
            /// for the typed row arrays it builds.
            /// </summary>
            protected override System.Type GetRowType()
            {
                return typeof(InvoiceQtyRptDataTableRow);
            }
        }

        /// <summary>
        /// The row has no typed accessors, so values are read through the DataRow indexer by column
        /// name or column.
        /// </summary>
        public class InvoiceQtyRptDataTableRow : DataRow
        {
            /// <summary>
            /// Internal, so only this assembly can construct rows directly; other code gets a new
            /// row from the table's NewRow, which goes through NewRowFromBuilder.
            /// </summary>
            internal InvoiceQtyRptDataTableRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
