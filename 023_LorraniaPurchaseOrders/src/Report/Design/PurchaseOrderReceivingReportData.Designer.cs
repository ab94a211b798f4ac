namespace Lorrania.PurchaseOrders.Report.Design {    
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PurchaseOrderReceivingReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class PurchaseOrderReceivingReportData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ReportDataTableDataTable : global::System.Data.TypedTableBase<ReportDataTableRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ReportDataTableRow AddReportDataTableRow(int PurchaseOrderReceiving_PurchaseOrderReceivingNumber, int PurchaseOrderReceiving_PurchaseOrderNumber, System.DateTime PurchaseOrderReceiving_CreateDate, System.DateTime PurchaseOrderReceiving_ReceiveDate, System.DateTime PurchaseOrderReceiving_DueDate, System.DateTime PurchaseOrderReceiving_DiscountDate, System.DateTime PurchaseOrderReceiving_InvoiceDate, string PurchaseOrderReceiving_ShipperNumber, bool PurchaseOrderReceiving_Approved, bool PurchaseOrderReceiving_Rejected, bool PurchaseOrderReceiving_Posted, System.DateTime PurchaseOrderReceiving_PostDate, bool PurchaseOrderReceiving_Exported, bool PurchaseOrderReceiving_PaidInFull, string PurchaseOrderReceiving_Voucher, string PurchaseOrderReceiving_AccountReceivable, string PurchaseOrderReceiving_SalesTax1Name, decimal PurchaseOrderReceiving_SalesTax1Rate, string PurchaseOrderReceiving_SalesTaxType1Description, string PurchaseOrderReceiving_SalesTax2Name, decimal PurchaseOrderReceiving_SalesTax2Rate, string PurchaseOrderReceiving_SalesTaxType2Description, string PurchaseOrderReceiving_SalesTax3Name, decimal PurchaseOrderReceiving_SalesTax3Rate, string PurchaseOrderReceiving_SalesTaxType3Description, string PurchaseOrderReceiving_SalesTax4Name, decimal PurchaseOrderReceiving_SalesTax4Rate, string PurchaseOrderReceiving_SalesTaxType4Description, decimal PurchaseOrderReceiving_ConversionValue, bool PurchaseOrderReceiving_ShowByHomeCurrency, decimal PurchaseOrderReceiving_DiscountAmount, decimal PurchaseOrderReceiving_TaxableAmount, decimal PurchaseOrderReceiving_NonTaxableAmount, decimal PurchaseOrderReceiving_MiscellaneousAmount, decimal PurchaseOrderReceiving_SalesTax1Amount, decimal PurchaseOrderReceiving_SalesTax2Amount, decimal PurchaseOrderReceiving_SalesTax3Amount, decimal PurchaseOrderReceiving_SalesTax4Amount, decimal PurchaseOrderReceiving_FreightCharge, decimal PurchaseOrderReceiving_TotalAmount, decimal PurchaseOrderReceiving_ForeignCurrencyDiscountAmount, decimal PurchaseOrderReceiving_ForeignCurrencyTaxableAmount, decimal PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount, decimal PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount, decimal PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount, decimal PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount, decimal PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount, decimal PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount, decimal PurchaseOrderReceiving_ForeignCurrencyFreightCharge, decimal PurchaseOrderReceiving_ForeignCurrencyTotalAmount, string PurchaseOrderReceiving_Comment, int PurchaseOrderReceivingLine_LineReferenceNumber, string PurchaseOrderReceivingLine_PartNumber, string PurchaseOrderReceivingLine_Revision, string PurchaseOrderReceivingLine_Description, string PurchaseOrderReceivingLine_VendorPartNumber, string PurchaseOrderReceivingLine_SerialNumber, decimal PurchaseOrderReceivingLine_StockWidth, decimal PurchaseOrderReceivingLine_StockLength, decimal PurchaseOrderReceivingLine_VendorUnit, System.DateTime PurchaseOrderReceivingLine_DueDate, int PurchaseOrderReceivingLine_PurchaseOrderNumber, decimal PurchaseOrderReceivingLine_Quantity, decimal PurchaseOrderReceivingLine_Price, decimal PurchaseOrderReceivingLine_MiscellaneousAmount1, decimal PurchaseOrderReceivingLine_MiscellaneousAmount2, decimal PurchaseOrderReceivingLine_MiscellaneousAmount3, decimal PurchaseOrderReceivingLine_TotalMiscellaneousAmount, decimal PurchaseOrderReceivingLine_SalesTax1Amount, decimal PurchaseOrderReceivingLine_SalesTax2Amount, decimal PurchaseOrderReceivingLine_SalesTax3Amount, decimal PurchaseOrderReceivingLine_SalesTax4Amount, decimal PurchaseOrderReceivingLine_ExtendedAmount, decimal PurchaseOrderReceivingLine_ForeignCurrencyPrice, decimal PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1, decimal PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2, decimal PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3, decimal PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount, decimal PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount, decimal PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount, decimal PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount, decimal PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount, decimal PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount, bool PurchaseOrderReceivingLine_Taxable, bool PurchaseOrderReceivingLine_LotPrice, string PurchaseOrderReceivingLine_LotNumber, bool PurchaseOrderReceivingLine_GotCertificate, bool PurchaseOrderReceivingLine_Inspected, string PurchaseOrderReceivingLine_InspectComment, bool PurchaseOrderReceivingLine_Rejected, decimal PurchaseOrderReceivingLine_RejectedQuantity, string PurchaseOrderReceivingLine_RejectComment, bool PurchaseOrderReceivingLine_Posted, System.DateTime PurchaseOrderReceivingLine_PostDate, string PurchaseOrderReceivingStatus_Code, string PurchaseOrderReceivingStatus_Description, string PurchaseOrderReceivingLineStatus_Code, string PurchaseOrderReceivingLineStatus_Description, string GeneralLedgerAccount_Code, string GeneralLedgerAccount_AccountNumber, string GeneralLedgerAccount_Description, bool GeneralLedgerAccount_Enabled, decimal ItemInventoryQuantityOnHand, decimal ItemInventoryQuantityDemand, decimal ItemInventoryQuantityWorkInProcess, decimal ItemInventoryQuantityPull, decimal ItemInventoryQuantityOrdered, decimal ItemInventoryStandardCost, decimal ItemInventoryLastCost, decimal ItemInventoryAverageCost, System.DateTime ItemInventoryLastTransactionDate, string Party_Name, string ItemType_Description, string Catalog_Name, string CatalogCategory_Name, string Item_PartNumber, string Item_Revision, string Item_Description, decimal Item_MaximumQuantityOnHand, decimal Item_MinimumQuantityOrder, decimal Item_ReorderPoint, System.DateTime PurchaseOrderReceivingLine_ReceiveDate, string PurchaseOrderReceiving_InvoiceNumber, string PurchaseOrderReceiving_ExternalReferenceNumber, string PurchaseOrderReceiving_BillingAddressName, string PurchaseOrderReceiving_BillingAddress1, string PurchaseOrderReceiving_BillingAddress2, string PurchaseOrderReceiving_BillingAddressAlt, string PurchaseOrderReceiving_BillingAddressCity, string PurchaseOrderReceiving_BillingAddressZipCode, System.DateTime GeneralLedgerAccount_OpeningBalanceDate, decimal GeneralLedgerAccount_OpeningBalance, decimal GeneralLedgerAccount_BalanceTotal, string GeneralLedgerAccount_Note, decimal ItemInventoryQuantityReserved, System.DateTime ItemInventoryLastOrderDate) {
                ReportDataTableRow rowReportDataTableRow = ((ReportDataTableRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        PurchaseOrderReceiving_PurchaseOrderReceivingNumber,
                        PurchaseOrderReceiving_PurchaseOrderNumber,
                        PurchaseOrderReceiving_CreateDate,
                        PurchaseOrderReceiving_ReceiveDate,
                        PurchaseOrderReceiving_DueDate,
                        PurchaseOrderReceiving_DiscountDate,
                        PurchaseOrderReceiving_InvoiceDate,
                        PurchaseOrderReceiving_ShipperNumber,
                        PurchaseOrderReceiving_Approved,
                        PurchaseOrderReceiving_Rejected,
                        PurchaseOrderReceiving_Posted,
                        PurchaseOrderReceiving_PostDate,
                        PurchaseOrderReceiving_Exported,
                        PurchaseOrderReceiving_PaidInFull,
                        PurchaseOrderReceiving_Voucher,
                        PurchaseOrderReceiving_AccountReceivable,
                        PurchaseOrderReceiving_SalesTax1Name,
                        PurchaseOrderReceiving_SalesTax1Rate,
                        PurchaseOrderReceiving_SalesTaxType1Description,
                        PurchaseOrderReceiving_SalesTax2Name,
                        PurchaseOrderReceiving_SalesTax2Rate,
                        PurchaseOrderReceiving_SalesTaxType2Description,
                        PurchaseOrderReceiving_SalesTax3Name,
                        PurchaseOrderReceiving_SalesTax3Rate,
                        PurchaseOrderReceiving_SalesTaxType3Description,
                        PurchaseOrderReceiving_SalesTax4Name,
                        PurchaseOrderReceiving_SalesTax4Rate,
                        PurchaseOrderReceiving_SalesTaxType4Description,
                        PurchaseOrderReceiving_ConversionValue,
                        PurchaseOrderReceiving_ShowByHomeCurrency,
                        PurchaseOrderReceiving_DiscountAmount,
                        PurchaseOrderReceiving_TaxableAmount,
                        PurchaseOrderReceiving_NonTaxableAmount,
                        PurchaseOrderReceiving_MiscellaneousAmount,
                        PurchaseOrderReceiving_SalesTax1Amount,
                        PurchaseOrderReceiving_SalesTax2Amount,
                        PurchaseOrderReceiving_SalesTax3Amount,
                        PurchaseOrderReceiving_SalesTax4Amount,
                        PurchaseOrderReceiving_FreightCharge,
                        PurchaseOrderReceiving_TotalAmount,
                        PurchaseOrderReceiving_ForeignCurrencyDiscountAmount,
                        PurchaseOrderReceiving_ForeignCurrencyTaxableAmount,
                        PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount,
                        PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount,
                        PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount,
                        PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount,
                        PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount,
                        PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount,
                        PurchaseOrderReceiving_ForeignCurrencyFreightCharge,
                        PurchaseOrderReceiving_ForeignCurrencyTotalAmount,
                        PurchaseOrderReceiving_Comment,
                        null,
                        PurchaseOrderReceivingLine_LineReferenceNumber,
                        PurchaseOrderReceivingLine_PartNumber,
                        PurchaseOrderReceivingLine_Revision,
                        PurchaseOrderReceivingLine_Description,
                        PurchaseOrderReceivingLine_VendorPartNumber,
                        PurchaseOrderReceivingLine_SerialNumber,
                        PurchaseOrderReceivingLine_StockWidth,
                        PurchaseOrderReceivingLine_StockLength,
                        PurchaseOrderReceivingLine_VendorUnit,
                        PurchaseOrderReceivingLine_DueDate,
                        PurchaseOrderReceivingLine_PurchaseOrderNumber,
                        PurchaseOrderReceivingLine_Quantity,
                        PurchaseOrderReceivingLine_Price,
                        PurchaseOrderReceivingLine_MiscellaneousAmount1,
                        PurchaseOrderReceivingLine_MiscellaneousAmount2,
                        PurchaseOrderReceivingLine_MiscellaneousAmount3,
                        PurchaseOrderReceivingLine_TotalMiscellaneousAmount,
                        PurchaseOrderReceivingLine_SalesTax1Amount,
                        PurchaseOrderReceivingLine_SalesTax2Amount,
                        PurchaseOrderReceivingLine_SalesTax3Amount,
                        PurchaseOrderReceivingLine_SalesTax4Amount,
                        PurchaseOrderReceivingLine_ExtendedAmount,
                        PurchaseOrderReceivingLine_ForeignCurrencyPrice,
                        PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1,
                        PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2,
                        PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3,
                        PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount,
                        PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount,
                        PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount,
                        PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount,
                        PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount,
                        PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount,
                        PurchaseOrderReceivingLine_Taxable,
                        PurchaseOrderReceivingLine_LotPrice,
                        PurchaseOrderReceivingLine_LotNumber,
                        PurchaseOrderReceivingLine_GotCertificate,
                        PurchaseOrderReceivingLine_Inspected,
                        PurchaseOrderReceivingLine_InspectComment,
                        PurchaseOrderReceivingLine_Rejected,
                        PurchaseOrderReceivingLine_RejectedQuantity,
                        PurchaseOrderReceivingLine_RejectComment,
                        PurchaseOrderReceivingLine_Posted,
                        PurchaseOrderReceivingLine_PostDate,
                        null,
                        PurchaseOrderReceivingStatus_Code,
                        PurchaseOrderReceivingStatus_Description,
                        null,
                        PurchaseOrderReceivingLineStatus_Code,
                        PurchaseOrderReceivingLineStatus_Description,
                        null,
                        GeneralLedgerAccount_Code,
                        GeneralLedgerAccount_AccountNumber,
                        GeneralLedgerAccount_Description,
                        GeneralLedgerAccount_Enabled,
                        null,
                        ItemInventoryQuantityOnHand,
                        ItemInventoryQuantityDemand,
                        ItemInventoryQuantityWorkInProcess,
                        ItemInventoryQuantityPull,
                        ItemInventoryQuantityOrdered,
                        ItemInventoryStandardCost,
                        ItemInventoryLastCost,
                        ItemInventoryAverageCost,
                        ItemInventoryLastTransactionDate,
                        null,
                        Party_Name,
                        null,
                        ItemType_Description,
                        null,
                        Catalog_Name,
                        null,
                        CatalogCategory_Name,
                        null,
                        Item_PartNumber,
                        Item_Revision,
                        Item_Description,
                        Item_MaximumQuantityOnHand,
                        Item_MinimumQuantityOrder,
                        Item_ReorderPoint,
                        PurchaseOrderReceivingLine_ReceiveDate,
                        PurchaseOrderReceiving_InvoiceNumber,
                        PurchaseOrderReceiving_ExternalReferenceNumber,
                        PurchaseOrderReceiving_BillingAddressName,
                        PurchaseOrderReceiving_BillingAddress1,
                        PurchaseOrderReceiving_BillingAddress2,
                        PurchaseOrderReceiving_BillingAddressAlt,
                        PurchaseOrderReceiving_BillingAddressCity,
                        PurchaseOrderReceiving_BillingAddressZipCode,
                        GeneralLedgerAccount_OpeningBalanceDate,
                        GeneralLedgerAccount_OpeningBalance,
                        GeneralLedgerAccount_BalanceTotal,
                        GeneralLedgerAccount_Note,
                        ItemInventoryQuantityReserved,
                        ItemInventoryLastOrderDate};
                rowReportDataTableRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowReportDataTableRow);
                return rowReportDataTableRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ReportDataTableDataTable cln = ((ReportDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ReportDataTableDataTable();
            }
        }
    }
}

#pragma warning restore 1591
