namespace Lorrania.SalesOrders.Report.Design.SalesOrderReportDataTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class SalesOrderTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;

        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public SalesOrderTableAdapter() {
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
            tableMapping.DataSetTable = "SalesOrder";
            tableMapping.ColumnMappings.Add("Order_SalesOrderPK", "Order_SalesOrderPK");
            tableMapping.ColumnMappings.Add("Order_CreateDate", "Order_CreateDate");
            tableMapping.ColumnMappings.Add("Order_ClosedDate", "Order_ClosedDate");
            tableMapping.ColumnMappings.Add("Order_ConfirmedDate", "Order_ConfirmedDate");
            tableMapping.ColumnMappings.Add("Order_SalesOrderNumber", "Order_SalesOrderNumber");
            tableMapping.ColumnMappings.Add("Order_PurchaseOrderNumber", "Order_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("Order_UserDefinedPO", "Order_UserDefinedPO");
            tableMapping.ColumnMappings.Add("Order_ChangeNo", "Order_ChangeNo");
            tableMapping.ColumnMappings.Add("Order_ExpediterNumber", "Order_ExpediterNumber");
            tableMapping.ColumnMappings.Add("Order_DepositAmount", "Order_DepositAmount");
            tableMapping.ColumnMappings.Add("Order_DepositAmountApplied", "Order_DepositAmountApplied");
            tableMapping.ColumnMappings.Add("Order_DiscountPercentage", "Order_DiscountPercentage");
            tableMapping.ColumnMappings.Add("Order_FreightCharge", "Order_FreightCharge");
            tableMapping.ColumnMappings.Add("Order_ChargeFreight", "Order_ChargeFreight");
            tableMapping.ColumnMappings.Add("Order_CodPrepayedFlag", "Order_CodPrepayedFlag");
            tableMapping.ColumnMappings.Add("Order_EdiOrder", "Order_EdiOrder");
            tableMapping.ColumnMappings.Add("Order_LORRANIAExchangeOrder", "Order_LORRANIAExchangeOrder");
            tableMapping.ColumnMappings.Add("Order_ShippingNotes", "Order_ShippingNotes");
            tableMapping.ColumnMappings.Add("Order_ManufacturingNotes", "Order_ManufacturingNotes");
            tableMapping.ColumnMappings.Add("Order_Comment", "Order_Comment");
            tableMapping.ColumnMappings.Add("Order_BillingAddressName", "Order_BillingAddressName");
            tableMapping.ColumnMappings.Add("Order_BillingAddress1", "Order_BillingAddress1");
            tableMapping.ColumnMappings.Add("Order_BillingAddress2", "Order_BillingAddress2");
            tableMapping.ColumnMappings.Add("Order_BillingAddressAlt", "Order_BillingAddressAlt");
            tableMapping.ColumnMappings.Add("Order_BillingAddressCity", "Order_BillingAddressCity");
            tableMapping.ColumnMappings.Add("Order_BillingAddressZipCode", "Order_BillingAddressZipCode");
            tableMapping.ColumnMappings.Add("Order_ShippingAddressName", "Order_ShippingAddressName");
            tableMapping.ColumnMappings.Add("Order_ShippingAddress1", "Order_ShippingAddress1");
            tableMapping.ColumnMappings.Add("Order_ShippingAddress2", "Order_ShippingAddress2");
            tableMapping.ColumnMappings.Add("Order_ShippingAddressAlt", "Order_ShippingAddressAlt");
            tableMapping.ColumnMappings.Add("Order_ShippingAddressCity", "Order_ShippingAddressCity");
            tableMapping.ColumnMappings.Add("Order_ShippingAddressZipCode", "Order_ShippingAddressZipCode");
            tableMapping.ColumnMappings.Add("Order_SalesTax1Name", "Order_SalesTax1Name");
            tableMapping.ColumnMappings.Add("Order_SalesTax1Rate", "Order_SalesTax1Rate");
            tableMapping.ColumnMappings.Add("Order_SalesTaxType1Description", "Order_SalesTaxType1Description");
            tableMapping.ColumnMappings.Add("Order_SalesTax2Name", "Order_SalesTax2Name");
            tableMapping.ColumnMappings.Add("Order_SalesTax2Rate", "Order_SalesTax2Rate");
            tableMapping.ColumnMappings.Add("Order_SalesTaxType2Description", "Order_SalesTaxType2Description");
            tableMapping.ColumnMappings.Add("Order_SalesTax3Name", "Order_SalesTax3Name");
            tableMapping.ColumnMappings.Add("Order_SalesTax3Rate", "Order_SalesTax3Rate");
            tableMapping.ColumnMappings.Add("Order_SalesTaxType3Description", "Order_SalesTaxType3Description");
            tableMapping.ColumnMappings.Add("Order_SalesTax4Name", "Order_SalesTax4Name");
            tableMapping.ColumnMappings.Add("Order_SalesTax4Rate", "Order_SalesTax4Rate");
            tableMapping.ColumnMappings.Add("Order_SalesTaxType4Description", "Order_SalesTaxType4Description");
            tableMapping.ColumnMappings.Add("Line_SalesOrderLinePK", "Line_SalesOrderLinePK");
            tableMapping.ColumnMappings.Add("Line_JobNumber", "Line_JobNumber");
            tableMapping.ColumnMappings.Add("Line_Expeditor", "Line_Expeditor");
            tableMapping.ColumnMappings.Add("Line_PartNumber", "Line_PartNumber");
            tableMapping.ColumnMappings.Add("Line_Revision", "Line_Revision");
            tableMapping.ColumnMappings.Add("Line_StockLength", "Line_StockLength");
            tableMapping.ColumnMappings.Add("Line_StockWidth", "Line_StockWidth");
            tableMapping.ColumnMappings.Add("Line_Thickness", "Line_Thickness");
            tableMapping.ColumnMappings.Add("Line_CreateDate", "Line_CreateDate");
            tableMapping.ColumnMappings.Add("Line_CloseDate", "Line_CloseDate");
            tableMapping.ColumnMappings.Add("Line_Price", "Line_Price");
            tableMapping.ColumnMappings.Add("Line_ExtendedAmount", "Line_ExtendedAmount");
            tableMapping.ColumnMappings.Add("Line_OpenAmount", "Line_OpenAmount");
            tableMapping.ColumnMappings.Add("Line_QuantityOrdered", "Line_QuantityOrdered");
            tableMapping.ColumnMappings.Add("Line_QuantityShipped", "Line_QuantityShipped");
            tableMapping.ColumnMappings.Add("Line_ReleasedQuantity", "Line_ReleasedQuantity");
            tableMapping.ColumnMappings.Add("Line_ShippedAmount", "Line_ShippedAmount");
            tableMapping.ColumnMappings.Add("Line_BlanketQuantityOrdered", "Line_BlanketQuantityOrdered");
            tableMapping.ColumnMappings.Add("Line_BlanketOrderFlag", "Line_BlanketOrderFlag");
            tableMapping.ColumnMappings.Add("Line_LotPrice", "Line_LotPrice");
            tableMapping.ColumnMappings.Add("Line_NewOrderFlag", "Line_NewOrderFlag");
            tableMapping.ColumnMappings.Add("Line_PurchaseOrderReceivedFlag", "Line_PurchaseOrderReceivedFlag");
            tableMapping.ColumnMappings.Add("Line_ReadyToShipFlag", "Line_ReadyToShipFlag");
            tableMapping.ColumnMappings.Add("Line_ShipOnEveryShipmentOneItemFlag", "Line_ShipOnEveryShipmentOneItemFlag");
            tableMapping.ColumnMappings.Add("Line_ShipOnFirstSalesOrderShipmentOnly", "Line_ShipOnFirstSalesOrderShipmentOnly");
            tableMapping.ColumnMappings.Add("Line_TimeAndMaterialJob", "Line_TimeAndMaterialJob");
            tableMapping.ColumnMappings.Add("Line_UserDefinedFlag", "Line_UserDefinedFlag");
            tableMapping.ColumnMappings.Add("Line_Notes", "Line_Notes");
            tableMapping.ColumnMappings.Add("Line_ShippingNotes", "Line_ShippingNotes");
            tableMapping.ColumnMappings.Add("Line_ManufacturingNotes", "Line_ManufacturingNotes");
            tableMapping.ColumnMappings.Add("Line_RMANumber", "Line_RMANumber");
            tableMapping.ColumnMappings.Add("Line_REMNumber", "Line_REMNumber");
            tableMapping.ColumnMappings.Add("Line_RMAReturnDate", "Line_RMAReturnDate");
            tableMapping.ColumnMappings.Add("Line_RMAReceivedDate", "Line_RMAReceivedDate");
            tableMapping.ColumnMappings.Add("Line_RMAQuantityReceived", "Line_RMAQuantityReceived");
            tableMapping.ColumnMappings.Add("Line_ShippingAddressName", "Line_ShippingAddressName");
            tableMapping.ColumnMappings.Add("Line_ShippingAddress1", "Line_ShippingAddress1");
            tableMapping.ColumnMappings.Add("Line_ShippingAddress2", "Line_ShippingAddress2");
            tableMapping.ColumnMappings.Add("Line_ShippingAddressAlt", "Line_ShippingAddressAlt");
            tableMapping.ColumnMappings.Add("Line_ShippingAddressCity", "Line_ShippingAddressCity");
            tableMapping.ColumnMappings.Add("Line_ShippingAddressZipCode", "Line_ShippingAddressZipCode");
            tableMapping.ColumnMappings.Add("Line_SalesTax1Name", "Line_SalesTax1Name");
            tableMapping.ColumnMappings.Add("Line_SalesTax1Rate", "Line_SalesTax1Rate");
            tableMapping.ColumnMappings.Add("Line_SalesTaxType1Description", "Line_SalesTaxType1Description");
            tableMapping.ColumnMappings.Add("Line_SalesTax2Name", "Line_SalesTax2Name");
            tableMapping.ColumnMappings.Add("Line_SalesTax2Rate", "Line_SalesTax2Rate");
            tableMapping.ColumnMappings.Add("Line_SalesTaxType2Description", "Line_SalesTaxType2Description");
            tableMapping.ColumnMappings.Add("Line_SalesTax3Name", "Line_SalesTax3Name");
            tableMapping.ColumnMappings.Add("Line_SalesTax3Rate", "Line_SalesTax3Rate");
            tableMapping.ColumnMappings.Add("Line_SalesTaxType3Description", "Line_SalesTaxType3Description");
            tableMapping.ColumnMappings.Add("Line_SalesTax4Name", "Line_SalesTax4Name");
            tableMapping.ColumnMappings.Add("Line_SalesTax4Rate", "Line_SalesTax4Rate");
            tableMapping.ColumnMappings.Add("Line_SalesTaxType4Description", "Line_SalesTaxType4Description");
            tableMapping.ColumnMappings.Add("Lot_SalesOrderLineLotPK", "Lot_SalesOrderLineLotPK");
            tableMapping.ColumnMappings.Add("Lot_UserDefined", "Lot_UserDefined");
            tableMapping.ColumnMappings.Add("Lot_DateStamp", "Lot_DateStamp");
            tableMapping.ColumnMappings.Add("Lot_DueDate", "Lot_DueDate");
            tableMapping.ColumnMappings.Add("Lot_PromiseDate", "Lot_PromiseDate");
            tableMapping.ColumnMappings.Add("Lot_ExpectedReleaseDate", "Lot_ExpectedReleaseDate");
            tableMapping.ColumnMappings.Add("Lot_ReleaseDate", "Lot_ReleaseDate");
            tableMapping.ColumnMappings.Add("Lot_QuantityDue", "Lot_QuantityDue");
            tableMapping.ColumnMappings.Add("Lot_QuantityShipped", "Lot_QuantityShipped");
            tableMapping.ColumnMappings.Add("Lot_OriginalQuantity", "Lot_OriginalQuantity");
            tableMapping.ColumnMappings.Add("Lot_QuantityToFabricate", "Lot_QuantityToFabricate");
            tableMapping.ColumnMappings.Add("Lot_QuantityToPull", "Lot_QuantityToPull");
            tableMapping.ColumnMappings.Add("Lot_Notes", "Lot_Notes");
            tableMapping.ColumnMappings.Add("Lot_PlannedFlag", "Lot_PlannedFlag");
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("Delivery_SalesOrderLineLotStatusPK", "Delivery_SalesOrderLineLotStatusPK");
            tableMapping.ColumnMappings.Add("Delivery_Status", "Delivery_Status");
            tableMapping.ColumnMappings.Add("SalesOrderStatus_StatusPK", "SalesOrderStatus_StatusPK");
            tableMapping.ColumnMappings.Add("SalesOrderStatus_Status", "SalesOrderStatus_Status");
            tableMapping.ColumnMappings.Add("ItemType_SalesOrderLineItemTypePK", "ItemType_SalesOrderLineItemTypePK");
            tableMapping.ColumnMappings.Add("ItemType_Description", "ItemType_Description");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_ItemInventoryLocationPK", "ItemInventoryLocation_ItemInventoryLocationPK");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_Quantity", "ItemInventoryLocation_Quantity");
            tableMapping.ColumnMappings.Add("ItemInventoryLocation_Container", "ItemInventoryLocation_Container");
            tableMapping.ColumnMappings.Add("Location_LocationPK", "Location_LocationPK");
            tableMapping.ColumnMappings.Add("Location_Description", "Location_Description");
            tableMapping.ColumnMappings.Add("Lot_OriginalDueDate", "Lot_OriginalDueDate");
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
            tableMapping.ColumnMappings.Add("Party_PartyPK1", "Party_PartyPK1");
            tableMapping.ColumnMappings.Add("Party_Name1", "Party_Name1");
            tableMapping.ColumnMappings.Add("WorkOrderJob_WorkOrderFK", "WorkOrderJob_WorkOrderFK");
            tableMapping.ColumnMappings.Add("WorkOrderJob_WorkOrderReleaseDate", "WorkOrderJob_WorkOrderReleaseDate");
            tableMapping.ColumnMappings.Add("Catalog_CatalogPK", "Catalog_CatalogPK");
            tableMapping.ColumnMappings.Add("Catalog_Name", "Catalog_Name");
            tableMapping.ColumnMappings.Add("CatalogCategory_CatalogCategoryPK", "CatalogCategory_CatalogCategoryPK");
            tableMapping.ColumnMappings.Add("CatalogCategory_Name", "CatalogCategory_Name");
            tableMapping.ColumnMappings.Add("Order_MaterialsDateRequest", "Order_MaterialsDateRequest");
            tableMapping.ColumnMappings.Add("Order_MaterialDateReceived", "Order_MaterialDateReceived");
            tableMapping.ColumnMappings.Add("Line_LineReferenceNumber", "Line_LineReferenceNumber");
            tableMapping.ColumnMappings.Add("Line_Cost", "Line_Cost");
            tableMapping.ColumnMappings.Add("Line_MarkupPercentage", "Line_MarkupPercentage");
            tableMapping.ColumnMappings.Add("Line_MSRP", "Line_MSRP");
            tableMapping.ColumnMappings.Add("Line_Taxable", "Line_Taxable");
            tableMapping.ColumnMappings.Add("Line_NonCommissionable", "Line_NonCommissionable");
            tableMapping.ColumnMappings.Add("Line_MaterialApprovedSupplierRequired", "Line_MaterialApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("Line_HardwareApprovedSupplierRequired", "Line_HardwareApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("Line_OutsideProcessingApprovedSupplierRequired", "Line_OutsideProcessingApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("Line_RequiresSource", "Line_RequiresSource");
            tableMapping.ColumnMappings.Add("Line_CertificationOfPerformanceRequired", "Line_CertificationOfPerformanceRequired");
            tableMapping.ColumnMappings.Add("Line_CustomDescription", "Line_CustomDescription");
            tableMapping.ColumnMappings.Add("Line_Exploded", "Line_Exploded");
            tableMapping.ColumnMappings.Add("Order_ExternalReferenceNumber", "Order_ExternalReferenceNumber");
            tableMapping.ColumnMappings.Add("Order_RequestForQuoteNumber", "Order_RequestForQuoteNumber");
            tableMapping.ColumnMappings.Add("Line_VendorUnit", "Line_VendorUnit");
            tableMapping.ColumnMappings.Add("Lot_WorkOrderNumber", "Lot_WorkOrderNumber");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityReserved", "ItemInventory_QuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventory_LastOrderDate", "ItemInventory_LastOrderDate");
            tableMapping.ColumnMappings.Add("Order_ReceivedPurchaseOrder", "Order_ReceivedPurchaseOrder");
            tableMapping.ColumnMappings.Add("Order_RMA", "Order_RMA");
            tableMapping.ColumnMappings.Add("Order_Delivery", "Order_Delivery");
            tableMapping.ColumnMappings.Add("Order_PrepaidOrCollection", "Order_PrepaidOrCollection");
            tableMapping.ColumnMappings.Add("Order_FreightOnBoard", "Order_FreightOnBoard");
            tableMapping.ColumnMappings.Add("Order_FreightPerPound", "Order_FreightPerPound");
            tableMapping.ColumnMappings.Add("Line_Priority", "Line_Priority");
            tableMapping.ColumnMappings.Add("Lot_PurchaseOrderNumber", "Lot_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("Line_CustomerLineNumber", "Line_CustomerLineNumber");
            tableMapping.ColumnMappings.Add("Lot_ExtendedAmount", "Lot_ExtendedAmount");
            tableMapping.ColumnMappings.Add("Lot_ShippedAmount", "Lot_ShippedAmount");
            tableMapping.ColumnMappings.Add("Lot_BalanceAmount", "Lot_BalanceAmount");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = global::Lorrania.SalesOrders.Properties.Settings.Default.DRAMETECConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT so.SalesOrderPK AS Order_SalesOrderPK, so.ChangeNo AS Order_ChangeNo, so.S" +
                "alesOrderNumber AS Order_SalesOrderNumber, so.ExpediterNumber AS Order_Expediter" +
                "Number, so.ChargeFreight AS Order_ChargeFreight, so.CodPrepayedFlag AS Order_Cod" +
                "PrepayedFlag, so.EdiOrder AS Order_EdiOrder, so.LORRANIAExchangeOrder AS Order_LORRANIAExcha" +
                "ngeOrder, so.ReceivedPurchaseOrder AS Order_ReceivedPurchaseOrder, so.RMA AS Ord" +
                "er_RMA, so.CreateDate AS Order_CreateDate, so.ClosedDate AS Order_ClosedDate, so.C" +
                "onfirmedDate AS Order_ConfirmedDate, so.MaterialsDateRequest AS Order_MaterialsDa" +
                "teRequest, so.MaterialDateReceived AS Order_MaterialDateReceived, so.Delivery AS " +
                "Order_Delivery, so.ExternalReferenceNumber AS Order_ExternalReferenceNumber, so.P" +
                "repaidOrCollection AS Order_PrepaidOrCollection, so.PurchaseOrderNumber AS Order_" +
                "PurchaseOrderNumber, so.RequestForQuoteNumber AS Order_RequestForQuoteNumber, so." +
                "UserDefinedPO AS Order_UserDefinedPO, so.FreightOnBoard AS Order_FreightOnBoard, s" +
                "o.FreightPerPound AS Order_FreightPerPound, so.DepositAmount AS Order_DepositAmou" +
                "nt, so.DepositAmountApplied AS Order_DepositAmountApplied, so.DiscountPercentage " +
                "AS Order_DiscountPercentage, so.FreightCharge AS Order_FreightCharge, so.Shipping" +
                "Notes AS Order_ShippingNotes, so.ManufacturingNotes AS Order_ManufacturingNotes, s" +
                "o.Comment AS Order_Comment, so.BillingAddressName AS Order_BillingAddressName, so." +
                "BillingAddress1 AS Order_BillingAddress1, so.BillingAddress2 AS Order_BillingAddre" +
                "ss2, so.BillingAddressAlt AS Order_BillingAddressAlt, so.BillingAddressCity AS Or" +
                "der_BillingAddressCity, so.BillingAddressZipCode AS Order_BillingAddressZipCode, s" +
                "o.ShippingAddressName AS Order_ShippingAddressName, so.ShippingAddress1 AS Order" +
                "_ShippingAddress1, so.ShippingAddress2 AS Order_ShippingAddress2, so.ShippingAddr" +
                "essAlt AS Order_ShippingAddressAlt, so.ShippingAddressCity AS Order_ShippingAddres" +
                "sCity, so.ShippingAddressZipCode AS Order_ShippingAddressZipCode, so.SalesTax1Nam" +
                "e AS Order_SalesTax1Name, so.SalesTax1Rate AS Order_SalesTax1Rate, so.SalesTaxTyp" +
                "e1Description AS Order_SalesTaxType1Description, so.SalesTax2Name AS Order_SalesT" +
                "ax2Name, so.SalesTax2Rate AS Order_SalesTax2Rate, so.SalesTaxType2Description AS O" +
                "rder_SalesTaxType2Description, so.SalesTax3Name AS Order_SalesTax3Name, so.SalesTa" +
                "x3Rate AS Order_SalesTax3Rate, so.SalesTaxType3Description AS Order_SalesTaxType3D" +
                "escription, so.SalesTax4Name AS Order_SalesTax4Name, so.SalesTax4Rate AS Order_Sa" +
                "lesTax4Rate, so.SalesTaxType4Description AS Order_SalesTaxType4Description, li.Sa" +
                "lesOrderLinePK AS Line_SalesOrderLinePK, li.Expeditor AS Line_Expeditor, li.JobNum" +
                "ber AS Line_JobNumber, li.LineReferenceNumber AS Line_LineReferenceNumber, li.Pri" +
                "ority AS Line_Priority, li.PartNumber AS Line_PartNumber, li.Revision AS Line_Rev" +
                "ision, li.CustomerLineNumber AS Line_CustomerLineNumber, li.StockLength AS Line_St" +
                "ockLength, li.StockWidth AS Line_StockWidth, li.Thickness AS Line_Thickness, li.Ve" +
                "ndorUnit AS Line_VendorUnit, li.CreateDate AS Line_CreateDate, li.CloseDate AS Lin" +
                "e_CloseDate, li.Cost AS Line_Cost, li.MarkupPercentage AS Line_MarkupPercentage, l" +
                "i.MSRP AS Line_MSRP, li.Price AS Line_Price, li.Taxable AS Line_Taxable, li.NonCom" +
                "missionable AS Line_NonCommissionable, li.ExtendedAmount AS Line_ExtendedAmount, l" +
                "i.OpenAmount AS Line_OpenAmount, li.QuantityOrdered AS Line_QuantityOrdered, li.Qu" +
                "antityShipped AS Line_QuantityShipped, li.ReleasedQuantity AS Line_ReleasedQuantit" +
                "y, li.ShippedAmount AS Line_ShippedAmount, li.ShippingAddressName AS Line_Shipping" +
                "AddressName, li.ShippingAddress1 AS Line_ShippingAddress1, li.ShippingAddress2 AS " +
                "Line_ShippingAddress2, li.ShippingAddressAlt AS Line_ShippingAddressAlt, li.Shippi" +
                "ngAddressCity AS Line_ShippingAddressCity, li.ShippingAddressZipCode AS Line_Shipp" +
                "ingAddressZipCode, li.SalesTax1Name AS Line_SalesTax1Name, li.SalesTax1Rate AS Lin" +
                "e_SalesTax1Rate, li.SalesTaxType1Description AS Line_SalesTaxType1Description, li." +
                "SalesTax2Name AS Line_SalesTax2Name, li.SalesTax2Rate AS Line_SalesTax2Rate, li.Sal" +
                "esTaxType2Description AS Line_SalesTaxType2Description, li.SalesTax3Name AS Line_S" +
                "alesTax3Name, li.SalesTax3Rate AS Line_SalesTax3Rate, li.SalesTaxType3Description A" +
                "S Line_SalesTaxType3Description, li.SalesTax4Name AS Line_SalesTax4Name, li.SalesT" +
                "ax4Rate AS Line_SalesTax4Rate, li.SalesTaxType4Description AS Line_SalesTaxType4De" +
                "scription, li.RMANumber AS Line_RMANumber, li.REMNumber AS Line_REMNumber, li.RMAQu" +
                "antityReceived AS Line_RMAQuantityReceived, li.RMAReturnDate AS Line_RMAReturnDate" +
                ", li.RMAReceivedDate AS Line_RMAReceivedDate, li.BlanketQuantityOrdered AS Line_Bl" +
                "anketQuantityOrdered, li.BlanketOrderFlag AS Line_BlanketOrderFlag, li.LotPrice AS" +
                " Line_LotPrice, li.NewOrderFlag AS Line_NewOrderFlag, li.PurchaseOrderReceivedFlag" +
                " AS Line_PurchaseOrderReceivedFlag, li.ReadyToShipFlag AS Line_ReadyToShipFlag, li" +
                ".ShipOnEveryShipmentOneItemFlag AS Line_ShipOnEveryShipmentOneItemFlag, li.ShipOnFi" +
                "rstSalesOrderShipmentOnly AS Line_ShipOnFirstSalesOrderShipmentOnly, li.TimeAndMat" +
                "erialJob AS Line_TimeAndMaterialJob, li.UserDefinedFlag AS Line_UserDefinedFlag, l" +
                "i.Notes AS Line_Notes, li.ShippingNotes AS Line_ShippingNotes, li.ManufacturingNot" +
                "es AS Line_ManufacturingNotes, li.MaterialApprovedSupplierRequired AS Line_Materia" +
                "lApprovedSupplierRequired, li.HardwareApprovedSupplierRequired AS Line_HardwareApp" +
                "rovedSupplierRequired, li.OutsideProcessingApprovedSupplierRequired AS Line_Outsid" +
                "eProcessingApprovedSupplierRequired, li.RequiresSource AS Line_RequiresSource, li." +
                "CertificationOfPerformanceRequired AS Line_CertificationOfPerformanceRequired, li." +
                "CustomDescription AS Line_CustomDescription, li.Exploded AS Line_Exploded, lo.Sale" +
                "sOrderLineLotPK AS Lot_SalesOrderLineLotPK, lo.UserDefined AS Lot_UserDefined, lo." +
                "DateStamp AS Lot_DateStamp, lo.DueDate AS Lot_DueDate, lo.PromiseDate AS Lot_Promis" +
                "eDate, lo.OriginalDueDate AS Lot_OriginalDueDate, lo.ExpectedReleaseDate AS Lot_Ex" +
                "pectedReleaseDate, lo.PurchaseOrderNumber AS Lot_PurchaseOrderNumber, lo.WorkOrder" +
                "Number AS Lot_WorkOrderNumber, lo.ReleaseDate AS Lot_ReleaseDate, lo.QuantityDue A" +
                "S Lot_QuantityDue, lo.QuantityShipped AS Lot_QuantityShipped, lo.OriginalQuantity " +
                "AS Lot_OriginalQuantity, lo.QuantityToFabricate AS Lot_QuantityToFabricate, lo.Qua" +
                "ntityToPull AS Lot_QuantityToPull, lo.Notes AS Lot_Notes, lo.PlannedFlag AS Lot_Pl" +
                "annedFlag, lo.QuantityDue*li.Price as Lot_ExtendedAmount, lo.QuantityShipped*li.Pr" +
                "ice as Lot_ShippedAmount,lo.QuantityDue*li.Price-lo.QuantityShipped*li.Price as Lo" +
                "t_BalanceAmount, ii.ItemInventoryPK AS ItemInventory_ItemInventoryPK, ii.QuantityO" +
                "nHand AS ItemInventory_QuantityOnHand, ii.QuantityReserved AS ItemInventory_Quanti" +
                "tyReserved, ii.QuantityDemand AS ItemInventory_QuantityDemand, ii.QuantityWorkInPr" +
                "ocess AS ItemInventory_QuantityWorkInProcess, ii.QuantityPull AS ItemInventory_Qua" +
                "ntityPull, ii.QuantityOrdered AS ItemInventory_QuantityOrdered, ii.StandardCost AS" +
                " ItemInventory_StandardCost, ii.LastCost AS ItemInventory_LastCost, ii.AverageCost " +
                "AS ItemInventory_AverageCost, ii.LastOrderDate AS ItemInventory_LastOrderDate, ii.L" +
                "astTransactionDate AS ItemInventory_LastTransactionDate, pa.PartyPK AS Party_Party" +
                "PK, pa.Name AS Party_Name, pb.PartyPK AS Party_PartyPK, pb.Name AS Party_Name,  it." +
                "ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber, " +
                " \r\n                    it.Revision AS Item_Revision, \r\n                    i" +
                "t.Description AS Item_Description, \r\n                    it.MaximumQuantityOnH" +
                "and AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder" +
                " AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_Re" +
                "orderPoint, ls.SalesOrderLineLotStatusPK AS Delivery_SalesOrderLineLotStatusPK, " +
                "\r\n                    ls.Description AS Delivery_Status, ss.SalesOrderStatusPK" +
                " AS SalesOrderStatus_StatusPK, \r\n                    ss.Description AS SalesOrd" +
                "erStatus_Status, lt.SalesOrderLineItemTypePK AS ItemType_SalesOrderLineItemTypePK" +
                ", \r\n                    lt.Description AS ItemType_Description, wj.WorkOrderFK " +
                "AS WorkOrderJob_WorkOrderFK, wo.ReleasedDate AS WorkOrderJob_WorkOrderReleaseDate," +
                " il.ItemInventoryLocationPK AS ItemInventoryLocation_ItemInventoryLocationPK, \r\n " +
                "                   lc.LocationPK AS Location_LocationPK, \r\n                    il" +
                ".Quantity AS ItemInventoryLocation_Quantity, \r\n                    lc.FullLocatio" +
                "n AS Location_Description, \r\n                    il.Container AS ItemInventoryLo" +
                "cation_Container, ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.C" +
                "atalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_" +
                "Name  \r\n                   \r\nFROM SalesOrder so \r\n\t\tLEFT OUTER JOIN SalesOrde" +
                "rLine li ON so.SalesOrderPK = li.SalesOrderFK  \r\n\t\tLEFT OUTER JOIN SalesOrderLin" +
                "eLot lo ON li.SalesOrderLinePK = lo.SalesOrderLineFK  \r\n\t\tLEFT OUTER JOIN Item it" +
                " ON li.ItemFK = it.ItemPK  \r\n\t\tLEFT JOIN ItemInventory ii ON it.ItemInventoryFK =" +
                " ii.ItemInventoryPK  \r\n\t\tLEFT OUTER JOIN ItemInventoryLocation il ON it.ItemPK = " +
                "il.ItemFK \r\n\t\tLEFT OUTER JOIN Location lc ON il.LocationFK = lc.LocationPK  \r\n" +
                "\t\tLEFT OUTER JOIN SalesOrderLineLotStatus ls ON lo.SalesOrderLineLotStatusFK = ls.S" +
                "alesOrderLineLotStatusPK  \r\n\t\tLEFT OUTER JOIN SalesOrderStatus ss ON so.SalesOrderS" +
                "tatusFK = ss.SalesOrderStatusPK" +
                "  \r\n\t\tLEFT OUTER JOIN SalesOrderLineItemType lt ON li.SalesOrderLineItemTypeFK " +
                "= lt.SalesOrderLineItemTypePK  \r\n\t\tLEFT OUTER JOIN Party pb ON so.BuyerFK = pb.Pa" +
                "rtyPK  \r\n\t\tLEFT OUTER JOIN WorkOrderJob wj ON li.SalesOrderLinePK = wj.SalesOrderLi" +
                "neFK AND lo.SalesOrderLineLotPK = wj.SalesOrderLineLotFK  \r\n\t\tLEFT OUTER JOIN Wo" +
                "rkOrder wo ON wj.WorkOrderFK = wo.WorkOrderPK  \r\n\t\tLEFT JOIN ItemCatalogCategory " +
                "ic ON it.ItemPK = ic.ItemFK \r\n\t\tLEFT JOIN CatalogCategory cc ON ic.CatalogCategory" +
                "FK = cc.CatalogCategoryPK \r\n\t\tLEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK" +
                "  \r\n\t\tLEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK  \r\n\t\tLEFT JOI" +
                "N  Party pa ON so.CustomerFK = pa.PartyPK  \r\n";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(SalesOrderReportData.SalesOrderDataTable dataTable) {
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
        public virtual SalesOrderReportData.SalesOrderDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            SalesOrderReportData.SalesOrderDataTable dataTable = new SalesOrderReportData.SalesOrderDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
