namespace Lorrania.PurchaseOrders.Report.Design {
    
    
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PurchaseOrderReceivingReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class PurchaseOrderReceivingReportData : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ReportDataTableDataTable : global::System.Data.TypedTableBase<ReportDataTableRow> {
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_PurchaseOrderReceivingPK;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_PurchaseOrderReceivingNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_PurchaseOrderNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_CreateDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ReceiveDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_DueDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_DiscountDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_InvoiceDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ShipperNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Approved;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Rejected;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Posted;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_PostDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Exported;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_PaidInFull;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Voucher;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_AccountReceivable;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax1Name;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax1Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTaxType1Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax2Name;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax2Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTaxType2Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax3Name;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax3Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTaxType3Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax4Name;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax4Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTaxType4Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ConversionValue;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ShowByHomeCurrency;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_DiscountAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_TaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_NonTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_MiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_SalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_FreightCharge;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_TotalAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyDiscountAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencySalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencySalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencySalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencySalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyFreightCharge;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ForeignCurrencyTotalAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_Comment;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_LineReferenceNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_PartNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Revision;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_VendorPartNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_SerialNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_StockWidth;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_StockLength;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_VendorUnit;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_DueDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_PurchaseOrderNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Quantity;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Price;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_MiscellaneousAmount1;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_MiscellaneousAmount2;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_MiscellaneousAmount3;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_TotalMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_SalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_SalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_SalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_SalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ExtendedAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyPrice;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Taxable;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_LotPrice;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_LotNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_GotCertificate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Inspected;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_InspectComment;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Rejected;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_RejectedQuantity;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_RejectComment;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_Posted;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_PostDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingStatus_Code;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingStatus_Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLineStatus_Code;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLineStatus_Description;
            
            private global::System.Data.DataColumn columnGeneralLedgerAccount_GeneralLedgerAccountPK;
            
            private global::System.Data.DataColumn columnGeneralLedgerAccount_Code;
            
            private global::System.Data.DataColumn columnGeneralLedgerAccount_AccountNumber;
            
            private global::System.Data.DataColumn columnGeneralLedgerAccount_Description;
            
            private global::System.Data.DataColumn columnGeneralLedgerAccount_Enabled;
            
            private global::System.Data.DataColumn columnItemInventoryItemInventoryPK;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityOnHand;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityDemand;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityWorkInProcess;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityPull;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityOrdered;
            
            private global::System.Data.DataColumn columnItemInventoryStandardCost;
            
            private global::System.Data.DataColumn columnItemInventoryLastCost;
            
            private global::System.Data.DataColumn columnItemInventoryAverageCost;
            
            private global::System.Data.DataColumn columnItemInventoryLastTransactionDate;
            
            private global::System.Data.DataColumn columnParty_PartyPK;
            
            private global::System.Data.DataColumn columnParty_Name;
            
            private global::System.Data.DataColumn columnItemType_ItemTypePK;
            
            private global::System.Data.DataColumn columnItemType_Description;
            
            private global::System.Data.DataColumn columnCatalog_CatalogPK;
            
            private global::System.Data.DataColumn columnCatalog_Name;
            
            private global::System.Data.DataColumn columnCatalogCategory_CatalogCategoryPK;
            
            private global::System.Data.DataColumn columnCatalogCategory_Name;
            
            private global::System.Data.DataColumn columnItem_ItemPK;
            
            private global::System.Data.DataColumn columnItem_PartNumber;
            
            private global::System.Data.DataColumn columnItem_Revision;
            
            private global::System.Data.DataColumn columnItem_Description;
            
            private global::System.Data.DataColumn columnItem_MaximumQuantityOnHand;
            
            private global::System.Data.DataColumn columnItem_MinimumQuantityOrder;
            
            private global::System.Data.DataColumn columnItem_ReorderPoint;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceivingLine_ReceiveDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_InvoiceNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_ExternalReferenceNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddressName;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddress1;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddress2;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddressAlt;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddressCity;
            
            private global::System.Data.DataColumn columnPurchaseOrderReceiving_BillingAddressZipCode;

            private global::System.Data.DataColumn columnGeneralLedgerAccount_OpeningBalanceDate;

            private global::System.Data.DataColumn columnGeneralLedgerAccount_OpeningBalance;

            private global::System.Data.DataColumn columnGeneralLedgerAccount_BalanceTotal;

            private global::System.Data.DataColumn columnGeneralLedgerAccount_Note;

            private global::System.Data.DataColumn columnItemInventoryQuantityReserved;

            private global::System.Data.DataColumn columnItemInventoryLastOrderDate;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnPurchaseOrderReceiving_PurchaseOrderReceivingPK = base.Columns["PurchaseOrderReceiving_PurchaseOrderReceivingPK"];
                this.columnPurchaseOrderReceiving_PurchaseOrderReceivingNumber = base.Columns["PurchaseOrderReceiving_PurchaseOrderReceivingNumber"];
                this.columnPurchaseOrderReceiving_PurchaseOrderNumber = base.Columns["PurchaseOrderReceiving_PurchaseOrderNumber"];
                this.columnPurchaseOrderReceiving_CreateDate = base.Columns["PurchaseOrderReceiving_CreateDate"];
                this.columnPurchaseOrderReceiving_ReceiveDate = base.Columns["PurchaseOrderReceiving_ReceiveDate"];
                this.columnPurchaseOrderReceiving_DueDate = base.Columns["PurchaseOrderReceiving_DueDate"];
                this.columnPurchaseOrderReceiving_DiscountDate = base.Columns["PurchaseOrderReceiving_DiscountDate"];
                this.columnPurchaseOrderReceiving_InvoiceDate = base.Columns["PurchaseOrderReceiving_InvoiceDate"];
                this.columnPurchaseOrderReceiving_ShipperNumber = base.Columns["PurchaseOrderReceiving_ShipperNumber"];
                this.columnPurchaseOrderReceiving_Approved = base.Columns["PurchaseOrderReceiving_Approved"];
                this.columnPurchaseOrderReceiving_Rejected = base.Columns["PurchaseOrderReceiving_Rejected"];
                this.columnPurchaseOrderReceiving_Posted = base.Columns["PurchaseOrderReceiving_Posted"];
                this.columnPurchaseOrderReceiving_PostDate = base.Columns["PurchaseOrderReceiving_PostDate"];
                this.columnPurchaseOrderReceiving_Exported = base.Columns["PurchaseOrderReceiving_Exported"];
                this.columnPurchaseOrderReceiving_PaidInFull = base.Columns["PurchaseOrderReceiving_PaidInFull"];
                this.columnPurchaseOrderReceiving_Voucher = base.Columns["PurchaseOrderReceiving_Voucher"];
                this.columnPurchaseOrderReceiving_AccountReceivable = base.Columns["PurchaseOrderReceiving_AccountReceivable"];
                this.columnPurchaseOrderReceiving_SalesTax1Name = base.Columns["PurchaseOrderReceiving_SalesTax1Name"];
                this.columnPurchaseOrderReceiving_SalesTax1Rate = base.Columns["PurchaseOrderReceiving_SalesTax1Rate"];
                this.columnPurchaseOrderReceiving_SalesTaxType1Description = base.Columns["PurchaseOrderReceiving_SalesTaxType1Description"];
                this.columnPurchaseOrderReceiving_SalesTax2Name = base.Columns["PurchaseOrderReceiving_SalesTax2Name"];
                this.columnPurchaseOrderReceiving_SalesTax2Rate = base.Columns["PurchaseOrderReceiving_SalesTax2Rate"];
                this.columnPurchaseOrderReceiving_SalesTaxType2Description = base.Columns["PurchaseOrderReceiving_SalesTaxType2Description"];
                this.columnPurchaseOrderReceiving_SalesTax3Name = base.Columns["PurchaseOrderReceiving_SalesTax3Name"];
                this.columnPurchaseOrderReceiving_SalesTax3Rate = base.Columns["PurchaseOrderReceiving_SalesTax3Rate"];
                this.columnPurchaseOrderReceiving_SalesTaxType3Description = base.Columns["PurchaseOrderReceiving_SalesTaxType3Description"];
                this.columnPurchaseOrderReceiving_SalesTax4Name = base.Columns["PurchaseOrderReceiving_SalesTax4Name"];
                this.columnPurchaseOrderReceiving_SalesTax4Rate = base.Columns["PurchaseOrderReceiving_SalesTax4Rate"];
                this.columnPurchaseOrderReceiving_SalesTaxType4Description = base.Columns["PurchaseOrderReceiving_SalesTaxType4Description"];
                this.columnPurchaseOrderReceiving_ConversionValue = base.Columns["PurchaseOrderReceiving_ConversionValue"];
                this.columnPurchaseOrderReceiving_ShowByHomeCurrency = base.Columns["PurchaseOrderReceiving_ShowByHomeCurrency"];
                this.columnPurchaseOrderReceiving_DiscountAmount = base.Columns["PurchaseOrderReceiving_DiscountAmount"];
                this.columnPurchaseOrderReceiving_TaxableAmount = base.Columns["PurchaseOrderReceiving_TaxableAmount"];
                this.columnPurchaseOrderReceiving_NonTaxableAmount = base.Columns["PurchaseOrderReceiving_NonTaxableAmount"];
                this.columnPurchaseOrderReceiving_MiscellaneousAmount = base.Columns["PurchaseOrderReceiving_MiscellaneousAmount"];
                this.columnPurchaseOrderReceiving_SalesTax1Amount = base.Columns["PurchaseOrderReceiving_SalesTax1Amount"];
                this.columnPurchaseOrderReceiving_SalesTax2Amount = base.Columns["PurchaseOrderReceiving_SalesTax2Amount"];
                this.columnPurchaseOrderReceiving_SalesTax3Amount = base.Columns["PurchaseOrderReceiving_SalesTax3Amount"];
                this.columnPurchaseOrderReceiving_SalesTax4Amount = base.Columns["PurchaseOrderReceiving_SalesTax4Amount"];
                this.columnPurchaseOrderReceiving_FreightCharge = base.Columns["PurchaseOrderReceiving_FreightCharge"];
                this.columnPurchaseOrderReceiving_TotalAmount = base.Columns["PurchaseOrderReceiving_TotalAmount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyDiscountAmount = base.Columns["PurchaseOrderReceiving_ForeignCurrencyDiscountAmount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyTaxableAmount = base.Columns["PurchaseOrderReceiving_ForeignCurrencyTaxableAmount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount = base.Columns["PurchaseOrderReceiving_ForeignCurrencyNonTaxableAmount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount = base.Columns["PurchaseOrderReceiving_ForeignCurrencyMiscellaneousAmount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencySalesTax1Amount = base.Columns["PurchaseOrderReceiving_ForeignCurrencySalesTax1Amount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencySalesTax2Amount = base.Columns["PurchaseOrderReceiving_ForeignCurrencySalesTax2Amount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencySalesTax3Amount = base.Columns["PurchaseOrderReceiving_ForeignCurrencySalesTax3Amount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencySalesTax4Amount = base.Columns["PurchaseOrderReceiving_ForeignCurrencySalesTax4Amount"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyFreightCharge = base.Columns["PurchaseOrderReceiving_ForeignCurrencyFreightCharge"];
                this.columnPurchaseOrderReceiving_ForeignCurrencyTotalAmount = base.Columns["PurchaseOrderReceiving_ForeignCurrencyTotalAmount"];
                this.columnPurchaseOrderReceiving_Comment = base.Columns["PurchaseOrderReceiving_Comment"];
                this.columnPurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK = base.Columns["PurchaseOrderReceivingLine_PurchaseOrderReceivingLinePK"];
                this.columnPurchaseOrderReceivingLine_LineReferenceNumber = base.Columns["PurchaseOrderReceivingLine_LineReferenceNumber"];
                this.columnPurchaseOrderReceivingLine_PartNumber = base.Columns["PurchaseOrderReceivingLine_PartNumber"];
                this.columnPurchaseOrderReceivingLine_Revision = base.Columns["PurchaseOrderReceivingLine_Revision"];
                this.columnPurchaseOrderReceivingLine_Description = base.Columns["PurchaseOrderReceivingLine_Description"];
                this.columnPurchaseOrderReceivingLine_VendorPartNumber = base.Columns["PurchaseOrderReceivingLine_VendorPartNumber"];
                this.columnPurchaseOrderReceivingLine_SerialNumber = base.Columns["PurchaseOrderReceivingLine_SerialNumber"];
                this.columnPurchaseOrderReceivingLine_StockWidth = base.Columns["PurchaseOrderReceivingLine_StockWidth"];
                this.columnPurchaseOrderReceivingLine_StockLength = base.Columns["PurchaseOrderReceivingLine_StockLength"];
                this.columnPurchaseOrderReceivingLine_VendorUnit = base.Columns["PurchaseOrderReceivingLine_VendorUnit"];
                this.columnPurchaseOrderReceivingLine_DueDate = base.Columns["PurchaseOrderReceivingLine_DueDate"];
                this.columnPurchaseOrderReceivingLine_PurchaseOrderNumber = base.Columns["PurchaseOrderReceivingLine_PurchaseOrderNumber"];
                this.columnPurchaseOrderReceivingLine_Quantity = base.Columns["PurchaseOrderReceivingLine_Quantity"];
                this.columnPurchaseOrderReceivingLine_Price = base.Columns["PurchaseOrderReceivingLine_Price"];
                this.columnPurchaseOrderReceivingLine_MiscellaneousAmount1 = base.Columns["PurchaseOrderReceivingLine_MiscellaneousAmount1"];
                this.columnPurchaseOrderReceivingLine_MiscellaneousAmount2 = base.Columns["PurchaseOrderReceivingLine_MiscellaneousAmount2"];
                this.columnPurchaseOrderReceivingLine_MiscellaneousAmount3 = base.Columns["PurchaseOrderReceivingLine_MiscellaneousAmount3"];
                this.columnPurchaseOrderReceivingLine_TotalMiscellaneousAmount = base.Columns["PurchaseOrderReceivingLine_TotalMiscellaneousAmount"];
                this.columnPurchaseOrderReceivingLine_SalesTax1Amount = base.Columns["PurchaseOrderReceivingLine_SalesTax1Amount"];
                this.columnPurchaseOrderReceivingLine_SalesTax2Amount = base.Columns["PurchaseOrderReceivingLine_SalesTax2Amount"];
                this.columnPurchaseOrderReceivingLine_SalesTax3Amount = base.Columns["PurchaseOrderReceivingLine_SalesTax3Amount"];
                this.columnPurchaseOrderReceivingLine_SalesTax4Amount = base.Columns["PurchaseOrderReceivingLine_SalesTax4Amount"];
                this.columnPurchaseOrderReceivingLine_ExtendedAmount = base.Columns["PurchaseOrderReceivingLine_ExtendedAmount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyPrice = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyPrice"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1 = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount1"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2 = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount2"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3 = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyMiscellaneousAmount3"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyTotalMiscellaneousAmount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencySalesTax1Amount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencySalesTax2Amount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencySalesTax3Amount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencySalesTax4Amount"];
                this.columnPurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount = base.Columns["PurchaseOrderReceivingLine_ForeignCurrencyExtendedAmount"];
                this.columnPurchaseOrderReceivingLine_Taxable = base.Columns["PurchaseOrderReceivingLine_Taxable"];
                this.columnPurchaseOrderReceivingLine_LotPrice = base.Columns["PurchaseOrderReceivingLine_LotPrice"];
                this.columnPurchaseOrderReceivingLine_LotNumber = base.Columns["PurchaseOrderReceivingLine_LotNumber"];
                this.columnPurchaseOrderReceivingLine_GotCertificate = base.Columns["PurchaseOrderReceivingLine_GotCertificate"];
                this.columnPurchaseOrderReceivingLine_Inspected = base.Columns["PurchaseOrderReceivingLine_Inspected"];
                this.columnPurchaseOrderReceivingLine_InspectComment = base.Columns["PurchaseOrderReceivingLine_InspectComment"];
                this.columnPurchaseOrderReceivingLine_Rejected = base.Columns["PurchaseOrderReceivingLine_Rejected"];
                this.columnPurchaseOrderReceivingLine_RejectedQuantity = base.Columns["PurchaseOrderReceivingLine_RejectedQuantity"];
                this.columnPurchaseOrderReceivingLine_RejectComment = base.Columns["PurchaseOrderReceivingLine_RejectComment"];
                this.columnPurchaseOrderReceivingLine_Posted = base.Columns["PurchaseOrderReceivingLine_Posted"];
                this.columnPurchaseOrderReceivingLine_PostDate = base.Columns["PurchaseOrderReceivingLine_PostDate"];
                this.columnPurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK = base.Columns["PurchaseOrderReceivingStatus_PurchaseOrderReceivingStatusPK"];
                this.columnPurchaseOrderReceivingStatus_Code = base.Columns["PurchaseOrderReceivingStatus_Code"];
                this.columnPurchaseOrderReceivingStatus_Description = base.Columns["PurchaseOrderReceivingStatus_Description"];
                this.columnPurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK = base.Columns["PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLineStatusPK"];
                this.columnPurchaseOrderReceivingLineStatus_Code = base.Columns["PurchaseOrderReceivingLineStatus_Code"];
                this.columnPurchaseOrderReceivingLineStatus_Description = base.Columns["PurchaseOrderReceivingLineStatus_Description"];
                this.columnGeneralLedgerAccount_GeneralLedgerAccountPK = base.Columns["GeneralLedgerAccount_GeneralLedgerAccountPK"];
                this.columnGeneralLedgerAccount_Code = base.Columns["GeneralLedgerAccount_Code"];
                this.columnGeneralLedgerAccount_AccountNumber = base.Columns["GeneralLedgerAccount_AccountNumber"];
                this.columnGeneralLedgerAccount_Description = base.Columns["GeneralLedgerAccount_Description"];
                this.columnGeneralLedgerAccount_Enabled = base.Columns["GeneralLedgerAccount_Enabled"];
                this.columnItemInventoryItemInventoryPK = base.Columns["ItemInventoryItemInventoryPK"];
                this.columnItemInventoryQuantityOnHand = base.Columns["ItemInventoryQuantityOnHand"];
                this.columnItemInventoryQuantityDemand = base.Columns["ItemInventoryQuantityDemand"];
                this.columnItemInventoryQuantityWorkInProcess = base.Columns["ItemInventoryQuantityWorkInProcess"];
                this.columnItemInventoryQuantityPull = base.Columns["ItemInventoryQuantityPull"];
                this.columnItemInventoryQuantityOrdered = base.Columns["ItemInventoryQuantityOrdered"];
                this.columnItemInventoryStandardCost = base.Columns["ItemInventoryStandardCost"];
                this.columnItemInventoryLastCost = base.Columns["ItemInventoryLastCost"];
                this.columnItemInventoryAverageCost = base.Columns["ItemInventoryAverageCost"];
                this.columnItemInventoryLastTransactionDate = base.Columns["ItemInventoryLastTransactionDate"];
                this.columnParty_PartyPK = base.Columns["Party_PartyPK"];
                this.columnParty_Name = base.Columns["Party_Name"];
                this.columnItemType_ItemTypePK = base.Columns["ItemType_ItemTypePK"];
                this.columnItemType_Description = base.Columns["ItemType_Description"];
                this.columnCatalog_CatalogPK = base.Columns["Catalog_CatalogPK"];
                this.columnCatalog_Name = base.Columns["Catalog_Name"];
                this.columnCatalogCategory_CatalogCategoryPK = base.Columns["CatalogCategory_CatalogCategoryPK"];
                this.columnCatalogCategory_Name = base.Columns["CatalogCategory_Name"];
                this.columnItem_ItemPK = base.Columns["Item_ItemPK"];
                this.columnItem_PartNumber = base.Columns["Item_PartNumber"];
                this.columnItem_Revision = base.Columns["Item_Revision"];
                this.columnItem_Description = base.Columns["Item_Description"];
                this.columnItem_MaximumQuantityOnHand = base.Columns["Item_MaximumQuantityOnHand"];
                this.columnItem_MinimumQuantityOrder = base.Columns["Item_MinimumQuantityOrder"];
                this.columnItem_ReorderPoint = base.Columns["Item_ReorderPoint"];
                this.columnPurchaseOrderReceivingLine_ReceiveDate = base.Columns["PurchaseOrderReceivingLine_ReceiveDate"];
                this.columnPurchaseOrderReceiving_InvoiceNumber = base.Columns["PurchaseOrderReceiving_InvoiceNumber"];
                this.columnPurchaseOrderReceiving_ExternalReferenceNumber = base.Columns["PurchaseOrderReceiving_ExternalReferenceNumber"];
                this.columnPurchaseOrderReceiving_BillingAddressName = base.Columns["PurchaseOrderReceiving_BillingAddressName"];
                this.columnPurchaseOrderReceiving_BillingAddress1 = base.Columns["PurchaseOrderReceiving_BillingAddress1"];
                this.columnPurchaseOrderReceiving_BillingAddress2 = base.Columns["PurchaseOrderReceiving_BillingAddress2"];
                this.columnPurchaseOrderReceiving_BillingAddressAlt = base.Columns["PurchaseOrderReceiving_BillingAddressAlt"];
                this.columnPurchaseOrderReceiving_BillingAddressCity = base.Columns["PurchaseOrderReceiving_BillingAddressCity"];
                this.columnPurchaseOrderReceiving_BillingAddressZipCode = base.Columns["PurchaseOrderReceiving_BillingAddressZipCode"];
                this.columnGeneralLedgerAccount_OpeningBalanceDate = base.Columns["GeneralLedgerAccount_OpeningBalanceDate"];
                this.columnGeneralLedgerAccount_OpeningBalance = base.Columns["GeneralLedgerAccount_OpeningBalance"];
                this.columnGeneralLedgerAccount_BalanceTotal = base.Columns["GeneralLedgerAccount_BalanceTotal"];
                this.columnGeneralLedgerAccount_Note = base.Columns["GeneralLedgerAccount_Note"];
                this.columnItemInventoryQuantityReserved = base.Columns["ItemInventoryQuantityReserved"];
                this.columnItemInventoryLastOrderDate = base.Columns["ItemInventoryLastOrderDate"];
            }
        }
    }
}
#pragma warning restore 1591
