namespace Lorrania.Invoices.Reports._InvoiceReportReportDataTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class InvoiceReportReportDataTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;

        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public InvoiceReportReportDataTableAdapter() {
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
            tableMapping.DataSetTable = "InvoiceReportReportData";
            tableMapping.ColumnMappings.Add("Invoice_InvoicePK", "Invoice_InvoicePK");
            tableMapping.ColumnMappings.Add("Invoice_InvoiceNumber", "Invoice_InvoiceNumber");
            tableMapping.ColumnMappings.Add("Invoice_CreateDate", "Invoice_CreateDate");
            tableMapping.ColumnMappings.Add("Invoice_ConfirmedDate", "Invoice_ConfirmedDate");
            tableMapping.ColumnMappings.Add("Invoice_PaymentDueDate", "Invoice_PaymentDueDate");
            tableMapping.ColumnMappings.Add("Invoice_PostDate", "Invoice_PostDate");
            tableMapping.ColumnMappings.Add("Invoice_ShipDate", "Invoice_ShipDate");
            tableMapping.ColumnMappings.Add("Invoice_DiscountDate", "Invoice_DiscountDate");
            tableMapping.ColumnMappings.Add("Invoice_DiscountPercentage", "Invoice_DiscountPercentage");
            tableMapping.ColumnMappings.Add("Invoice_CurrencyPercent", "Invoice_CurrencyPercent");
            tableMapping.ColumnMappings.Add("Invoice_FreightCharge", "Invoice_FreightCharge");
            tableMapping.ColumnMappings.Add("Invoice_TotalAmount", "Invoice_TotalAmount");
            tableMapping.ColumnMappings.Add("Invoice_TaxableAmount", "Invoice_TaxableAmount");
            tableMapping.ColumnMappings.Add("Invoice_TotalUnitWeight", "Invoice_TotalUnitWeight");
            tableMapping.ColumnMappings.Add("Invoice_PurchaseOrderNumber", "Invoice_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("Invoice_FOB", "Invoice_FOB");
            tableMapping.ColumnMappings.Add("Invoice_Comment", "Invoice_Comment");
            tableMapping.ColumnMappings.Add("Invoice_CourierComment", "Invoice_CourierComment");
            tableMapping.ColumnMappings.Add("Invoice_CourierTrakingNumber", "Invoice_CourierTrakingNumber");
            tableMapping.ColumnMappings.Add("Invoice_ShippingNotes", "Invoice_ShippingNotes");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddressName", "Invoice_BillingAddressName");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddress1", "Invoice_BillingAddress1");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddress2", "Invoice_BillingAddress2");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddressAlt", "Invoice_BillingAddressAlt");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddressCity", "Invoice_BillingAddressCity");
            tableMapping.ColumnMappings.Add("Invoice_BillingAddressZipCode", "Invoice_BillingAddressZipCode");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddressName", "Invoice_ShippingAddressName");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddress1", "Invoice_ShippingAddress1");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddress2", "Invoice_ShippingAddress2");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddressAlt", "Invoice_ShippingAddressAlt");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddressCity", "Invoice_ShippingAddressCity");
            tableMapping.ColumnMappings.Add("Invoice_ShippingAddressZipCode", "Invoice_ShippingAddressZipCode");
            tableMapping.ColumnMappings.Add("InvoiceLine_InvoiceLinePK", "InvoiceLine_InvoiceLinePK");
            tableMapping.ColumnMappings.Add("InvoiceLine_JobNumber", "InvoiceLine_JobNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_LineReferenceNumber", "InvoiceLine_LineReferenceNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_MemoInvoiceNumber", "InvoiceLine_MemoInvoiceNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_PartNumber", "InvoiceLine_PartNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_Revision", "InvoiceLine_Revision");
            tableMapping.ColumnMappings.Add("InvoiceLine_PurchaseOrderNumber", "InvoiceLine_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_StockLength", "InvoiceLine_StockLength");
            tableMapping.ColumnMappings.Add("InvoiceLine_StockWidth", "InvoiceLine_StockWidth");
            tableMapping.ColumnMappings.Add("InvoiceLine_PieceWeight", "InvoiceLine_PieceWeight");
            tableMapping.ColumnMappings.Add("InvoiceLine_Quantity", "InvoiceLine_Quantity");
            tableMapping.ColumnMappings.Add("InvoiceLine_ForeignCurrencyPrice", "InvoiceLine_ForeignCurrencyPrice");
            tableMapping.ColumnMappings.Add("InvoiceLine_ExtendedAmount", "InvoiceLine_ExtendedAmount");
            tableMapping.ColumnMappings.Add("InvoiceLine_Price", "InvoiceLine_Price");
            tableMapping.ColumnMappings.Add("InvoiceLine_Cost", "InvoiceLine_Cost");
            tableMapping.ColumnMappings.Add("InvoiceLine_CreateDate", "InvoiceLine_CreateDate");
            tableMapping.ColumnMappings.Add("InvoiceLine_DueDate", "InvoiceLine_DueDate");
            tableMapping.ColumnMappings.Add("InvoiceLine_PromiseDate", "InvoiceLine_PromiseDate");
            tableMapping.ColumnMappings.Add("InvoiceLine_LotPrice", "InvoiceLine_LotPrice");
            tableMapping.ColumnMappings.Add("InvoiceLine_NonCommissionable", "InvoiceLine_NonCommissionable");
            tableMapping.ColumnMappings.Add("InvoiceLine_Notes", "InvoiceLine_Notes");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingNotes", "InvoiceLine_ShippingNotes");
            tableMapping.ColumnMappings.Add("InvoiceLine_RMANumber", "InvoiceLine_RMANumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_CreditNumber", "InvoiceLine_CreditNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_RMAReturnNumber", "InvoiceLine_RMAReturnNumber");
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("Invoice_UserDefinedPO", "Invoice_UserDefinedPO");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddressName", "InvoiceLine_ShippingAddressName");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddress1", "InvoiceLine_ShippingAddress1");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddress2", "InvoiceLine_ShippingAddress2");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddressAlt", "InvoiceLine_ShippingAddressAlt");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddressCity", "InvoiceLine_ShippingAddressCity");
            tableMapping.ColumnMappings.Add("InvoiceLine_ShippingAddressZipCode", "InvoiceLine_ShippingAddressZipCode");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax1Name", "InvoiceLine_SalesTax1Name");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax1Rate", "InvoiceLine_SalesTax1Rate");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTaxType1Description", "InvoiceLine_SalesTaxType1Description");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax2Name", "InvoiceLine_SalesTax2Name");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax2Rate", "InvoiceLine_SalesTax2Rate");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTaxType2Description", "InvoiceLine_SalesTaxType2Description");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax3Name", "InvoiceLine_SalesTax3Name");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax3Rate", "InvoiceLine_SalesTax3Rate");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTaxType3Description", "InvoiceLine_SalesTaxType3Description");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax4Name", "InvoiceLine_SalesTax4Name");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTax4Rate", "InvoiceLine_SalesTax4Rate");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesTaxType4Description", "InvoiceLine_SalesTaxType4Description");
            tableMapping.ColumnMappings.Add("InvoiceLine_QuantityOrdered", "InvoiceLine_QuantityOrdered");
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
            tableMapping.ColumnMappings.Add("SalesOrder_PurchaseOrderNumber", "SalesOrder_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("SalesOrderLine_JobNumber", "SalesOrderLine_JobNumber");
            tableMapping.ColumnMappings.Add("SalesOrderLine_PartNumber", "SalesOrderLine_PartNumber");
            tableMapping.ColumnMappings.Add("SalesOrderLine_Revision", "SalesOrderLine_Revision");
            tableMapping.ColumnMappings.Add("SalesOrderLineLot_UserDefined", "SalesOrderLineLot_UserDefined");
            tableMapping.ColumnMappings.Add("Invoice_CommissionAmount", "Invoice_CommissionAmount");
            tableMapping.ColumnMappings.Add("Invoice_NonTaxableAmount", "Invoice_NonTaxableAmount");
            tableMapping.ColumnMappings.Add("Invoice_SalesTax1Amount", "Invoice_SalesTax1Amount");
            tableMapping.ColumnMappings.Add("Invoice_SalesTax2Amount", "Invoice_SalesTax2Amount");
            tableMapping.ColumnMappings.Add("Invoice_SalesTax3Amount", "Invoice_SalesTax3Amount");
            tableMapping.ColumnMappings.Add("Invoice_SalesTax4Amount", "Invoice_SalesTax4Amount");
            tableMapping.ColumnMappings.Add("Invoice_ExternalReferenceNumber", "Invoice_ExternalReferenceNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_SalesOrderLineReferenceNumber", "InvoiceLine_SalesOrderLineReferenceNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_CertificationOfPerformanceRequired", "InvoiceLine_CertificationOfPerformanceRequired");
            tableMapping.ColumnMappings.Add("InvoiceLine_HardwareApprovedSupplierRequired", "InvoiceLine_HardwareApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("InvoiceLine_MaterialApprovedSupplierRequired", "InvoiceLine_MaterialApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("InvoiceLine_OutsideProcessingApprovedSupplierRequired", "InvoiceLine_OutsideProcessingApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("InvoiceLine_RequiresSource", "InvoiceLine_RequiresSource");
            tableMapping.ColumnMappings.Add("InvoiceLine_VendorUnit", "InvoiceLine_VendorUnit");
            tableMapping.ColumnMappings.Add("InvoiceLine_MarkupPercentage", "InvoiceLine_MarkupPercentage");
            tableMapping.ColumnMappings.Add("InvoiceLine_MSRP", "InvoiceLine_MSRP");
            tableMapping.ColumnMappings.Add("InvoiceLine_Taxable", "InvoiceLine_Taxable");
            tableMapping.ColumnMappings.Add("InvoiceLine_CustomDescription", "InvoiceLine_CustomDescription");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityReserved", "ItemInventory_QuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventory_LastOrderDate", "ItemInventory_LastOrderDate");
            tableMapping.ColumnMappings.Add("Invoice_CourierAccountNumber", "Invoice_CourierAccountNumber");
            tableMapping.ColumnMappings.Add("InvoiceLine_Priority", "InvoiceLine_Priority");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = global::Lorrania.Invoices.Properties.Settings.Default.DRAMETECConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = @"SELECT pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, inv.InvoicePK AS Invoice_InvoicePK, inv.InvoiceNumber AS Invoice_InvoiceNumber, inv.CreateDate AS Invoice_CreateDate, inv.ConfirmedDate AS Invoice_ConfirmedDate, inv.PaymentDueDate AS Invoice_PaymentDueDate, inv.PostDate AS Invoice_PostDate, inv.ShipDate AS Invoice_ShipDate, inv.DiscountDate AS Invoice_DiscountDate, inv.DiscountPercentage AS Invoice_DiscountPercentage, inv.CommissionAmount AS Invoice_CommissionAmount, inv.CurrencyPercent AS Invoice_CurrencyPercent, inv.TaxableAmount AS Invoice_TaxableAmount, inv.NonTaxableAmount AS Invoice_NonTaxableAmount, inv.SalesTax1Amount AS Invoice_SalesTax1Amount, inv.SalesTax2Amount AS Invoice_SalesTax2Amount, inv.SalesTax3Amount AS Invoice_SalesTax3Amount, inv.SalesTax4Amount AS Invoice_SalesTax4Amount, inv.FreightCharge AS Invoice_FreightCharge, inv.TotalAmount AS Invoice_TotalAmount, inv.TotalUnitWeight AS Invoice_TotalUnitWeight, inv.ExternalReferenceNumber AS Invoice_ExternalReferenceNumber, inv.PurchaseOrderNumber AS Invoice_PurchaseOrderNumber, inv.UserDefinedPO AS Invoice_UserDefinedPO, inv.FOB AS Invoice_FOB, inv.Comment AS Invoice_Comment, inv.CourierComment AS Invoice_CourierComment, inv.CourierAccountNumber AS Invoice_CourierAccountNumber, inv.CourierTrakingNumber AS Invoice_CourierTrakingNumber, inv.ShippingNotes AS Invoice_ShippingNotes, inv.BillingAddressName AS Invoice_BillingAddressName, inv.BillingAddress1 AS Invoice_BillingAddress1, inv.BillingAddress2 AS Invoice_BillingAddress2, inv.BillingAddressAlt AS Invoice_BillingAddressAlt, inv.BillingAddressCity AS Invoice_BillingAddressCity, inv.BillingAddressZipCode AS Invoice_BillingAddressZipCode, inv.ShippingAddressName AS Invoice_ShippingAddressName, inv.ShippingAddress1 AS Invoice_ShippingAddress1, inv.ShippingAddress2 AS Invoice_ShippingAddress2, inv.ShippingAddressAlt AS Invoice_ShippingAddressAlt, inv.ShippingAddressCity AS Invoice_ShippingAddressCity, inv.ShippingAddressZipCode AS Invoice_ShippingAddressZipCode, il.InvoiceLinePK AS InvoiceLine_InvoiceLinePK, il.JobNumber AS InvoiceLine_JobNumber, il.LineReferenceNumber AS InvoiceLine_LineReferenceNumber, il.Priority AS InvoiceLine_Priority, il.SalesOrderLineReferenceNumber AS InvoiceLine_SalesOrderLineReferenceNumber, il.LotPrice AS InvoiceLine_LotPrice, il.CertificationOfPerformanceRequired AS InvoiceLine_CertificationOfPerformanceRequired, il.HardwareApprovedSupplierRequired AS InvoiceLine_HardwareApprovedSupplierRequired, il.MaterialApprovedSupplierRequired AS InvoiceLine_MaterialApprovedSupplierRequired, il.NonCommissionable AS InvoiceLine_NonCommissionable, il.OutsideProcessingApprovedSupplierRequired AS InvoiceLine_OutsideProcessingApprovedSupplierRequired, il.RequiresSource AS InvoiceLine_RequiresSource, il.CreateDate AS InvoiceLine_CreateDate, il.DueDate AS InvoiceLine_DueDate, il.PromiseDate AS InvoiceLine_PromiseDate, il.StockLength AS InvoiceLine_StockLength, il.StockWidth AS InvoiceLine_StockWidth, il.PieceWeight AS InvoiceLine_PieceWeight, il.VendorUnit AS InvoiceLine_VendorUnit, il.Quantity AS InvoiceLine_Quantity, il.ExtendedAmount AS InvoiceLine_ExtendedAmount, il.ForeignCurrencyPrice AS InvoiceLine_ForeignCurrencyPrice, il.Cost AS InvoiceLine_Cost, il.MarkupPercentage AS InvoiceLine_MarkupPercentage, il.MSRP AS InvoiceLine_MSRP, il.Price AS InvoiceLine_Price, il.Taxable AS InvoiceLine_Taxable, il.QuantityOrdered AS InvoiceLine_QuantityOrdered, il.Revision AS InvoiceLine_Revision, il.CreditNumber AS InvoiceLine_CreditNumber, il.PurchaseOrderNumber AS InvoiceLine_PurchaseOrderNumber, il.RMANumber AS InvoiceLine_RMANumber, il.RMAReturnNumber AS InvoiceLine_RMAReturnNumber, il.MemoInvoiceNumber AS InvoiceLine_MemoInvoiceNumber, il.ShippingAddressName AS InvoiceLine_ShippingAddressName, il.PartNumber AS InvoiceLine_PartNumber, il.ShippingAddress1 AS InvoiceLine_ShippingAddress1, il.ShippingAddress2 AS InvoiceLine_ShippingAddress2, il.ShippingAddressAlt AS InvoiceLine_ShippingAddressAlt, il.ShippingAddressCity AS InvoiceLine_ShippingAddressCity, il.ShippingAddressZipCode AS InvoiceLine_ShippingAddressZipCode, il.SalesTax1Name AS InvoiceLine_SalesTax1Name, il.SalesTax1Rate AS InvoiceLine_SalesTax1Rate, il.SalesTaxType1Description AS InvoiceLine_SalesTaxType1Description, il.SalesTax2Name AS InvoiceLine_SalesTax2Name, il.SalesTax2Rate AS InvoiceLine_SalesTax2Rate, il.SalesTaxType2Description AS InvoiceLine_SalesTaxType2Description, il.SalesTax3Name AS InvoiceLine_SalesTax3Name, il.SalesTax3Rate AS InvoiceLine_SalesTax3Rate, il.SalesTaxType3Description AS InvoiceLine_SalesTaxType3Description, il.SalesTax4Name AS InvoiceLine_SalesTax4Name, il.SalesTax4Rate AS InvoiceLine_SalesTax4Rate, il.SalesTaxType4Description AS InvoiceLine_SalesTaxType4Description, il.CustomDescription AS InvoiceLine_CustomDescription, il.Notes AS InvoiceLine_Notes, il.ShippingNotes AS InvoiceLine_ShippingNotes, ii.ItemInventoryPK AS ItemInventory_ItemInventoryPK, ii.QuantityOnHand AS ItemInventory_QuantityOnHand, ii.QuantityReserved AS ItemInventory_QuantityReserved, ii.QuantityDemand AS ItemInventory_QuantityDemand, ii.QuantityWorkInProcess AS ItemInventory_QuantityWorkInProcess, ii.QuantityPull AS ItemInventory_QuantityPull, ii.QuantityOrdered AS ItemInventory_QuantityOrdered, ii.StandardCost AS ItemInventory_StandardCost, ii.LastCost AS ItemInventory_LastCost, ii.AverageCost AS ItemInventory_AverageCost, ii.LastOrderDate AS ItemInventory_LastOrderDate, ii.LastTransactionDate AS ItemInventory_LastTransactionDate,  it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint, so.PurchaseOrderNumber AS SalesOrder_PurchaseOrderNumber, sl.JobNumber AS SalesOrderLine_JobNumber, 
                    sl.PartNumber AS SalesOrderLine_PartNumber,
                    sl.Revision AS SalesOrderLine_Revision, sd.UserDefined AS SalesOrderLineLot_UserDefined 
                   
FROM Invoice inv 
	LEFT OUTER JOIN InvoiceLine il ON il.InvoiceFK = inv.InvoicePK  
	LEFT OUTER JOIN SalesOrderLineLot sd ON il.SalesOrderLineLotFK = sd.SalesOrderLineLotPK  
	LEFT OUTER JOIN SalesOrderLine sl ON sd.SalesOrderLineFK = sl.SalesOrderLinePK  
	LEFT OUTER JOIN SalesOrder so ON sl.SalesOrderFK = so.SalesOrderPK  
	LEFT OUTER JOIN Item it ON il.ItemFK = it.ItemPK  
	LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK  
	LEFT JOIN  Party pa ON inv.CustomerFK = pa.PartyPK  
	LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK  ";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(Lorrania.Invoices.Reports._InvoiceReportReportData.InvoiceReportReportDataDataTable dataTable) {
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
        public virtual Lorrania.Invoices.Reports._InvoiceReportReportData.InvoiceReportReportDataDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            Lorrania.Invoices.Reports._InvoiceReportReportData.InvoiceReportReportDataDataTable dataTable = new Lorrania.Invoices.Reports._InvoiceReportReportData.InvoiceReportReportDataDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
