/*
 * Runs one fixed SQL query through a lazily built SqlDataAdapter and puts the rows into the typed
 * ReportDataTable. Fill and GetData both point the adapter's select command at
 * CommandCollection[0] and then call the adapter's Fill. Fill loads into a caller's table and
 * clears it first when ClearBeforeFill is set; GetData always loads into a new table. The adapter,
 * the connection and the command array each start null and are created on first read of their
 * property. Setting Connection or Transaction afterwards pushes the new value onto every existing
 * command, so callers may swap either one at any time before filling.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
namespace Lorrania.PurchaseOrders.Report.Design.PurchaseOrderReceivingReportDataTableAdapters {
    /// <summary>
    /// Component that owns the connection, adapter and single select command behind the report
    /// table. These attributes make the type usable from design surfaces: DesignerCategory "code"
    /// opens it as code rather than in a visual designer, ToolboxItem(true) lets it appear in the
    /// toolbox, and DataObject(true) marks it as a data source whose Fill and GetData are offered
    /// to data-binding tools. It keeps no rows of its own; every call hands back or fills a table
    /// owned by the caller.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class ReportDataTableTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created on first read of Adapter. It holds only the table and column mapping; its
        /// SelectCommand is reassigned from CommandCollection on every Fill or GetData call rather
        /// than fixed once.
        /// </summary>
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        /// <summary>
        /// Stays null until Connection is first read, which builds it from application settings, or
        /// until a caller assigns one through the Connection setter. Every command in
        /// CommandCollection shares this one instance.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        /// <summary>
        /// Null unless a caller sets Transaction. When null, the commands run outside any explicit
        /// transaction.
        /// </summary>
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        /// <summary>
        /// Holds exactly one command, at index 0, which is the report SELECT. Both Fill and GetData
        /// depend on that index, so any command added to the array must go after it.
        /// </summary>
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;

        /// <summary>
        /// When true, Fill empties the caller's table before loading, so the table ends up holding
        /// only the rows from this query. When false, the new rows are appended to whatever the
        /// table already holds.
        /// </summary>
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public ReportDataTableTableAdapter() {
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
                // The field is stored first on purpose. Reading CommandCollection below may call
                // InitCommandCollection, which reads the Connection getter, and that getter must
                // see the new value instead of building one from settings. Traced from a fresh
                // object: the setter stores the value, Adapter is created, then the command is
                // created with this same connection, and then the loop assigns it again.
                this._connection = value;
                // InitAdapter creates no insert, delete or update command, so on an adapter built
                // here these three checks find null and skip. Only the select command in
                // CommandCollection takes the new connection.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Goes through every command slot and skips any empty one. With the single-command
                // array this updates only index 0.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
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
                // Reading CommandCollection here creates the command array if it does not exist
                // yet, and with it a connection from settings if none was assigned. Unlike the
                // Connection setter, this loop has no null check on each slot. Every slot in the
                // array is always filled, because InitCommandCollection fills index 0, and index 0
                // is the only slot.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // Reading Adapter also creates the adapter if needed. The transaction is copied
                // only onto the adapter commands that exist, which on an adapter from InitAdapter
                // means none of them.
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
            // "Table" is the name a DataAdapter gives to the first result set when none is
            // specified, so this mapping applies to the single result of the select.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ReportDataTable";
            // Receipt header columns, from the alias po in the query. They repeat on every row
            // that the joins produce for the same receipt, so a report needs to group on the
            // receipt key to print header values once.
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_PurchaseOrderReceivingPK", "PurchaseOrderReceiving_PurchaseOrderReceivingPK");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_PurchaseOrderReceivingNumber", "PurchaseOrderReceiving_PurchaseOrderReceivingNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_PurchaseOrderNumber", "PurchaseOrderReceiving_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_CreateDate", "PurchaseOrderReceiving_CreateDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ReceiveDate", "PurchaseOrderReceiving_ReceiveDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_DueDate", "PurchaseOrderReceiving_DueDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_DiscountDate", "PurchaseOrderReceiving_DiscountDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_InvoiceDate", "PurchaseOrderReceiving_InvoiceDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ShipperNumber", "PurchaseOrderReceiving_ShipperNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Approved", "PurchaseOrderReceiving_Approved");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Rejected", "PurchaseOrderReceiving_Rejected");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Posted", "PurchaseOrderReceiving_Posted");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_PostDate", "PurchaseOrderReceiving_PostDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Exported", "PurchaseOrderReceiving_Exported");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_PaidInFull", "PurchaseOrderReceiving_PaidInFull");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Voucher", "PurchaseOrderReceiving_Voucher");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_AccountReceivable", "PurchaseOrderReceiving_AccountReceivable");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax1Name", "PurchaseOrderReceiving_SalesTax1Name");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax1Rate", "PurchaseOrderReceiving_SalesTax1Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTaxType1Description", "PurchaseOrderReceiving_SalesTaxType1Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax2Name", "PurchaseOrderReceiving_SalesTax2Name");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax2Rate", "PurchaseOrderReceiving_SalesTax2Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTaxType2Description", "PurchaseOrderReceiving_SalesTaxType2Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax3Name", "PurchaseOrderReceiving_SalesTax3Name");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax3Rate", "PurchaseOrderReceiving_SalesTax3Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTaxType3Description", "PurchaseOrderReceiving_SalesTaxType3Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax4Name", "PurchaseOrderReceiving_SalesTax4Name");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax4Rate", "PurchaseOrderReceiving_SalesTax4Rate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTaxType4Description", "PurchaseOrderReceiving_SalesTaxType4Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ConversionValue", "PurchaseOrderReceiving_ConversionValue");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ShowByHomeCurrency", "PurchaseOrderReceiving_ShowByHomeCurrency");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_DiscountAmount", "PurchaseOrderReceiving_DiscountAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_TaxableAmount", "PurchaseOrderReceiving_TaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_NonTaxableAmount", "PurchaseOrderReceiving_NonTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_MiscellaneousAmount", "PurchaseOrderReceiving_MiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax1Amount", "PurchaseOrderReceiving_SalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax2Amount", "PurchaseOrderReceiving_SalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax3Amount", "PurchaseOrderReceiving_SalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_SalesTax4Amount", "PurchaseOrderReceiving_SalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_FreightCharge", "PurchaseOrderReceiving_FreightCharge");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_TotalAmount", "PurchaseOrderReceiving_TotalAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyDiscountAmount", "PurchaseOrderReceiving_ForeignCurrencyDiscountAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyTaxableAmount", "PurchaseOrderReceiving_ForeignCurrencyTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount", "PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount", "PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount", "PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount", "PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount", "PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount", "PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyFreightCharge", "PurchaseOrderReceiving_ForeignCurrencyFreightCharge");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ForeignCurrencyTotalAmount", "PurchaseOrderReceiving_ForeignCurrencyTotalAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_Comment", "PurchaseOrderReceiving_Comment");
            // Receipt line columns, from the alias pl. When a receipt has no lines, the left join
            // still returns one row for that receipt, and every column in this group is null on
            // that row.
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK", "PurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_LineReferenceNumber", "PurchaseOrderReceivingLine_LineReferenceNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_PartNumber", "PurchaseOrderReceivingLine_PartNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Revision", "PurchaseOrderReceivingLine_Revision");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Description", "PurchaseOrderReceivingLine_Description");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_VendorPartNumber", "PurchaseOrderReceivingLine_VendorPartNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_SerialNumber", "PurchaseOrderReceivingLine_SerialNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_StockWidth", "PurchaseOrderReceivingLine_StockWidth");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_StockLength", "PurchaseOrderReceivingLine_StockLength");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_VendorUnit", "PurchaseOrderReceivingLine_VendorUnit");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_DueDate", "PurchaseOrderReceivingLine_DueDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_PurchaseOrderNumber", "PurchaseOrderReceivingLine_PurchaseOrderNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Quantity", "PurchaseOrderReceivingLine_Quantity");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Price", "PurchaseOrderReceivingLine_Price");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_MiscellaneousAmount1", "PurchaseOrderReceivingLine_MiscellaneousAmount1");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_MiscellaneousAmount2", "PurchaseOrderReceivingLine_MiscellaneousAmount2");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_MiscellaneousAmount3", "PurchaseOrderReceivingLine_MiscellaneousAmount3");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_TotalMiscellaneousAmount", "PurchaseOrderReceivingLine_TotalMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_SalesTax1Amount", "PurchaseOrderReceivingLine_SalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_SalesTax2Amount", "PurchaseOrderReceivingLine_SalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_SalesTax3Amount", "PurchaseOrderReceivingLine_SalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_SalesTax4Amount", "PurchaseOrderReceivingLine_SalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ExtendedAmount", "PurchaseOrderReceivingLine_ExtendedAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyPrice", "PurchaseOrderReceivingLine_ForeignCurrencyPrice");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1", "PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2", "PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3", "PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount", "PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount", "PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount", "PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount", "PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount", "PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount", "PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Taxable", "PurchaseOrderReceivingLine_Taxable");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_LotPrice", "PurchaseOrderReceivingLine_LotPrice");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_LotNumber", "PurchaseOrderReceivingLine_LotNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_GotCertificate", "PurchaseOrderReceivingLine_GotCertificate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Inspected", "PurchaseOrderReceivingLine_Inspected");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_InspectComment", "PurchaseOrderReceivingLine_InspectComment");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Rejected", "PurchaseOrderReceivingLine_Rejected");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_RejectedQuantity", "PurchaseOrderReceivingLine_RejectedQuantity");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_RejectComment", "PurchaseOrderReceivingLine_RejectComment");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_Posted", "PurchaseOrderReceivingLine_Posted");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_PostDate", "PurchaseOrderReceivingLine_PostDate");
            // Header status, joined through the receipt's status foreign key. These columns are
            // null when the receipt has no status.
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK", "PurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingStatus_Code", "PurchaseOrderReceivingStatus_Code");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingStatus_Description", "PurchaseOrderReceivingStatus_Description");
            // Line status, joined through each line's status foreign key. These columns are null
            // on rows that have no line and on lines that have no status.
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK", "PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLineStatus_Code", "PurchaseOrderReceivingLineStatus_Code");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLineStatus_Description", "PurchaseOrderReceivingLineStatus_Description");
            // Ledger account columns, taken per line from the line's account foreign key, not from
            // the receipt header. Two lines of one receipt can therefore carry different accounts.
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_GeneralLedgerAccountPK", "GeneralLedgerAccount_GeneralLedgerAccountPK");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_Code", "GeneralLedgerAccount_Code");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_AccountNumber", "GeneralLedgerAccount_AccountNumber");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_Description", "GeneralLedgerAccount_Description");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_Enabled", "GeneralLedgerAccount_Enabled");
            // These inventory names have no underscore after the table name, unlike every other
            // group. The SQL aliases use the same spelling, for example
            // ItemInventoryItemInventoryPK, so the two must change together. Inventory is reached
            // through the line's item, so these columns are null when the line has no item or the
            // item has no inventory record.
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
            // Supplier columns. They are joined from the receipt header's SupplierFK, so they
            // repeat on every line row of a receipt.
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            // Item type, reached through the line's item.
            tableMapping.ColumnMappings.Add("ItemType_ItemTypePK", "ItemType_ItemTypePK");
            tableMapping.ColumnMappings.Add("ItemType_Description", "ItemType_Description");
            // Catalog columns, reached in a chain from item to item-category link to category to
            // catalog. They are null wherever any link in that chain is missing.
            tableMapping.ColumnMappings.Add("Catalog_CatalogPK", "Catalog_CatalogPK");
            tableMapping.ColumnMappings.Add("Catalog_Name", "Catalog_Name");
            // Category columns. The item-to-category link can match several rows, and each match
            // produces its own result row. A line whose item sits in two categories therefore
            // appears twice, once for each category name.
            tableMapping.ColumnMappings.Add("CatalogCategory_CatalogCategoryPK", "CatalogCategory_CatalogCategoryPK");
            tableMapping.ColumnMappings.Add("CatalogCategory_Name", "CatalogCategory_Name");
            // Item master columns, reached through the line's ItemFK. These can differ from the
            // part number, revision and description stored on the line itself.
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            // This mapping and the ones after it come out of table order, but that does no harm.
            // Mapping works by name, so the order in which mappings are added has no effect on
            // where values land.
            tableMapping.ColumnMappings.Add("PurchaseOrderReceivingLine_ReceiveDate", "PurchaseOrderReceivingLine_ReceiveDate");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_InvoiceNumber", "PurchaseOrderReceiving_InvoiceNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_ExternalReferenceNumber", "PurchaseOrderReceiving_ExternalReferenceNumber");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddressName", "PurchaseOrderReceiving_BillingAddressName");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddress1", "PurchaseOrderReceiving_BillingAddress1");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddress2", "PurchaseOrderReceiving_BillingAddress2");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddressAlt", "PurchaseOrderReceiving_BillingAddressAlt");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddressCity", "PurchaseOrderReceiving_BillingAddressCity");
            tableMapping.ColumnMappings.Add("PurchaseOrderReceiving_BillingAddressZipCode", "PurchaseOrderReceiving_BillingAddressZipCode");
            // Further ledger account columns. Like the earlier ones, they come from the line's
            // account.
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_OpeningBalanceDate", "GeneralLedgerAccount_OpeningBalanceDate");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_OpeningBalance", "GeneralLedgerAccount_OpeningBalance");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_BalanceTotal", "GeneralLedgerAccount_BalanceTotal");
            tableMapping.ColumnMappings.Add("GeneralLedgerAccount_Note", "GeneralLedgerAccount_Note");
            // Further inventory columns. They use the same underscore-free naming as the other
            // inventory columns, and the SQL aliases must match it.
            tableMapping.ColumnMappings.Add("ItemInventoryQuantityReserved", "ItemInventoryQuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventoryLastOrderDate", "ItemInventoryLastOrderDate");
            // The adapter owns the mapping from this point on. Any fill through this adapter maps
            // its first result set into ReportDataTable.
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = global::Lorrania.PurchaseOrders.Properties.Settings.Default.DRAMETECConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The array has a single slot, which both fill methods reach by index 0.
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            // Reads the Connection property rather than the field. If no connection exists yet,
            // this read builds one from settings. If a caller set one earlier, this reuses it.
            this._commandCollection[0].Connection = this.Connection;
            // One SELECT that aliases each column as Table_Column, to match the mapping. Every
            // join is a LEFT OUTER JOIN, so a receipt still appears when it has no status, no
            // lines or no supplier, and a line still appears without an item, account or category.
            // There is no WHERE clause, so every receipt in the database is returned. DISTINCT
            // removes only rows that are identical in every selected column. It does not merge the
            // extra rows that the category joins produce for items in more than one category.
            this._commandCollection[0].CommandText = @"SELECT DISTINCT po.PurchaseOrderReceivingPK AS PurchaseOrderReceiving_PurchaseOrderReceivingPK, po.PurchaseOrderReceivingNumber AS PurchaseOrderReceiving_PurchaseOrderReceivingNumber, po.PurchaseOrderNumber AS PurchaseOrderReceiving_PurchaseOrderNumber, po.CreateDate AS PurchaseOrderReceiving_CreateDate, po.ReceiveDate AS PurchaseOrderReceiving_ReceiveDate, po.DueDate AS PurchaseOrderReceiving_DueDate, po.DiscountDate AS PurchaseOrderReceiving_DiscountDate, po.InvoiceNumber AS PurchaseOrderReceiving_InvoiceNumber, po.InvoiceDate AS PurchaseOrderReceiving_InvoiceDate, po.ShipperNumber AS PurchaseOrderReceiving_ShipperNumber, po.Approved AS PurchaseOrderReceiving_Approved, po.Rejected AS PurchaseOrderReceiving_Rejected, po.Posted AS PurchaseOrderReceiving_Posted, po.PostDate AS PurchaseOrderReceiving_PostDate, po.Exported AS PurchaseOrderReceiving_Exported, po.PaidInFull AS PurchaseOrderReceiving_PaidInFull, po.ExternalReferenceNumber AS PurchaseOrderReceiving_ExternalReferenceNumber, po.Voucher AS PurchaseOrderReceiving_Voucher, po.AccountReceivable AS PurchaseOrderReceiving_AccountReceivable, po.BillingAddressName AS PurchaseOrderReceiving_BillingAddressName, po.BillingAddress1 AS PurchaseOrderReceiving_BillingAddress1, po.BillingAddress2 AS PurchaseOrderReceiving_BillingAddress2, po.BillingAddressAlt AS PurchaseOrderReceiving_BillingAddressAlt, po.BillingAddressCity AS PurchaseOrderReceiving_BillingAddressCity, po.BillingAddressZipCode AS PurchaseOrderReceiving_BillingAddressZipCode, po.SalesTax1Name AS PurchaseOrderReceiving_SalesTax1Name, po.SalesTax1Rate AS PurchaseOrderReceiving_SalesTax1Rate, po.SalesTaxType1Description AS PurchaseOrderReceiving_SalesTaxType1Description, po.SalesTax2Name AS PurchaseOrderReceiving_SalesTax2Name, po.SalesTax2Rate AS PurchaseOrderReceiving_SalesTax2Rate, po.SalesTaxType2Description AS PurchaseOrderReceiving_SalesTaxType2Description, po.SalesTax3Name AS PurchaseOrderReceiving_SalesTax3Name, po.SalesTax3Rate AS PurchaseOrderReceiving_SalesTax3Rate, po.SalesTaxType3Description AS PurchaseOrderReceiving_SalesTaxType3Description, po.SalesTax4Name AS PurchaseOrderReceiving_SalesTax4Name, po.SalesTax4Rate AS PurchaseOrderReceiving_SalesTax4Rate, po.SalesTaxType4Description AS PurchaseOrderReceiving_SalesTaxType4Description, po.ConversionValue AS PurchaseOrderReceiving_ConversionValue, po.ShowByHomeCurrency AS PurchaseOrderReceiving_ShowByHomeCurrency, po.DiscountAmount AS PurchaseOrderReceiving_DiscountAmount, po.TaxableAmount AS PurchaseOrderReceiving_TaxableAmount, po.NonTaxableAmount AS PurchaseOrderReceiving_NonTaxableAmount, po.MiscellaneousAmount AS PurchaseOrderReceiving_MiscellaneousAmount, po.SalesTax1Amount AS PurchaseOrderReceiving_SalesTax1Amount, po.SalesTax2Amount AS PurchaseOrderReceiving_SalesTax2Amount, po.SalesTax3Amount AS PurchaseOrderReceiving_SalesTax3Amount, po.SalesTax4Amount AS PurchaseOrderReceiving_SalesTax4Amount, po.FreightCharge AS PurchaseOrderReceiving_FreightCharge, po.TotalAmount AS PurchaseOrderReceiving_TotalAmount, po.ForeignCurrencyDiscountAmount AS PurchaseOrderReceiving_ForeignCurrencyDiscountAmount, po.ForeignCurrencyTaxableAmount AS PurchaseOrderReceiving_ForeignCurrencyTaxableAmount, po.ForeignCurrencyNonTaxableAmount AS PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount, po.ForeignCurrencyMiscellaneousAmount AS PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount, po.ForeignCurrencySalesTax1Amount AS PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount, po.ForeignCurrencySalesTax2Amount AS PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount, po.ForeignCurrencySalesTax3Amount AS PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount, po.ForeignCurrencySalesTax4Amount AS PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount, po.ForeignCurrencyFreightCharge AS PurchaseOrderReceiving_ForeignCurrencyFreightCharge, po.ForeignCurrencyTotalAmount AS PurchaseOrderReceiving_ForeignCurrencyTotalAmount, po.Comment AS PurchaseOrderReceiving_Comment, pl.PurchaseOrderReceivingLinePK AS PurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK, pl.PurchaseOrderNumber AS PurchaseOrderReceivingLine_PurchaseOrderNumber, pl.LineReferenceNumber AS PurchaseOrderReceivingLine_LineReferenceNumber, pl.GotCertificate AS PurchaseOrderReceivingLine_GotCertificate, pl.Inspected AS PurchaseOrderReceivingLine_Inspected, pl.LotPrice AS PurchaseOrderReceivingLine_LotPrice, pl.Posted AS PurchaseOrderReceivingLine_Posted, pl.Rejected AS PurchaseOrderReceivingLine_Rejected, pl.Taxable AS PurchaseOrderReceivingLine_Taxable, pl.DueDate AS PurchaseOrderReceivingLine_DueDate, pl.ReceiveDate AS PurchaseOrderReceivingLine_ReceiveDate, pl.PostDate AS PurchaseOrderReceivingLine_PostDate, pl.Revision AS PurchaseOrderReceivingLine_Revision, pl.Description AS PurchaseOrderReceivingLine_Description, pl.LotNumber AS PurchaseOrderReceivingLine_LotNumber, pl.PartNumber AS PurchaseOrderReceivingLine_PartNumber, pl.SerialNumber AS PurchaseOrderReceivingLine_SerialNumber, pl.VendorPartNumber AS PurchaseOrderReceivingLine_VendorPartNumber, pl.RejectedQuantity AS PurchaseOrderReceivingLine_RejectedQuantity, pl.StockWidth AS PurchaseOrderReceivingLine_StockWidth, pl.StockLength AS PurchaseOrderReceivingLine_StockLength, pl.VendorUnit AS PurchaseOrderReceivingLine_VendorUnit, pl.Quantity AS PurchaseOrderReceivingLine_Quantity, pl.Price AS PurchaseOrderReceivingLine_Price, pl.MiscellaneousAmount1 AS PurchaseOrderReceivingLine_MiscellaneousAmount1, pl.MiscellaneousAmount2 AS PurchaseOrderReceivingLine_MiscellaneousAmount2, pl.MiscellaneousAmount3 AS PurchaseOrderReceivingLine_MiscellaneousAmount3, pl.TotalMiscellaneousAmount AS PurchaseOrderReceivingLine_TotalMiscellaneousAmount, pl.SalesTax1Amount AS PurchaseOrderReceivingLine_SalesTax1Amount, pl.SalesTax2Amount AS PurchaseOrderReceivingLine_SalesTax2Amount, pl.SalesTax3Amount AS PurchaseOrderReceivingLine_SalesTax3Amount, pl.SalesTax4Amount AS PurchaseOrderReceivingLine_SalesTax4Amount, pl.ExtendedAmount AS PurchaseOrderReceivingLine_ExtendedAmount, pl.ForeignCurrencyPrice AS PurchaseOrderReceivingLine_ForeignCurrencyPrice, pl.ForeignCurrencyMiscellaneousAmount1 AS PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1, pl.ForeignCurrencyMiscellaneousAmount2 AS PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2, pl.ForeignCurrencyMiscellaneousAmount3 AS PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3, pl.ForeignCurrencyTotalMiscellaneousAmount AS PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount, pl.ForeignCurrencySalesTax1Amount AS PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount, pl.ForeignCurrencySalesTax2Amount AS PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount, pl.ForeignCurrencySalesTax3Amount AS PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount, pl.ForeignCurrencySalesTax4Amount AS PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount, pl.ForeignCurrencyExtendedAmount AS PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount, pl.InspectComment AS PurchaseOrderReceivingLine_InspectComment, pl.RejectComment AS PurchaseOrderReceivingLine_RejectComment, pos.PurchaseOrderReceivingStatusPK AS PurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK, pos.Code AS PurchaseOrderReceivingStatus_Code, pos.Description AS PurchaseOrderReceivingStatus_Description, pls.PurchaseOrderReceivingLineStatusPK AS PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK, pls.Code AS PurchaseOrderReceivingLineStatus_Code, pls.Description AS PurchaseOrderReceivingLineStatus_Description, ga.GeneralLedgerAccountPK AS GeneralLedgerAccount_GeneralLedgerAccountPK, ga.Code AS GeneralLedgerAccount_Code, ga.AccountNumber AS GeneralLedgerAccount_AccountNumber, ga.Description AS GeneralLedgerAccount_Description, ga.Enabled AS GeneralLedgerAccount_Enabled, ga.OpeningBalanceDate AS GeneralLedgerAccount_OpeningBalanceDate, ga.OpeningBalance AS GeneralLedgerAccount_OpeningBalance, ga.BalanceTotal AS GeneralLedgerAccount_BalanceTotal, ga.Note AS GeneralLedgerAccount_Note, ii.ItemInventoryPK AS ItemInventoryItemInventoryPK, ii.QuantityOnHand AS ItemInventoryQuantityOnHand, ii.QuantityReserved AS ItemInventoryQuantityReserved, ii.QuantityDemand AS ItemInventoryQuantityDemand, ii.QuantityWorkInProcess AS ItemInventoryQuantityWorkInProcess, ii.QuantityPull AS ItemInventoryQuantityPull, ii.QuantityOrdered AS ItemInventoryQuantityOrdered, ii.StandardCost AS ItemInventoryStandardCost, ii.LastCost AS ItemInventoryLastCost, ii.AverageCost AS ItemInventoryAverageCost, ii.LastOrderDate AS ItemInventoryLastOrderDate, ii.LastTransactionDate AS ItemInventoryLastTransactionDate, pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ty.ItemTypePK AS ItemType_ItemTypePK, ty.Description AS ItemType_Description, ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name, it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint 
                   
FROM PurchaseOrderReceiving po  
		LEFT OUTER JOIN PurchaseOrderReceivingStatus pos ON po.PurchaseOrderReceivingStatusFK = pos.PurchaseOrderReceivingStatusPK  
		LEFT OUTER JOIN PurchaseOrderReceivingLine pl ON pl.PurchaseOrderReceivingFK = po.PurchaseOrderReceivingPK  
		LEFT OUTER JOIN PurchaseOrderReceivingLineStatus pls ON pl.PurchaseOrderReceivingLineStatusFK = pls.PurchaseOrderReceivingLineStatusPK  
		LEFT OUTER JOIN GeneralLedgerAccount ga ON pl.GeneralLedgerAccountFK = ga.GeneralLedgerAccountPK  
		LEFT OUTER JOIN Party pa ON pa.PartyPK = po.SupplierFK  
		LEFT OUTER JOIN Item it ON pl.ItemFK = it.ItemPK  
		LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK  
		LEFT OUTER JOIN ItemType ty ON it.ItemTypeFK = ty.ItemTypePK  
		LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK 
		LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK 
		LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  
";
            // Text tells the provider to run the string as a plain SQL batch, without treating it
            // as a stored procedure name. The command has no parameters.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(PurchaseOrderReceivingReportData.ReportDataTableDataTable dataTable) {
            // The select command is assigned on every call instead of once in InitAdapter. As a
            // result, the call always runs the current command, with whatever connection and
            // transaction were last set through the properties.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Clearing happens before the query runs. If the query then fails, the caller's table
            // is left empty instead of keeping its earlier rows.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // This is the number of rows the adapter added or refreshed in the table. A query that
            // matches no receipts returns 0 and leaves the table empty when it was cleared first.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual PurchaseOrderReceivingReportData.ReportDataTableDataTable GetData() {
            // The select command is assigned again here for the same reason as in Fill, so that
            // GetData does not depend on Fill having run first.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            PurchaseOrderReceivingReportData.ReportDataTableDataTable dataTable = new PurchaseOrderReceivingReportData.ReportDataTableDataTable();
            // The row count returned by the adapter is not kept. A caller can read the count from
            // the returned table's Rows collection.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
#pragma warning restore 1591
