namespace Lorrania.Inventory.Report.Design.InventoryQuantityReportDataTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class InvoiceQtyRptDataTableTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public InvoiceQtyRptDataTableTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.SqlClient.SqlCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "InvoiceQtyRptDataTable";
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_OtherDescription", "Item_OtherDescription");
            tableMapping.ColumnMappings.Add("Item_SerialNumber", "Item_SerialNumber");
            tableMapping.ColumnMappings.Add("Item_VendorPartNumber", "Item_VendorPartNumber");
            tableMapping.ColumnMappings.Add("Item_VendorUnit", "Item_VendorUnit");
            tableMapping.ColumnMappings.Add("Item_DrawingNumber", "Item_DrawingNumber");
            tableMapping.ColumnMappings.Add("Item_DrawingRevision", "Item_DrawingRevision");
            tableMapping.ColumnMappings.Add("Item_GrainDirection", "Item_GrainDirection");
            tableMapping.ColumnMappings.Add("Item_Thickness", "Item_Thickness");
            tableMapping.ColumnMappings.Add("Item_Tolerance", "Item_Tolerance");
            tableMapping.ColumnMappings.Add("Item_WeightFactor", "Item_WeightFactor");
            tableMapping.ColumnMappings.Add("Item_StockWidth", "Item_StockWidth");
            tableMapping.ColumnMappings.Add("Item_StockLength", "Item_StockLength");
            tableMapping.ColumnMappings.Add("Item_Weight", "Item_Weight");
            tableMapping.ColumnMappings.Add("Item_SetupCharge", "Item_SetupCharge");
            tableMapping.ColumnMappings.Add("Item_MinimumCharge", "Item_MinimumCharge");
            tableMapping.ColumnMappings.Add("Item_LeadTime", "Item_LeadTime");
            tableMapping.ColumnMappings.Add("Item_Comment", "Item_Comment");
            tableMapping.ColumnMappings.Add("Item_FixedPrice", "Item_FixedPrice");
            tableMapping.ColumnMappings.Add("Item_Taxable", "Item_Taxable");
            tableMapping.ColumnMappings.Add("Item_Inventoriable", "Item_Inventoriable");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("Item_ProjectedDays", "Item_ProjectedDays");
            tableMapping.ColumnMappings.Add("Item_ExpectReleaseDays", "Item_ExpectReleaseDays");
            tableMapping.ColumnMappings.Add("Item_InactiveDate", "Item_InactiveDate");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate1", "Item_UserDefinedDate1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate2", "Item_UserDefinedDate2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate3", "Item_UserDefinedDate3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate4", "Item_UserDefinedDate4");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar1", "Item_UserDefinedChar1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar2", "Item_UserDefinedChar2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar3", "Item_UserDefinedChar3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar4", "Item_UserDefinedChar4");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal1", "Item_UserDefinedDecimal1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal2", "Item_UserDefinedDecimal2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal3", "Item_UserDefinedDecimal3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal4", "Item_UserDefinedDecimal4");
            tableMapping.ColumnMappings.Add("Item_Quantity1", "Item_Quantity1");
            tableMapping.ColumnMappings.Add("Item_Price1", "Item_Price1");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage1", "Item_MarkupPercentage1");
            tableMapping.ColumnMappings.Add("Item_Quantity2", "Item_Quantity2");
            tableMapping.ColumnMappings.Add("Item_Price2", "Item_Price2");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage2", "Item_MarkupPercentage2");
            tableMapping.ColumnMappings.Add("Item_Quantity3", "Item_Quantity3");
            tableMapping.ColumnMappings.Add("Item_Price3", "Item_Price3");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage3", "Item_MarkupPercentage3");
            tableMapping.ColumnMappings.Add("Item_Quantity4", "Item_Quantity4");
            tableMapping.ColumnMappings.Add("Item_Price4", "Item_Price4");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage4", "Item_MarkupPercentage4");
            tableMapping.ColumnMappings.Add("Item_Quantity5", "Item_Quantity5");
            tableMapping.ColumnMappings.Add("Item_Price5", "Item_Price5");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage5", "Item_MarkupPercentage5");
            tableMapping.ColumnMappings.Add("Item_Quantity6", "Item_Quantity6");
            tableMapping.ColumnMappings.Add("Item_Price6", "Item_Price6");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage6", "Item_MarkupPercentage6");
            tableMapping.ColumnMappings.Add("Item_Quantity7", "Item_Quantity7");
            tableMapping.ColumnMappings.Add("Item_Price7", "Item_Price7");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage7", "Item_MarkupPercentage7");
            tableMapping.ColumnMappings.Add("Item_Quantity8", "Item_Quantity8");
            tableMapping.ColumnMappings.Add("Item_Price8", "Item_Price8");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage8", "Item_MarkupPercentage8");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_ItemInventoryLocationPK", "ItemInventoryLocation_ItemInventoryLocationPK");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_Quantity", "ItemInventoryLocation_Quantity");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_Container", "ItemInventoryLocation_Container");
            tableMapping.ColumnMappings.Add("Location_LocationPK", "Location_LocationPK");
            tableMapping.ColumnMappings.Add("Location_Description", "Location_Description");
            tableMapping.ColumnMappings.Add("Catalog_CatalogPK", "Catalog_CatalogPK");
            tableMapping.ColumnMappings.Add("Catalog_Name", "Catalog_Name");
            tableMapping.ColumnMappings.Add("CatalogCategory_CatalogCategoryPK", "CatalogCategory_CatalogCategoryPK");
            tableMapping.ColumnMappings.Add("CatalogCategory_Name", "CatalogCategory_Name");
            tableMapping.ColumnMappings.Add("ItemClass_Name", "ItemClass_Name");
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            tableMapping.ColumnMappings.Add("Item_ShippingNotes", "Item_ShippingNotes");
            tableMapping.ColumnMappings.Add("Item_ProductDays", "Item_ProductDays");
            tableMapping.ColumnMappings.Add("Item_HistoricGrossWeight", "Item_HistoricGrossWeight");
            tableMapping.ColumnMappings.Add("ItemInventory_ItemInventoryPK", "ItemInventory_ItemInventoryPK");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityOnHand", "ItemInventory_QuantityOnHand");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityDemand", "ItemInventory_QuantityDemand");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityWorkInProcess", "ItemInventory_QuantityWorkInProcess");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityPull", "ItemInventory_QuantityPull");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityOrdered", "ItemInventory_QuantityOrdered");
            tableMapping.ColumnMappings.Add("ItemInventory_StandardCost", "ItemInventory_StandardCost");
            tableMapping.ColumnMappings.Add("ItemInventory_LastCost", "ItemInventory_LastCost");
            tableMapping.ColumnMappings.Add("ItemInventory_AverageCost", "ItemInventory_AverageCost");
            tableMapping.ColumnMappings.Add("ItemInventory_LastTransactionDate", "ItemInventory_LastTransactionDate");
            tableMapping.ColumnMappings.Add("LocationType_LocationPK", "LocationType_LocationPK");
            tableMapping.ColumnMappings.Add("LocationType_Description", "LocationType_Description");
            tableMapping.ColumnMappings.Add("Item_MinimumWeeksSafetyStock", "Item_MinimumWeeksSafetyStock");
            tableMapping.ColumnMappings.Add("Item_NumberOfDaysBetweenCycleCounts", "Item_NumberOfDaysBetweenCycleCounts");
            tableMapping.ColumnMappings.Add("Item_Backflush", "Item_Backflush");
            tableMapping.ColumnMappings.Add("Item_ManufacturedItem", "Item_ManufacturedItem");
            tableMapping.ColumnMappings.Add("Item_MPSItem", "Item_MPSItem");
            tableMapping.ColumnMappings.Add("Item_Pull", "Item_Pull");
            tableMapping.ColumnMappings.Add("Item_Purchase", "Item_Purchase");
            tableMapping.ColumnMappings.Add("Item_LastCycleCountDate", "Item_LastCycleCountDate");
            tableMapping.ColumnMappings.Add("Item_CommodityUnits", "Item_CommodityUnits");
            tableMapping.ColumnMappings.Add("Item_BuildBufferPercentage", "Item_BuildBufferPercentage");
            tableMapping.ColumnMappings.Add("Item_EstimatedAnnualUsage", "Item_EstimatedAnnualUsage");
            tableMapping.ColumnMappings.Add("Item_OptimumBuildQuantity", "Item_OptimumBuildQuantity");
            tableMapping.ColumnMappings.Add("Item_PartPerContainer", "Item_PartPerContainer");
            tableMapping.ColumnMappings.Add("Item_ItemField", "Item_ItemField");
            tableMapping.ColumnMappings.Add("Item_Color", "Item_Color");
            tableMapping.ColumnMappings.Add("Item_ProgramNumber", "Item_ProgramNumber");
            tableMapping.ColumnMappings.Add("Item_BuyerIDNumber", "Item_BuyerIDNumber");
            tableMapping.ColumnMappings.Add("Item_ProductCode", "Item_ProductCode");
            tableMapping.ColumnMappings.Add("Item_UPCComsumerPackagingCode", "Item_UPCComsumerPackagingCode");
            tableMapping.ColumnMappings.Add("Item_CommodityCost", "Item_CommodityCost");
            tableMapping.ColumnMappings.Add("Item_CommodityPercentage", "Item_CommodityPercentage");
            tableMapping.ColumnMappings.Add("Item_CommodityPrice", "Item_CommodityPrice");
            tableMapping.ColumnMappings.Add("Item_SellPrice1", "Item_SellPrice1");
            tableMapping.ColumnMappings.Add("Item_MSRP1", "Item_MSRP1");
            tableMapping.ColumnMappings.Add("Item_SellPrice2", "Item_SellPrice2");
            tableMapping.ColumnMappings.Add("Item_MSRP2", "Item_MSRP2");
            tableMapping.ColumnMappings.Add("Item_SellPrice3", "Item_SellPrice3");
            tableMapping.ColumnMappings.Add("Item_MSRP3", "Item_MSRP3");
            tableMapping.ColumnMappings.Add("Item_SellPrice4", "Item_SellPrice4");
            tableMapping.ColumnMappings.Add("Item_MSRP4", "Item_MSRP4");
            tableMapping.ColumnMappings.Add("Item_SellPrice5", "Item_SellPrice5");
            tableMapping.ColumnMappings.Add("Item_MSRP5", "Item_MSRP5");
            tableMapping.ColumnMappings.Add("Item_SellPrice6", "Item_SellPrice6");
            tableMapping.ColumnMappings.Add("Item_MSRP6", "Item_MSRP6");
            tableMapping.ColumnMappings.Add("Item_SellPrice7", "Item_SellPrice7");
            tableMapping.ColumnMappings.Add("Item_MSRP7", "Item_MSRP7");
            tableMapping.ColumnMappings.Add("Item_SellPrice8", "Item_SellPrice8");
            tableMapping.ColumnMappings.Add("Item_MSRP8", "Item_MSRP8");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityReserved", "ItemInventory_QuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventory_LastOrderDate", "ItemInventory_LastOrderDate");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = Lorrania.Inventory.Properties.Settings.Default.DRAMETECConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT it.ItemPK AS Item_ItemPK, it.MinimumWeeksSafetyStock AS Item_MinimumWeeksSafetyStock, it.ExpectReleaseDays AS Item_ExpectReleaseDays, it.LeadTime AS Item_LeadTime, it.NumberOfDaysBetweenCycleCounts AS Item_NumberOfDaysBetweenCycleCounts, it.ProjectedDays AS Item_ProjectedDays, it.ProductDays AS Item_ProductDays, it.Backflush AS Item_Backflush, it.Inventoriable AS Item_Inventoriable, it.ManufacturedItem AS Item_ManufacturedItem, it.MPSItem AS Item_MPSItem, it.Pull AS Item_Pull, it.Purchase AS Item_Purchase, it.Taxable AS Item_Taxable, it.InactiveDate AS Item_InactiveDate, it.LastCycleCountDate AS Item_LastCycleCountDate, it.CommodityUnits AS Item_CommodityUnits, it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, it.ReorderPoint AS Item_ReorderPoint, it.Weight AS Item_Weight, it.BuildBufferPercentage AS Item_BuildBufferPercentage, it.EstimatedAnnualUsage AS Item_EstimatedAnnualUsage, it.OptimumBuildQuantity AS Item_OptimumBuildQuantity, it.PartPerContainer AS Item_PartPerContainer, it.StockLength AS Item_StockLength, it.StockWidth AS Item_StockWidth, it.Thickness AS Item_Thickness, it.Tolerance AS Item_Tolerance, it.WeightFactor AS Item_WeightFactor, it.FixedPrice AS Item_FixedPrice, it.HistoricGrossWeight AS Item_HistoricGrossWeight, it.MinimumCharge AS Item_MinimumCharge, it.SetupCharge AS Item_SetupCharge, it.VendorUnit AS Item_VendorUnit, it.DrawingRevision AS Item_DrawingRevision, it.Revision AS Item_Revision, it.ItemField AS Item_ItemField, it.Color AS Item_Color, it.GrainDirection AS Item_GrainDirection, it.ProgramNumber AS Item_ProgramNumber, it.SerialNumber AS Item_SerialNumber, it.BuyerIDNumber AS Item_BuyerIDNumber, 
                        it.Description AS Item_Description, it.DrawingNumber AS Item_DrawingNumber, it.OtherDescription AS Item_OtherDescription, it.PartNumber AS Item_PartNumber, it.VendorPartNumber AS Item_VendorPartNumber, it.ProductCode AS Item_ProductCode, it.UPCComsumerPackagingCode AS Item_UPCComsumerPackagingCode, it.Comment AS Item_Comment, it.ShippingNotes AS Item_ShippingNotes, it.UserDefinedDate1 AS Item_UserDefinedDate1, it.UserDefinedDate2 AS Item_UserDefinedDate2, it.UserDefinedDate3 AS Item_UserDefinedDate3, it.UserDefinedDate4 AS Item_UserDefinedDate4, it.UserDefinedChar1 AS Item_UserDefinedChar1, it.UserDefinedChar2 AS Item_UserDefinedChar2, it.UserDefinedChar3 AS Item_UserDefinedChar3, it.UserDefinedChar4 AS Item_UserDefinedChar4, it.UserDefinedDecimal1 AS Item_UserDefinedDecimal1, it.UserDefinedDecimal2 AS Item_UserDefinedDecimal2, it.UserDefinedDecimal3 AS Item_UserDefinedDecimal3, it.UserDefinedDecimal4 AS Item_UserDefinedDecimal4, it.CommodityCost AS Item_CommodityCost, it.CommodityPercentage AS Item_CommodityPercentage, it.CommodityPrice AS Item_CommodityPrice, it.Quantity1 AS Item_Quantity1, it.Price1 AS Item_Price1, it.MarkupPercentage1 AS Item_MarkupPercentage1, it.SellPrice1 AS Item_SellPrice1, it.MSRP1 AS Item_MSRP1, it.Quantity2 AS Item_Quantity2, it.Price2 AS Item_Price2, it.MarkupPercentage2 AS Item_MarkupPercentage2, it.SellPrice2 AS Item_SellPrice2, it.MSRP2 AS Item_MSRP2, it.Quantity3 AS Item_Quantity3, it.Price3 AS Item_Price3, it.MarkupPercentage3 AS Item_MarkupPercentage3, it.SellPrice3 AS Item_SellPrice3, it.MSRP3 AS Item_MSRP3, it.Quantity4 AS Item_Quantity4, it.Price4 AS Item_Price4, it.MarkupPercentage4 AS Item_MarkupPercentage4, it.SellPrice4 AS Item_SellPrice4, it.MSRP4 AS Item_MSRP4, it.Quantity5 AS Item_Quantity5, it.Price5 AS Item_Price5, it.MarkupPercentage5 AS Item_MarkupPercentage5, it.SellPrice5 AS Item_SellPrice5, it.MSRP5 AS Item_MSRP5, it.Quantity6 AS Item_Quantity6, it.Price6 AS Item_Price6, it.MarkupPercentage6 AS Item_MarkupPercentage6, it.SellPrice6 AS Item_SellPrice6, it.MSRP6 AS Item_MSRP6, it.Quantity7 AS Item_Quantity7, it.Price7 AS Item_Price7, it.MarkupPercentage7 AS Item_MarkupPercentage7, it.SellPrice7 AS Item_SellPrice7, it.MSRP7 AS Item_MSRP7, it.Quantity8 AS Item_Quantity8, it.Price8 AS Item_Price8, it.MarkupPercentage8 AS Item_MarkupPercentage8, it.SellPrice8 AS Item_SellPrice8, it.MSRP8 AS Item_MSRP8, ii.ItemInventoryPK AS ItemInventory_ItemInventoryPK, ii.QuantityOnHand AS ItemInventory_QuantityOnHand, ii.QuantityReserved AS ItemInventory_QuantityReserved, ii.QuantityDemand AS ItemInventory_QuantityDemand, ii.QuantityWorkInProcess AS ItemInventory_QuantityWorkInProcess, ii.QuantityPull AS ItemInventory_QuantityPull, ii.QuantityOrdered AS ItemInventory_QuantityOrdered, ii.StandardCost AS ItemInventory_StandardCost, ii.LastCost AS ItemInventory_LastCost, ii.AverageCost AS ItemInventory_AverageCost, ii.LastOrderDate AS ItemInventory_LastOrderDate, 
                        ii.LastTransactionDate AS ItemInventory_LastTransactionDate, 
                        il.ItemInventoryLocationPK AS ItemInventoryLocation_ItemInventoryLocationPK, il.Quantity AS ItemInventoryLocation_Quantity, il.Container 
                        AS ItemInventoryLocation_Container, lc.LocationPK AS Location_LocationPK, lc.Description AS Location_Description, lt.LocationTypePK AS LocationType_LocationPK, lt.Description AS LocationType_Description, ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name , ia.Name AS ItemClass_Name, 
                        
                        pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name 

FROM         Item it 
	LEFT JOIN ItemInventoryLocation il ON it.ItemPK = il.ItemFK  
	LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK  
	LEFT JOIN Location lc ON il.LocationFK = lc.LocationPK  
	LEFT JOIN LocationType lt ON lc.LocationTypeFK = lt.LocationTypePK  
	LEFT JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK 
	LEFT JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK 
	LEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  
	LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK  
	LEFT JOIN  Party pa ON it.PartyFK = pa.PartyPK   
	LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK   
	LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK  
	LEFT JOIN  ItemDivision id ON id.ItemFK = it.ItemPK  ";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(InventoryQuantityReportData.InvoiceQtyRptDataTableDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual InventoryQuantityReportData.InvoiceQtyRptDataTableDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            InventoryQuantityReportData.InvoiceQtyRptDataTableDataTable dataTable = new InventoryQuantityReportData.InvoiceQtyRptDataTableDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
