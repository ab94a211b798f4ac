namespace Lorrania.PurchaseOrders.Report.Design.PurchaseOrderReportDataTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class PurchaseOrderTableAdapter : global::System.ComponentModel.Component {
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public PurchaseOrderTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.SqlClient.SqlConnection Connection {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "PurchaseOrder";
            tableMapping.ColumnMappings.Add("PurchaseOrder_PurchaseOrderPK", "PurchaseOrder_PurchaseOrderPK");
            tableMapping.ColumnMappings.Add("PurchaseOrder_PurchaseOrderNumber", "PurchaseOrder_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BlanketPurchaseOrderNumber", "PurchaseOrder_BlanketPurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BlanketPurchaseOrderGoodUntil", "PurchaseOrder_BlanketPurchaseOrderGoodUntil");
            tableMapping.ColumnMappings.Add("PurchaseOrder_CreateDate", "PurchaseOrder_CreateDate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ClosedDate", "PurchaseOrder_ClosedDate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_Weight", "PurchaseOrder_Weight");
            tableMapping.ColumnMappings.Add("PurchaseOrder_PurchaseOrderPrinted", "PurchaseOrder_PurchaseOrderPrinted");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ReceivingHold", "PurchaseOrder_ReceivingHold");
            tableMapping.ColumnMappings.Add("PurchaseOrder_PurchaseOrderRejected", "PurchaseOrder_PurchaseOrderRejected");
            tableMapping.ColumnMappings.Add("PurchaseOrder_PurchaseOrderRejectedReference", "PurchaseOrder_PurchaseOrderRejectedReference");
            tableMapping.ColumnMappings.Add("PurchaseOrder_FreightOnBoard", "PurchaseOrder_FreightOnBoard");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ConversionValue", "PurchaseOrder_ConversionValue");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShowByHomeCurrency", "PurchaseOrder_ShowByHomeCurrency");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShipToCustomer", "PurchaseOrder_ShipToCustomer");
            tableMapping.ColumnMappings.Add("PurchaseOrder_TaxableAmount", "PurchaseOrder_TaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_NonTaxableAmount", "PurchaseOrder_NonTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_MiscellaneousAmount", "PurchaseOrder_MiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax1Amount", "PurchaseOrder_SalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax2Amount", "PurchaseOrder_SalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax3Amount", "PurchaseOrder_SalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax4Amount", "PurchaseOrder_SalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_FreightCharge", "PurchaseOrder_FreightCharge");
            tableMapping.ColumnMappings.Add("PurchaseOrder_TotalAmount", "PurchaseOrder_TotalAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencyTaxableAmount", "PurchaseOrder_ForeignCurrencyTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencyNonTaxableAmount", "PurchaseOrder_ForeignCurrencyNonTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencyMiscellaneousAmount", "PurchaseOrder_ForeignCurrencyMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencySalesTax1Amount", "PurchaseOrder_ForeignCurrencySalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencySalesTax2Amount", "PurchaseOrder_ForeignCurrencySalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencySalesTax3Amount", "PurchaseOrder_ForeignCurrencySalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencySalesTax4Amount", "PurchaseOrder_ForeignCurrencySalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencyFreightCharge", "PurchaseOrder_ForeignCurrencyFreightCharge");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ForeignCurrencyTotalAmount", "PurchaseOrder_ForeignCurrencyTotalAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedDate1", "PurchaseOrder_UserDefinedDate1");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedDate2", "PurchaseOrder_UserDefinedDate2");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedDate3", "PurchaseOrder_UserDefinedDate3");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedBit1", "PurchaseOrder_UserDefinedBit1");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedBit2", "PurchaseOrder_UserDefinedBit2");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedBit3", "PurchaseOrder_UserDefinedBit3");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedText1", "PurchaseOrder_UserDefinedText1");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedText2", "PurchaseOrder_UserDefinedText2");
            tableMapping.ColumnMappings.Add("PurchaseOrder_UserDefinedText3", "PurchaseOrder_UserDefinedText3");
            tableMapping.ColumnMappings.Add("PurchaseOrder_Comment", "PurchaseOrder_Comment");
            tableMapping.ColumnMappings.Add("PurchaseOrder_PopupNotifyComment", "PurchaseOrder_PopupNotifyComment");
            tableMapping.ColumnMappings.Add("PurchaseOrder_NotifyComment", "PurchaseOrder_NotifyComment");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddressName", "PurchaseOrder_BillingAddressName");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddress1", "PurchaseOrder_BillingAddress1");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddress2", "PurchaseOrder_BillingAddress2");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddressAlt", "PurchaseOrder_BillingAddressAlt");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddressCity", "PurchaseOrder_BillingAddressCity");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BillingAddressZipCode", "PurchaseOrder_BillingAddressZipCode");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddressName", "PurchaseOrder_ShippingAddressName");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddress1", "PurchaseOrder_ShippingAddress1");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddress2", "PurchaseOrder_ShippingAddress2");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddressAlt", "PurchaseOrder_ShippingAddressAlt");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddressCity", "PurchaseOrder_ShippingAddressCity");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ShippingAddressZipCode", "PurchaseOrder_ShippingAddressZipCode");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax1Name", "PurchaseOrder_SalesTax1Name");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax1Rate", "PurchaseOrder_SalesTax1Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTaxType1Description", "PurchaseOrder_SalesTaxType1Description");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax2Name", "PurchaseOrder_SalesTax2Name");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax2Rate", "PurchaseOrder_SalesTax2Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTaxType2Description", "PurchaseOrder_SalesTaxType2Description");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax3Name", "PurchaseOrder_SalesTax3Name");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax3Rate", "PurchaseOrder_SalesTax3Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTaxType3Description", "PurchaseOrder_SalesTaxType3Description");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax4Name", "PurchaseOrder_SalesTax4Name");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTax4Rate", "PurchaseOrder_SalesTax4Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrder_SalesTaxType4Description", "PurchaseOrder_SalesTaxType4Description");
            tableMapping.ColumnMappings.Add("PurchaseOrder_BlanketPurchaseOrder", "PurchaseOrder_BlanketPurchaseOrder");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_PurchaseOrderLinePK", "PurchaseOrderLine_PurchaseOrderLinePK");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_LineReferenceNumber", "PurchaseOrderLine_LineReferenceNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_PartNumber", "PurchaseOrderLine_PartNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Revision", "PurchaseOrderLine_Revision");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Description", "PurchaseOrderLine_Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_VendorPartNumber", "PurchaseOrderLine_VendorPartNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_SerialNumber", "PurchaseOrderLine_SerialNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_StockWidth", "PurchaseOrderLine_StockWidth");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_StockLength", "PurchaseOrderLine_StockLength");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_VendorUnit", "PurchaseOrderLine_VendorUnit");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Quantity", "PurchaseOrderLine_Quantity");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Price", "PurchaseOrderLine_Price");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyPrice", "PurchaseOrderLine_ForeignCurrencyPrice");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_QuantityReceived", "PurchaseOrderLine_QuantityReceived");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Minimum", "PurchaseOrderLine_Minimum");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyMinimum", "PurchaseOrderLine_ForeignCurrencyMinimum");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_MiscellaneousAmount1", "PurchaseOrderLine_MiscellaneousAmount1");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_MiscellaneousAmount2", "PurchaseOrderLine_MiscellaneousAmount2");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_MiscellaneousAmount3", "PurchaseOrderLine_MiscellaneousAmount3");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_TotalMiscellaneousAmount", "PurchaseOrderLine_TotalMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_SalesTax1Amount", "PurchaseOrderLine_SalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_SalesTax2Amount", "PurchaseOrderLine_SalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_SalesTax3Amount", "PurchaseOrderLine_SalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_SalesTax4Amount", "PurchaseOrderLine_SalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ExtendedAmount", "PurchaseOrderLine_ExtendedAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1", "PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2", "PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3", "PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount", "PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencySalesTax1Amount", "PurchaseOrderLine_ForeignCurrencySalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencySalesTax2Amount", "PurchaseOrderLine_ForeignCurrencySalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencySalesTax3Amount", "PurchaseOrderLine_ForeignCurrencySalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencySalesTax4Amount", "PurchaseOrderLine_ForeignCurrencySalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ForeignCurrencyExtendedAmount", "PurchaseOrderLine_ForeignCurrencyExtendedAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Taxable", "PurchaseOrderLine_Taxable");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_CreateDate", "PurchaseOrderLine_CreateDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ClosedDate", "PurchaseOrderLine_ClosedDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_RequiredDate", "PurchaseOrderLine_RequiredDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_PromiseDate", "PurchaseOrderLine_PromiseDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_LotPrice", "PurchaseOrderLine_LotPrice");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_ReceivingHold", "PurchaseOrderLine_ReceivingHold");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Rejected", "PurchaseOrderLine_Rejected");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant", "PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_Comment", "PurchaseOrderLine_Comment");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_PopUpNotifyComment", "PurchaseOrderLine_PopUpNotifyComment");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_NotifyComment", "PurchaseOrderLine_NotifyComment");
            tableMapping.ColumnMappings.Add("PurchaseOrderLine_BlanketPurchaseOrder", "PurchaseOrderLine_BlanketPurchaseOrder");
            tableMapping.ColumnMappings.Add("PurchaseOrderStatus_PurchaseOrderStatusPK", "PurchaseOrderStatus_PurchaseOrderStatusPK");
            tableMapping.ColumnMappings.Add("PurchaseOrderStatus_Code", "PurchaseOrderStatus_Code");
            tableMapping.ColumnMappings.Add("PurchaseOrderStatus_Description", "PurchaseOrderStatus_Description");
            tableMapping.ColumnMappings.Add("ItemInventoryItemInventoryPK", "ItemInventoryItemInventoryPK");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityOnHand", "ItemInventoryQuantityOnHand");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityDemand", "ItemInventoryQuantityDemand");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityWorkInProcess", "ItemInventoryQuantityWorkInProcess");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityPull", "ItemInventoryQuantityPull");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityOrdered", "ItemInventoryQuantityOrdered");
            tableMapping.ColumnMappings.Add("ItemInventoryStandardCost", "ItemInventoryStandardCost");
            tableMapping.ColumnMappings.Add("ItemInventoryLastCost", "ItemInventoryLastCost");
            tableMapping.ColumnMappings.Add("ItemInventoryAverageCost", "ItemInventoryAverageCost");
            tableMapping.ColumnMappings.Add("ItemInventoryLastTransactionDate", "ItemInventoryLastTransactionDate");
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            tableMapping.ColumnMappings.Add("ItemType_ItemTypePK", "ItemType_ItemTypePK");
            tableMapping.ColumnMappings.Add("ItemType_Description", "ItemType_Description");
            tableMapping.ColumnMappings.Add("Catalog_CatalogPK", "Catalog_CatalogPK");
            tableMapping.ColumnMappings.Add("Catalog_Name", "Catalog_Name");
            tableMapping.ColumnMappings.Add("CatalogCategory_CatalogCategoryPK", "CatalogCategory_CatalogCategoryPK");
            tableMapping.ColumnMappings.Add("CatalogCategory_Name", "CatalogCategory_Name");
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("PurchaseOrder_ExternalReferenceNumber", "PurchaseOrder_ExternalReferenceNumber");
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityReserved", "ItemInventoryQuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventoryLastOrderDate", "ItemInventoryLastOrderDate");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = global::Lorrania.PurchaseOrders.Properties.Settings.Default.DRAMETECConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT DISTINCT po.PurchaseOrderPK AS PurchaseOrder_PurchaseOrderPK, po.PurchaseOrderNumber AS PurchaseOrder_PurchaseOrderNumber, po.ExternalReferenceNumber AS PurchaseOrder_ExternalReferenceNumber, po.BlanketPurchaseOrderNumber AS PurchaseOrder_BlanketPurchaseOrderNumber, po.BlanketPurchaseOrderGoodUntil AS PurchaseOrder_BlanketPurchaseOrderGoodUntil, po.CreateDate AS PurchaseOrder_CreateDate, po.ClosedDate AS PurchaseOrder_ClosedDate, po.Weight AS PurchaseOrder_Weight, po.PurchaseOrderPrinted AS PurchaseOrder_PurchaseOrderPrinted, po.ReceivingHold AS PurchaseOrder_ReceivingHold, po.PurchaseOrderRejected AS PurchaseOrder_PurchaseOrderRejected, po.PurchaseOrderRejectedReference AS PurchaseOrder_PurchaseOrderRejectedReference, po.FreightOnBoard AS PurchaseOrder_FreightOnBoard, po.ConversionValue AS PurchaseOrder_ConversionValue, po.ShowByHomeCurrency AS PurchaseOrder_ShowByHomeCurrency, po.ShipToCustomer AS PurchaseOrder_ShipToCustomer, po.TaxableAmount AS PurchaseOrder_TaxableAmount, po.NonTaxableAmount AS PurchaseOrder_NonTaxableAmount, po.MiscellaneousAmount AS PurchaseOrder_MiscellaneousAmount, po.SalesTax1Amount AS PurchaseOrder_SalesTax1Amount, po.SalesTax2Amount AS PurchaseOrder_SalesTax2Amount, po.SalesTax3Amount AS PurchaseOrder_SalesTax3Amount, po.SalesTax4Amount AS PurchaseOrder_SalesTax4Amount, po.FreightCharge AS PurchaseOrder_FreightCharge, po.TotalAmount AS PurchaseOrder_TotalAmount, po.ForeignCurrencyTaxableAmount AS PurchaseOrder_ForeignCurrencyTaxableAmount, po.ForeignCurrencyNonTaxableAmount AS PurchaseOrder_ForeignCurrencyNonTaxableAmount, po.ForeignCurrencyMiscellaneousAmount AS PurchaseOrder_ForeignCurrencyMiscellaneousAmount, po.ForeignCurrencySalesTax1Amount AS PurchaseOrder_ForeignCurrencySalesTax1Amount, po.ForeignCurrencySalesTax2Amount AS PurchaseOrder_ForeignCurrencySalesTax2Amount, po.ForeignCurrencySalesTax3Amount AS PurchaseOrder_ForeignCurrencySalesTax3Amount, po.ForeignCurrencySalesTax4Amount AS PurchaseOrder_ForeignCurrencySalesTax4Amount, po.ForeignCurrencyFreightCharge AS PurchaseOrder_ForeignCurrencyFreightCharge, po.ForeignCurrencyTotalAmount AS PurchaseOrder_ForeignCurrencyTotalAmount, po.UserDefinedDate1 AS PurchaseOrder_UserDefinedDate1, po.UserDefinedDate2 AS PurchaseOrder_UserDefinedDate2, po.UserDefinedDate3 AS PurchaseOrder_UserDefinedDate3, po.UserDefinedBit1 AS PurchaseOrder_UserDefinedBit1, po.UserDefinedBit2 AS PurchaseOrder_UserDefinedBit2, po.UserDefinedBit3 AS PurchaseOrder_UserDefinedBit3, po.UserDefinedText1 AS PurchaseOrder_UserDefinedText1, po.UserDefinedText2 AS PurchaseOrder_UserDefinedText2, po.UserDefinedText3 AS PurchaseOrder_UserDefinedText3, po.Comment AS PurchaseOrder_Comment, po.PopupNotifyComment AS PurchaseOrder_PopupNotifyComment, po.NotifyComment AS PurchaseOrder_NotifyComment, po.BillingAddressName AS PurchaseOrder_BillingAddressName, po.BillingAddress1 AS PurchaseOrder_BillingAddress1, po.BillingAddress2 AS PurchaseOrder_BillingAddress2, po.BillingAddressAlt AS PurchaseOrder_BillingAddressAlt, po.BillingAddressCity AS PurchaseOrder_BillingAddressCity, po.BillingAddressZipCode AS PurchaseOrder_BillingAddressZipCode, po.ShippingAddressName AS PurchaseOrder_ShippingAddressName, po.ShippingAddress1 AS PurchaseOrder_ShippingAddress1, po.ShippingAddress2 AS PurchaseOrder_ShippingAddress2, po.ShippingAddressAlt AS PurchaseOrder_ShippingAddressAlt, po.ShippingAddressCity AS PurchaseOrder_ShippingAddressCity, po.ShippingAddressZipCode AS PurchaseOrder_ShippingAddressZipCode, po.SalesTax1Name AS PurchaseOrder_SalesTax1Name, po.SalesTax1Rate AS PurchaseOrder_SalesTax1Rate, po.SalesTaxType1Description AS PurchaseOrder_SalesTaxType1Description, po.SalesTax2Name AS PurchaseOrder_SalesTax2Name, po.SalesTax2Rate AS PurchaseOrder_SalesTax2Rate, po.SalesTaxType2Description AS PurchaseOrder_SalesTaxType2Description, po.SalesTax3Name AS PurchaseOrder_SalesTax3Name, po.SalesTax3Rate AS PurchaseOrder_SalesTax3Rate, po.SalesTaxType3Description AS PurchaseOrder_SalesTaxType3Description, po.SalesTax4Name AS PurchaseOrder_SalesTax4Name, po.SalesTax4Rate AS PurchaseOrder_SalesTax4Rate, po.SalesTaxType4Description AS PurchaseOrder_SalesTaxType4Description, po.BlanketPurchaseOrder AS PurchaseOrder_BlanketPurchaseOrder, pl.PurchaseOrderLinePK AS PurchaseOrderLine_PurchaseOrderLinePK, pl.LineReferenceNumber AS PurchaseOrderLine_LineReferenceNumber, pl.PartNumber AS PurchaseOrderLine_PartNumber, pl.Revision AS PurchaseOrderLine_Revision, pl.Description AS PurchaseOrderLine_Description, pl.VendorPartNumber AS PurchaseOrderLine_VendorPartNumber, pl.SerialNumber AS PurchaseOrderLine_SerialNumber, pl.StockWidth AS PurchaseOrderLine_StockWidth, pl.StockLength AS PurchaseOrderLine_StockLength, pl.VendorUnit AS PurchaseOrderLine_VendorUnit, pl.Quantity AS PurchaseOrderLine_Quantity, pl.Price AS PurchaseOrderLine_Price, pl.ForeignCurrencyPrice AS PurchaseOrderLine_ForeignCurrencyPrice, pl.QuantityReceived AS PurchaseOrderLine_QuantityReceived, pl.Minimum AS PurchaseOrderLine_Minimum, pl.ForeignCurrencyMinimum AS PurchaseOrderLine_ForeignCurrencyMinimum, pl.MiscellaneousAmount1 AS PurchaseOrderLine_MiscellaneousAmount1, pl.MiscellaneousAmount2 AS PurchaseOrderLine_MiscellaneousAmount2, pl.MiscellaneousAmount3 AS PurchaseOrderLine_MiscellaneousAmount3, pl.TotalMiscellaneousAmount AS PurchaseOrderLine_TotalMiscellaneousAmount, pl.SalesTax1Amount AS PurchaseOrderLine_SalesTax1Amount, pl.SalesTax2Amount AS PurchaseOrderLine_SalesTax2Amount, pl.SalesTax3Amount AS PurchaseOrderLine_SalesTax3Amount, pl.SalesTax4Amount AS PurchaseOrderLine_SalesTax4Amount, pl.ExtendedAmount AS PurchaseOrderLine_ExtendedAmount, pl.ForeignCurrencyMiscellaneousAmount1 AS PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1, pl.ForeignCurrencyMiscellaneousAmount2 AS PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2, pl.ForeignCurrencyMiscellaneousAmount3 AS PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3, pl.ForeignCurrencyTotalMiscellaneousAmount AS PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount, pl.ForeignCurrencySalesTax1Amount AS PurchaseOrderLine_ForeignCurrencySalesTax1Amount, pl.ForeignCurrencySalesTax2Amount AS PurchaseOrderLine_ForeignCurrencySalesTax2Amount, pl.ForeignCurrencySalesTax3Amount AS PurchaseOrderLine_ForeignCurrencySalesTax3Amount, pl.ForeignCurrencySalesTax4Amount AS PurchaseOrderLine_ForeignCurrencySalesTax4Amount, pl.ForeignCurrencyExtendedAmount AS PurchaseOrderLine_ForeignCurrencyExtendedAmount, pl.Taxable AS PurchaseOrderLine_Taxable, pl.CreateDate AS PurchaseOrderLine_CreateDate, pl.ClosedDate AS PurchaseOrderLine_ClosedDate, pl.RequiredDate AS PurchaseOrderLine_RequiredDate, pl.PromiseDate AS PurchaseOrderLine_PromiseDate, pl.LotPrice AS PurchaseOrderLine_LotPrice, pl.ReceivingHold AS PurchaseOrderLine_ReceivingHold, pl.Rejected AS PurchaseOrderLine_Rejected, pl.RestrictionOfHazardousSubstancesCompliant AS PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant, pl.Comment AS PurchaseOrderLine_Comment, pl.PopUpNotifyComment AS PurchaseOrderLine_PopUpNotifyComment, pl.NotifyComment AS PurchaseOrderLine_NotifyComment, pl.BlanketPurchaseOrder AS PurchaseOrderLine_BlanketPurchaseOrder, ps.PurchaseOrderStatusPK AS PurchaseOrderStatus_PurchaseOrderStatusPK, ps.Code AS PurchaseOrderStatus_Code, ps.Description AS PurchaseOrderStatus_Description, ii.ItemInventoryPK AS ItemInventoryItemInventoryPK, ii.QuantityOnHand AS ItemInventoryQuantityOnHand, ii.QuantityReserved AS ItemInventoryQuantityReserved, ii.QuantityDemand AS ItemInventoryQuantityDemand, ii.QuantityWorkInProcess AS ItemInventoryQuantityWorkInProcess, ii.QuantityPull AS ItemInventoryQuantityPull, ii.QuantityOrdered AS ItemInventoryQuantityOrdered, ii.StandardCost AS ItemInventoryStandardCost, ii.LastCost AS ItemInventoryLastCost, ii.AverageCost AS ItemInventoryAverageCost, ii.LastOrderDate AS ItemInventoryLastOrderDate, ii.LastTransactionDate AS ItemInventoryLastTransactionDate, pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ty.ItemTypePK AS ItemType_ItemTypePK, ty.Description AS ItemType_Description, ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name, it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint 
                   
FROM PurchaseOrder po  
	LEFT OUTER JOIN PurchaseOrderLine pl ON pl.PurchaseOrderFK = po.PurchaseOrderPK  
	LEFT OUTER JOIN GeneralLedgerAccount ga ON pl.GeneralLedgerAccountFK = ga.GeneralLedgerAccountPK  
	LEFT OUTER JOIN PurchaseOrderStatus ps ON po.PurchaseOrderStatusFK = ps.PurchaseOrderStatusPK  
	LEFT OUTER JOIN Party pa ON pa.PartyPK = po.SupplierFK  
	LEFT OUTER JOIN Item it ON pl.ItemFK = it.ItemPK  
	LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK  
	LEFT OUTER JOIN ItemType ty ON it.ItemTypeFK = ty.ItemTypePK  
	LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK 
	LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK 
	LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  ";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="results")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(PurchaseOrderReportData.PurchaseOrderDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="results")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2202:Do not call Dispose more than one time on an object")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual PurchaseOrderReportData.PurchaseOrderDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            PurchaseOrderReportData.PurchaseOrderDataTable dataTable = new PurchaseOrderReportData.PurchaseOrderDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
