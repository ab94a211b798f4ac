namespace Lorrania.Inventory.Report.Design {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("InventoryTransactionReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class InventoryTransactionReportData : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InvTransrRptDataTableDataTable : global::System.Data.TypedTableBase<InvTransrRptDataTableRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnItem_ItemPK = new global::System.Data.DataColumn("Item_ItemPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ItemPK);
                this.columnItem_PartNumber = new global::System.Data.DataColumn("Item_PartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_PartNumber);
                this.columnItem_Revision = new global::System.Data.DataColumn("Item_Revision", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Revision);
                this.columnItem_Description = new global::System.Data.DataColumn("Item_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Description);
                this.columnItem_OtherDescription = new global::System.Data.DataColumn("Item_OtherDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_OtherDescription);
                this.columnItem_SerialNumber = new global::System.Data.DataColumn("Item_SerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_SerialNumber);
                this.columnItem_VendorPartNumber = new global::System.Data.DataColumn("Item_VendorPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_VendorPartNumber);
                this.columnItem_VendorUnit = new global::System.Data.DataColumn("Item_VendorUnit", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_VendorUnit);
                this.columnItem_DrawingNumber = new global::System.Data.DataColumn("Item_DrawingNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_DrawingNumber);
                this.columnItem_DrawingRevision = new global::System.Data.DataColumn("Item_DrawingRevision", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_DrawingRevision);
                this.columnItem_GrainDirection = new global::System.Data.DataColumn("Item_GrainDirection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_GrainDirection);
                this.columnItem_Thickness = new global::System.Data.DataColumn("Item_Thickness", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Thickness);
                this.columnItem_Tolerance = new global::System.Data.DataColumn("Item_Tolerance", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Tolerance);
                this.columnItem_WeightFactor = new global::System.Data.DataColumn("Item_WeightFactor", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_WeightFactor);
                this.columnItem_StockWidth = new global::System.Data.DataColumn("Item_StockWidth", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_StockWidth);
                this.columnItem_StockLength = new global::System.Data.DataColumn("Item_StockLength", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_StockLength);
                this.columnItem_Weight = new global::System.Data.DataColumn("Item_Weight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Weight);
                this.columnItem_SetupCharge = new global::System.Data.DataColumn("Item_SetupCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_SetupCharge);
                this.columnItem_MinimumCharge = new global::System.Data.DataColumn("Item_MinimumCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MinimumCharge);
                this.columnItem_LeadTime = new global::System.Data.DataColumn("Item_LeadTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_LeadTime);
                this.columnItem_Comment = new global::System.Data.DataColumn("Item_Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Comment);
                this.columnItem_FixedPrice = new global::System.Data.DataColumn("Item_FixedPrice", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_FixedPrice);
                this.columnItem_Taxable = new global::System.Data.DataColumn("Item_Taxable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Taxable);
                this.columnItem_Inventoriable = new global::System.Data.DataColumn("Item_Inventoriable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Inventoriable);
                this.columnItem_MaximumQuantityOnHand = new global::System.Data.DataColumn("Item_MaximumQuantityOnHand", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MaximumQuantityOnHand);
                this.columnItem_MinimumQuantityOrder = new global::System.Data.DataColumn("Item_MinimumQuantityOrder", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MinimumQuantityOrder);
                this.columnItem_ReorderPoint = new global::System.Data.DataColumn("Item_ReorderPoint", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ReorderPoint);
                this.columnItem_ProjectedDays = new global::System.Data.DataColumn("Item_ProjectedDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ProjectedDays);
                this.columnItem_ExpectReleaseDays = new global::System.Data.DataColumn("Item_ExpectReleaseDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ExpectReleaseDays);
                this.columnItem_InactiveDate = new global::System.Data.DataColumn("Item_InactiveDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_InactiveDate);
                this.columnItem_UserDefinedDate1 = new global::System.Data.DataColumn("Item_UserDefinedDate1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDate1);
                this.columnItem_UserDefinedDate2 = new global::System.Data.DataColumn("Item_UserDefinedDate2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDate2);
                this.columnItem_UserDefinedDate3 = new global::System.Data.DataColumn("Item_UserDefinedDate3", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDate3);
                this.columnItem_UserDefinedDate4 = new global::System.Data.DataColumn("Item_UserDefinedDate4", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDate4);
                this.columnItem_UserDefinedChar1 = new global::System.Data.DataColumn("Item_UserDefinedChar1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedChar1);
                this.columnItem_UserDefinedChar2 = new global::System.Data.DataColumn("Item_UserDefinedChar2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedChar2);
                this.columnItem_UserDefinedChar3 = new global::System.Data.DataColumn("Item_UserDefinedChar3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedChar3);
                this.columnItem_UserDefinedChar4 = new global::System.Data.DataColumn("Item_UserDefinedChar4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedChar4);
                this.columnItem_UserDefinedDecimal1 = new global::System.Data.DataColumn("Item_UserDefinedDecimal1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDecimal1);
                this.columnItem_UserDefinedDecimal2 = new global::System.Data.DataColumn("Item_UserDefinedDecimal2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDecimal2);
                this.columnItem_UserDefinedDecimal3 = new global::System.Data.DataColumn("Item_UserDefinedDecimal3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDecimal3);
                this.columnItem_UserDefinedDecimal4 = new global::System.Data.DataColumn("Item_UserDefinedDecimal4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_UserDefinedDecimal4);
                this.columnItem_Quantity1 = new global::System.Data.DataColumn("Item_Quantity1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity1);
                this.columnItem_Price1 = new global::System.Data.DataColumn("Item_Price1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price1);
                this.columnItem_MarkupPercentage1 = new global::System.Data.DataColumn("Item_MarkupPercentage1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage1);
                this.columnItem_Quantity2 = new global::System.Data.DataColumn("Item_Quantity2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity2);
                this.columnItem_Price2 = new global::System.Data.DataColumn("Item_Price2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price2);
                this.columnItem_MarkupPercentage2 = new global::System.Data.DataColumn("Item_MarkupPercentage2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage2);
                this.columnItem_Quantity3 = new global::System.Data.DataColumn("Item_Quantity3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity3);
                this.columnItem_Price3 = new global::System.Data.DataColumn("Item_Price3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price3);
                this.columnItem_MarkupPercentage3 = new global::System.Data.DataColumn("Item_MarkupPercentage3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage3);
                this.columnItem_Quantity4 = new global::System.Data.DataColumn("Item_Quantity4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity4);
                this.columnItem_Price4 = new global::System.Data.DataColumn("Item_Price4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price4);
                this.columnItem_MarkupPercentage4 = new global::System.Data.DataColumn("Item_MarkupPercentage4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage4);
                this.columnItem_Quantity5 = new global::System.Data.DataColumn("Item_Quantity5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity5);
                this.columnItem_Price5 = new global::System.Data.DataColumn("Item_Price5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price5);
                this.columnItem_MarkupPercentage5 = new global::System.Data.DataColumn("Item_MarkupPercentage5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage5);
                this.columnItem_Quantity6 = new global::System.Data.DataColumn("Item_Quantity6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity6);
                this.columnItem_Price6 = new global::System.Data.DataColumn("Item_Price6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price6);
                this.columnItem_MarkupPercentage6 = new global::System.Data.DataColumn("Item_MarkupPercentage6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage6);
                this.columnItem_Quantity7 = new global::System.Data.DataColumn("Item_Quantity7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity7);
                this.columnItem_Price7 = new global::System.Data.DataColumn("Item_Price7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price7);
                this.columnItem_MarkupPercentage7 = new global::System.Data.DataColumn("Item_MarkupPercentage7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage7);
                this.columnItem_Quantity8 = new global::System.Data.DataColumn("Item_Quantity8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Quantity8);
                this.columnItem_Price8 = new global::System.Data.DataColumn("Item_Price8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_Price8);
                this.columnItem_MarkupPercentage8 = new global::System.Data.DataColumn("Item_MarkupPercentage8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_MarkupPercentage8);
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK = new global::System.Data.DataColumn("ItemInventoryTransaction_ItemInventoryTransactionPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_ItemInventoryTransactionPK);
                this.columnItemInventoryTransaction_PartNumber = new global::System.Data.DataColumn("ItemInventoryTransaction_PartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_PartNumber);
                this.columnItemInventoryTransaction_Revision = new global::System.Data.DataColumn("ItemInventoryTransaction_Revision", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_Revision);
                this.columnItemInventoryTransaction_Quantity = new global::System.Data.DataColumn("ItemInventoryTransaction_Quantity", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_Quantity);
                this.columnItemInventoryTransaction_QuantityOnHand = new global::System.Data.DataColumn("ItemInventoryTransaction_QuantityOnHand", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_QuantityOnHand);
                this.columnItemInventoryTransaction_Cost = new global::System.Data.DataColumn("ItemInventoryTransaction_Cost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_Cost);
                this.columnItemInventoryTransaction_AverageCost = new global::System.Data.DataColumn("ItemInventoryTransaction_AverageCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_AverageCost);
                this.columnItemInventoryTransaction_StandardCost = new global::System.Data.DataColumn("ItemInventoryTransaction_StandardCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_StandardCost);
                this.columnItemInventoryTransaction_LastCost = new global::System.Data.DataColumn("ItemInventoryTransaction_LastCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_LastCost);
                this.columnItemInventoryTransaction_SetAsStandardCost = new global::System.Data.DataColumn("ItemInventoryTransaction_SetAsStandardCost", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_SetAsStandardCost);
                this.columnItemInventoryTransaction_Container = new global::System.Data.DataColumn("ItemInventoryTransaction_Container", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_Container);
                this.columnItemInventoryTransaction_Comment = new global::System.Data.DataColumn("ItemInventoryTransaction_Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_Comment);
                this.columnItemInventoryTransaction_TransactionDate = new global::System.Data.DataColumn("ItemInventoryTransaction_TransactionDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_TransactionDate);
                this.columnItemInventoryTransactionType_Name = new global::System.Data.DataColumn("ItemInventoryTransactionType_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransactionType_Name);
                this.columnItemClass_Name = new global::System.Data.DataColumn("ItemClass_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemClass_Name);
                this.columnItem_ShippingNotes = new global::System.Data.DataColumn("Item_ShippingNotes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ShippingNotes);
                this.columnItem_ProductDays = new global::System.Data.DataColumn("Item_ProductDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_ProductDays);
                this.columnItem_HistoricGrossWeight = new global::System.Data.DataColumn("Item_HistoricGrossWeight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItem_HistoricGrossWeight);
                this.columnItemInventoryTransaction_LocationDescription = new global::System.Data.DataColumn("ItemInventoryTransaction_LocationDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventoryTransaction_LocationDescription);
                this.columnItemInventory_ItemInventoryPK = new global::System.Data.DataColumn("ItemInventory_ItemInventoryPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_ItemInventoryPK);
                this.columnItemInventory_QuantityOnHand = new global::System.Data.DataColumn("ItemInventory_QuantityOnHand", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_QuantityOnHand);
                this.columnItemInventory_QuantityDemand = new global::System.Data.DataColumn("ItemInventory_QuantityDemand", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_QuantityDemand);
                this.columnItemInventory_QuantityWorkInProcess = new global::System.Data.DataColumn("ItemInventory_QuantityWorkInProcess", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_QuantityWorkInProcess);
                this.columnItemInventory_QuantityPull = new global::System.Data.DataColumn("ItemInventory_QuantityPull", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_QuantityPull);
                this.columnItemInventory_QuantityOrdered = new global::System.Data.DataColumn("ItemInventory_QuantityOrdered", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_QuantityOrdered);
                this.columnItemInventory_StandardCost = new global::System.Data.DataColumn("ItemInventory_StandardCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_StandardCost);
                this.columnItemInventory_LastCost = new global::System.Data.DataColumn("ItemInventory_LastCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_LastCost);
                this.columnItemInventory_AverageCost = new global::System.Data.DataColumn("ItemInventory_AverageCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_AverageCost);
                this.columnItemInventory_LastTransactionDate = new global::System.Data.DataColumn("ItemInventory_LastTransactionDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemInventory_LastTransactionDate);
                this.columnLocation_LocationPK = new global::System.Data.DataColumn("Location_LocationPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation_LocationPK);
                this.columnLocation_Description = new global::System.Data.DataColumn("Location_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation_Description);
                this.columnItem_ItemPK.AutoIncrement = true;
                this.columnItem_ItemPK.AutoIncrementSeed = -1;
                this.columnItem_ItemPK.AutoIncrementStep = -1;
                this.columnItem_ItemPK.ReadOnly = true;
                this.columnItem_PartNumber.MaxLength = 50;
                this.columnItem_Revision.MaxLength = 20;
                this.columnItem_Description.MaxLength = 50;
                this.columnItem_OtherDescription.MaxLength = 100;
                this.columnItem_SerialNumber.MaxLength = 50;
                this.columnItem_VendorPartNumber.MaxLength = 50;
                this.columnItem_DrawingNumber.MaxLength = 50;
                this.columnItem_DrawingRevision.MaxLength = 10;
                this.columnItem_GrainDirection.MaxLength = 50;
                this.columnItem_Comment.MaxLength = 2147483647;
                this.columnItem_UserDefinedChar1.MaxLength = 50;
                this.columnItem_UserDefinedChar2.MaxLength = 50;
                this.columnItem_UserDefinedChar3.MaxLength = 50;
                this.columnItem_UserDefinedChar4.MaxLength = 50;
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK.AutoIncrement = true;
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK.AutoIncrementSeed = -1;
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK.AutoIncrementStep = -1;
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK.AllowDBNull = false;
                this.columnItemInventoryTransaction_ItemInventoryTransactionPK.ReadOnly = true;
                this.columnItemInventoryTransaction_PartNumber.MaxLength = 50;
                this.columnItemInventoryTransaction_Revision.MaxLength = 20;
                this.columnItemInventoryTransaction_Container.MaxLength = 200;
                this.columnItemInventoryTransaction_Comment.MaxLength = 2147483647;
                this.columnItemInventoryTransactionType_Name.MaxLength = 25;
                this.columnItemClass_Name.MaxLength = 50;
                this.columnItem_ShippingNotes.MaxLength = 2147483647;
                this.columnItemInventoryTransaction_LocationDescription.MaxLength = 100;
                this.columnItemInventory_ItemInventoryPK.AutoIncrement = true;
                this.columnItemInventory_ItemInventoryPK.AutoIncrementSeed = -1;
                this.columnItemInventory_ItemInventoryPK.AutoIncrementStep = -1;
                this.columnItemInventory_ItemInventoryPK.ReadOnly = true;
                this.columnLocation_LocationPK.AutoIncrement = true;
                this.columnLocation_LocationPK.AutoIncrementSeed = -1;
                this.columnLocation_LocationPK.AutoIncrementStep = -1;
                this.columnLocation_LocationPK.ReadOnly = true;
                this.columnLocation_Description.MaxLength = 100;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public InvTransrRptDataTableRow NewInvTransrRptDataTableRow() {
                return ((InvTransrRptDataTableRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InvTransrRptDataTableRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(InvTransrRptDataTableRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.InvTransrRptDataTableRowChanged != null)) {
                    this.InvTransrRptDataTableRowChanged(this, new InvTransrRptDataTableRowChangeEvent(((InvTransrRptDataTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.InvTransrRptDataTableRowChanging != null)) {
                    this.InvTransrRptDataTableRowChanging(this, new InvTransrRptDataTableRowChangeEvent(((InvTransrRptDataTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.InvTransrRptDataTableRowDeleted != null)) {
                    this.InvTransrRptDataTableRowDeleted(this, new InvTransrRptDataTableRowChangeEvent(((InvTransrRptDataTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.InvTransrRptDataTableRowDeleting != null)) {
                    this.InvTransrRptDataTableRowDeleting(this, new InvTransrRptDataTableRowChangeEvent(((InvTransrRptDataTableRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveInvTransrRptDataTableRow(InvTransrRptDataTableRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                InventoryTransactionReportData ds = new InventoryTransactionReportData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "InvTransrRptDataTableDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
