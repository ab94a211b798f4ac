namespace Lorrania.PurchaseOrders.Report.Design {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PurchaseOrderReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class PurchaseOrderReportData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PurchaseOrderDataTable : global::System.Data.TypedTableBase<PurchaseOrderRow> {
            
            private global::System.Data.DataColumn columnPurchaseOrder_PurchaseOrderPK;
            
            private global::System.Data.DataColumn columnPurchaseOrder_PurchaseOrderNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BlanketPurchaseOrderNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BlanketPurchaseOrderGoodUntil;
            
            private global::System.Data.DataColumn columnPurchaseOrder_CreateDate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ClosedDate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_Weight;
            
            private global::System.Data.DataColumn columnPurchaseOrder_PurchaseOrderPrinted;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ReceivingHold;
            
            private global::System.Data.DataColumn columnPurchaseOrder_PurchaseOrderRejected;
            
            private global::System.Data.DataColumn columnPurchaseOrder_PurchaseOrderRejectedReference;
            
            private global::System.Data.DataColumn columnPurchaseOrder_FreightOnBoard;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ConversionValue;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShowByHomeCurrency;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShipToCustomer;
            
            private global::System.Data.DataColumn columnPurchaseOrder_TaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_NonTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_MiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_FreightCharge;
            
            private global::System.Data.DataColumn columnPurchaseOrder_TotalAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencyTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencyNonTaxableAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencyMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencySalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencySalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencySalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencySalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencyFreightCharge;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ForeignCurrencyTotalAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedDate1;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedDate2;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedDate3;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedBit1;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedBit2;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedBit3;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedText1;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedText2;
            
            private global::System.Data.DataColumn columnPurchaseOrder_UserDefinedText3;
            
            private global::System.Data.DataColumn columnPurchaseOrder_Comment;
            
            private global::System.Data.DataColumn columnPurchaseOrder_PopupNotifyComment;
            
            private global::System.Data.DataColumn columnPurchaseOrder_NotifyComment;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddressName;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddress1;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddress2;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddressAlt;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddressCity;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BillingAddressZipCode;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddressName;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddress1;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddress2;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddressAlt;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddressCity;
            
            private global::System.Data.DataColumn columnPurchaseOrder_ShippingAddressZipCode;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax1Name;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax1Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTaxType1Description;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax2Name;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax2Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTaxType2Description;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax3Name;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax3Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTaxType3Description;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax4Name;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTax4Rate;
            
            private global::System.Data.DataColumn columnPurchaseOrder_SalesTaxType4Description;
            
            private global::System.Data.DataColumn columnPurchaseOrder_BlanketPurchaseOrder;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_PurchaseOrderLinePK;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_LineReferenceNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_PartNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Revision;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Description;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_VendorPartNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_SerialNumber;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_StockWidth;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_StockLength;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_VendorUnit;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Quantity;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Price;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyPrice;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_QuantityReceived;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Minimum;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyMinimum;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_MiscellaneousAmount1;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_MiscellaneousAmount2;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_MiscellaneousAmount3;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_TotalMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_SalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_SalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_SalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_SalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ExtendedAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencySalesTax1Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencySalesTax2Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencySalesTax3Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencySalesTax4Amount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ForeignCurrencyExtendedAmount;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Taxable;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_CreateDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ClosedDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_RequiredDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_PromiseDate;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_LotPrice;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_ReceivingHold;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Rejected;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_Comment;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_PopUpNotifyComment;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_NotifyComment;
            
            private global::System.Data.DataColumn columnPurchaseOrderLine_BlanketPurchaseOrder;
            
            private global::System.Data.DataColumn columnPurchaseOrderStatus_PurchaseOrderStatusPK;
            
            private global::System.Data.DataColumn columnPurchaseOrderStatus_Code;
            
            private global::System.Data.DataColumn columnPurchaseOrderStatus_Description;
            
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
            
            private global::System.Data.DataColumn columnPurchaseOrder_ExternalReferenceNumber;
            
            private global::System.Data.DataColumn columnItemInventoryQuantityReserved;
            
            private global::System.Data.DataColumn columnItemInventoryLastOrderDate;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnPurchaseOrder_PurchaseOrderPK = base.Columns["PurchaseOrder_PurchaseOrderPK"];
                this.columnPurchaseOrder_PurchaseOrderNumber = base.Columns["PurchaseOrder_PurchaseOrderNumber"];
                this.columnPurchaseOrder_BlanketPurchaseOrderNumber = base.Columns["PurchaseOrder_BlanketPurchaseOrderNumber"];
                this.columnPurchaseOrder_BlanketPurchaseOrderGoodUntil = base.Columns["PurchaseOrder_BlanketPurchaseOrderGoodUntil"];
                this.columnPurchaseOrder_CreateDate = base.Columns["PurchaseOrder_CreateDate"];
                this.columnPurchaseOrder_ClosedDate = base.Columns["PurchaseOrder_ClosedDate"];
                this.columnPurchaseOrder_Weight = base.Columns["PurchaseOrder_Weight"];
                this.columnPurchaseOrder_PurchaseOrderPrinted = base.Columns["PurchaseOrder_PurchaseOrderPrinted"];
                this.columnPurchaseOrder_ReceivingHold = base.Columns["PurchaseOrder_ReceivingHold"];
                this.columnPurchaseOrder_PurchaseOrderRejected = base.Columns["PurchaseOrder_PurchaseOrderRejected"];
                this.columnPurchaseOrder_PurchaseOrderRejectedReference = base.Columns["PurchaseOrder_PurchaseOrderRejectedReference"];
                this.columnPurchaseOrder_FreightOnBoard = base.Columns["PurchaseOrder_FreightOnBoard"];
                this.columnPurchaseOrder_ConversionValue = base.Columns["PurchaseOrder_ConversionValue"];
                this.columnPurchaseOrder_ShowByHomeCurrency = base.Columns["PurchaseOrder_ShowByHomeCurrency"];
                this.columnPurchaseOrder_ShipToCustomer = base.Columns["PurchaseOrder_ShipToCustomer"];
                this.columnPurchaseOrder_TaxableAmount = base.Columns["PurchaseOrder_TaxableAmount"];
                this.columnPurchaseOrder_NonTaxableAmount = base.Columns["PurchaseOrder_NonTaxableAmount"];
                this.columnPurchaseOrder_MiscellaneousAmount = base.Columns["PurchaseOrder_MiscellaneousAmount"];
                this.columnPurchaseOrder_SalesTax1Amount = base.Columns["PurchaseOrder_SalesTax1Amount"];
                this.columnPurchaseOrder_SalesTax2Amount = base.Columns["PurchaseOrder_SalesTax2Amount"];
                this.columnPurchaseOrder_SalesTax3Amount = base.Columns["PurchaseOrder_SalesTax3Amount"];
                this.columnPurchaseOrder_SalesTax4Amount = base.Columns["PurchaseOrder_SalesTax4Amount"];
                this.columnPurchaseOrder_FreightCharge = base.Columns["PurchaseOrder_FreightCharge"];
                this.columnPurchaseOrder_TotalAmount = base.Columns["PurchaseOrder_TotalAmount"];
                this.columnPurchaseOrder_ForeignCurrencyTaxableAmount = base.Columns["PurchaseOrder_ForeignCurrencyTaxableAmount"];
                this.columnPurchaseOrder_ForeignCurrencyNonTaxableAmount = base.Columns["PurchaseOrder_ForeignCurrencyNonTaxableAmount"];
                this.columnPurchaseOrder_ForeignCurrencyMiscellaneousAmount = base.Columns["PurchaseOrder_ForeignCurrencyMiscellaneousAmount"];
                this.columnPurchaseOrder_ForeignCurrencySalesTax1Amount = base.Columns["PurchaseOrder_ForeignCurrencySalesTax1Amount"];
                this.columnPurchaseOrder_ForeignCurrencySalesTax2Amount = base.Columns["PurchaseOrder_ForeignCurrencySalesTax2Amount"];
                this.columnPurchaseOrder_ForeignCurrencySalesTax3Amount = base.Columns["PurchaseOrder_ForeignCurrencySalesTax3Amount"];
                this.columnPurchaseOrder_ForeignCurrencySalesTax4Amount = base.Columns["PurchaseOrder_ForeignCurrencySalesTax4Amount"];
                this.columnPurchaseOrder_ForeignCurrencyFreightCharge = base.Columns["PurchaseOrder_ForeignCurrencyFreightCharge"];
                this.columnPurchaseOrder_ForeignCurrencyTotalAmount = base.Columns["PurchaseOrder_ForeignCurrencyTotalAmount"];
                this.columnPurchaseOrder_UserDefinedDate1 = base.Columns["PurchaseOrder_UserDefinedDate1"];
                this.columnPurchaseOrder_UserDefinedDate2 = base.Columns["PurchaseOrder_UserDefinedDate2"];
                this.columnPurchaseOrder_UserDefinedDate3 = base.Columns["PurchaseOrder_UserDefinedDate3"];
                this.columnPurchaseOrder_UserDefinedBit1 = base.Columns["PurchaseOrder_UserDefinedBit1"];
                this.columnPurchaseOrder_UserDefinedBit2 = base.Columns["PurchaseOrder_UserDefinedBit2"];
                this.columnPurchaseOrder_UserDefinedBit3 = base.Columns["PurchaseOrder_UserDefinedBit3"];
                this.columnPurchaseOrder_UserDefinedText1 = base.Columns["PurchaseOrder_UserDefinedText1"];
                this.columnPurchaseOrder_UserDefinedText2 = base.Columns["PurchaseOrder_UserDefinedText2"];
                this.columnPurchaseOrder_UserDefinedText3 = base.Columns["PurchaseOrder_UserDefinedText3"];
                this.columnPurchaseOrder_Comment = base.Columns["PurchaseOrder_Comment"];
                this.columnPurchaseOrder_PopupNotifyComment = base.Columns["PurchaseOrder_PopupNotifyComment"];
                this.columnPurchaseOrder_NotifyComment = base.Columns["PurchaseOrder_NotifyComment"];
                this.columnPurchaseOrder_BillingAddressName = base.Columns["PurchaseOrder_BillingAddressName"];
                this.columnPurchaseOrder_BillingAddress1 = base.Columns["PurchaseOrder_BillingAddress1"];
                this.columnPurchaseOrder_BillingAddress2 = base.Columns["PurchaseOrder_BillingAddress2"];
                this.columnPurchaseOrder_BillingAddressAlt = base.Columns["PurchaseOrder_BillingAddressAlt"];
                this.columnPurchaseOrder_BillingAddressCity = base.Columns["PurchaseOrder_BillingAddressCity"];
                this.columnPurchaseOrder_BillingAddressZipCode = base.Columns["PurchaseOrder_BillingAddressZipCode"];
                this.columnPurchaseOrder_ShippingAddressName = base.Columns["PurchaseOrder_ShippingAddressName"];
                this.columnPurchaseOrder_ShippingAddress1 = base.Columns["PurchaseOrder_ShippingAddress1"];
                this.columnPurchaseOrder_ShippingAddress2 = base.Columns["PurchaseOrder_ShippingAddress2"];
                this.columnPurchaseOrder_ShippingAddressAlt = base.Columns["PurchaseOrder_ShippingAddressAlt"];
                this.columnPurchaseOrder_ShippingAddressCity = base.Columns["PurchaseOrder_ShippingAddressCity"];
                this.columnPurchaseOrder_ShippingAddressZipCode = base.Columns["PurchaseOrder_ShippingAddressZipCode"];
                this.columnPurchaseOrder_SalesTax1Name = base.Columns["PurchaseOrder_SalesTax1Name"];
                this.columnPurchaseOrder_SalesTax1Rate = base.Columns["PurchaseOrder_SalesTax1Rate"];
                this.columnPurchaseOrder_SalesTaxType1Description = base.Columns["PurchaseOrder_SalesTaxType1Description"];
                this.columnPurchaseOrder_SalesTax2Name = base.Columns["PurchaseOrder_SalesTax2Name"];
                this.columnPurchaseOrder_SalesTax2Rate = base.Columns["PurchaseOrder_SalesTax2Rate"];
                this.columnPurchaseOrder_SalesTaxType2Description = base.Columns["PurchaseOrder_SalesTaxType2Description"];
                this.columnPurchaseOrder_SalesTax3Name = base.Columns["PurchaseOrder_SalesTax3Name"];
                this.columnPurchaseOrder_SalesTax3Rate = base.Columns["PurchaseOrder_SalesTax3Rate"];
                this.columnPurchaseOrder_SalesTaxType3Description = base.Columns["PurchaseOrder_SalesTaxType3Description"];
                this.columnPurchaseOrder_SalesTax4Name = base.Columns["PurchaseOrder_SalesTax4Name"];
                this.columnPurchaseOrder_SalesTax4Rate = base.Columns["PurchaseOrder_SalesTax4Rate"];
                this.columnPurchaseOrder_SalesTaxType4Description = base.Columns["PurchaseOrder_SalesTaxType4Description"];
                this.columnPurchaseOrder_BlanketPurchaseOrder = base.Columns["PurchaseOrder_BlanketPurchaseOrder"];
                this.columnPurchaseOrderLine_PurchaseOrderLinePK = base.Columns["PurchaseOrderLine_PurchaseOrderLinePK"];
                this.columnPurchaseOrderLine_LineReferenceNumber = base.Columns["PurchaseOrderLine_LineReferenceNumber"];
                this.columnPurchaseOrderLine_PartNumber = base.Columns["PurchaseOrderLine_PartNumber"];
                this.columnPurchaseOrderLine_Revision = base.Columns["PurchaseOrderLine_Revision"];
                this.columnPurchaseOrderLine_Description = base.Columns["PurchaseOrderLine_Description"];
                this.columnPurchaseOrderLine_VendorPartNumber = base.Columns["PurchaseOrderLine_VendorPartNumber"];
                this.columnPurchaseOrderLine_SerialNumber = base.Columns["PurchaseOrderLine_SerialNumber"];
                this.columnPurchaseOrderLine_StockWidth = base.Columns["PurchaseOrderLine_StockWidth"];
                this.columnPurchaseOrderLine_StockLength = base.Columns["PurchaseOrderLine_StockLength"];
                this.columnPurchaseOrderLine_VendorUnit = base.Columns["PurchaseOrderLine_VendorUnit"];
                this.columnPurchaseOrderLine_Quantity = base.Columns["PurchaseOrderLine_Quantity"];
                this.columnPurchaseOrderLine_Price = base.Columns["PurchaseOrderLine_Price"];
                this.columnPurchaseOrderLine_ForeignCurrencyPrice = base.Columns["PurchaseOrderLine_ForeignCurrencyPrice"];
                this.columnPurchaseOrderLine_QuantityReceived = base.Columns["PurchaseOrderLine_QuantityReceived"];
                this.columnPurchaseOrderLine_Minimum = base.Columns["PurchaseOrderLine_Minimum"];
                this.columnPurchaseOrderLine_ForeignCurrencyMinimum = base.Columns["PurchaseOrderLine_ForeignCurrencyMinimum"];
                this.columnPurchaseOrderLine_MiscellaneousAmount1 = base.Columns["PurchaseOrderLine_MiscellaneousAmount1"];
                this.columnPurchaseOrderLine_MiscellaneousAmount2 = base.Columns["PurchaseOrderLine_MiscellaneousAmount2"];
                this.columnPurchaseOrderLine_MiscellaneousAmount3 = base.Columns["PurchaseOrderLine_MiscellaneousAmount3"];
                this.columnPurchaseOrderLine_TotalMiscellaneousAmount = base.Columns["PurchaseOrderLine_TotalMiscellaneousAmount"];
                this.columnPurchaseOrderLine_SalesTax1Amount = base.Columns["PurchaseOrderLine_SalesTax1Amount"];
                this.columnPurchaseOrderLine_SalesTax2Amount = base.Columns["PurchaseOrderLine_SalesTax2Amount"];
                this.columnPurchaseOrderLine_SalesTax3Amount = base.Columns["PurchaseOrderLine_SalesTax3Amount"];
                this.columnPurchaseOrderLine_SalesTax4Amount = base.Columns["PurchaseOrderLine_SalesTax4Amount"];
                this.columnPurchaseOrderLine_ExtendedAmount = base.Columns["PurchaseOrderLine_ExtendedAmount"];
                this.columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1 = base.Columns["PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1"];
                this.columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2 = base.Columns["PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2"];
                this.columnPurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3 = base.Columns["PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3"];
                this.columnPurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount = base.Columns["PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount"];
                this.columnPurchaseOrderLine_ForeignCurrencySalesTax1Amount = base.Columns["PurchaseOrderLine_ForeignCurrencySalesTax1Amount"];
                this.columnPurchaseOrderLine_ForeignCurrencySalesTax2Amount = base.Columns["PurchaseOrderLine_ForeignCurrencySalesTax2Amount"];
                this.columnPurchaseOrderLine_ForeignCurrencySalesTax3Amount = base.Columns["PurchaseOrderLine_ForeignCurrencySalesTax3Amount"];
                this.columnPurchaseOrderLine_ForeignCurrencySalesTax4Amount = base.Columns["PurchaseOrderLine_ForeignCurrencySalesTax4Amount"];
                this.columnPurchaseOrderLine_ForeignCurrencyExtendedAmount = base.Columns["PurchaseOrderLine_ForeignCurrencyExtendedAmount"];
                this.columnPurchaseOrderLine_Taxable = base.Columns["PurchaseOrderLine_Taxable"];
                this.columnPurchaseOrderLine_CreateDate = base.Columns["PurchaseOrderLine_CreateDate"];
                this.columnPurchaseOrderLine_ClosedDate = base.Columns["PurchaseOrderLine_ClosedDate"];
                this.columnPurchaseOrderLine_RequiredDate = base.Columns["PurchaseOrderLine_RequiredDate"];
                this.columnPurchaseOrderLine_PromiseDate = base.Columns["PurchaseOrderLine_PromiseDate"];
                this.columnPurchaseOrderLine_LotPrice = base.Columns["PurchaseOrderLine_LotPrice"];
                this.columnPurchaseOrderLine_ReceivingHold = base.Columns["PurchaseOrderLine_ReceivingHold"];
                this.columnPurchaseOrderLine_Rejected = base.Columns["PurchaseOrderLine_Rejected"];
                this.columnPurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant = base.Columns["PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant"];
                this.columnPurchaseOrderLine_Comment = base.Columns["PurchaseOrderLine_Comment"];
                this.columnPurchaseOrderLine_PopUpNotifyComment = base.Columns["PurchaseOrderLine_PopUpNotifyComment"];
                this.columnPurchaseOrderLine_NotifyComment = base.Columns["PurchaseOrderLine_NotifyComment"];
                this.columnPurchaseOrderLine_BlanketPurchaseOrder = base.Columns["PurchaseOrderLine_BlanketPurchaseOrder"];
                this.columnPurchaseOrderStatus_PurchaseOrderStatusPK = base.Columns["PurchaseOrderStatus_PurchaseOrderStatusPK"];
                this.columnPurchaseOrderStatus_Code = base.Columns["PurchaseOrderStatus_Code"];
                this.columnPurchaseOrderStatus_Description = base.Columns["PurchaseOrderStatus_Description"];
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
                this.columnPurchaseOrder_ExternalReferenceNumber = base.Columns["PurchaseOrder_ExternalReferenceNumber"];
                this.columnItemInventoryQuantityReserved = base.Columns["ItemInventoryQuantityReserved"];
                this.columnItemInventoryLastOrderDate = base.Columns["ItemInventoryLastOrderDate"];
            }
        }
    }
}

#pragma warning restore 1591
