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

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PurchaseOrderRow AddPurchaseOrderRow(int PurchaseOrder_PurchaseOrderNumber, string PurchaseOrder_BlanketPurchaseOrderNumber, System.DateTime PurchaseOrder_BlanketPurchaseOrderGoodUntil, System.DateTime PurchaseOrder_CreateDate, System.DateTime PurchaseOrder_ClosedDate, decimal PurchaseOrder_Weight, bool PurchaseOrder_PurchaseOrderPrinted, bool PurchaseOrder_ReceivingHold, bool PurchaseOrder_PurchaseOrderRejected, string PurchaseOrder_PurchaseOrderRejectedReference, string PurchaseOrder_FreightOnBoard, decimal PurchaseOrder_ConversionValue, bool PurchaseOrder_ShowByHomeCurrency, bool PurchaseOrder_ShipToCustomer, decimal PurchaseOrder_TaxableAmount, decimal PurchaseOrder_NonTaxableAmount, decimal PurchaseOrder_MiscellaneousAmount, decimal PurchaseOrder_SalesTax1Amount, decimal PurchaseOrder_SalesTax2Amount, decimal PurchaseOrder_SalesTax3Amount, decimal PurchaseOrder_SalesTax4Amount, decimal PurchaseOrder_FreightCharge, decimal PurchaseOrder_TotalAmount, decimal PurchaseOrder_ForeignCurrencyTaxableAmount, decimal PurchaseOrder_ForeignCurrencyNonTaxableAmount, decimal PurchaseOrder_ForeignCurrencyMiscellaneousAmount, decimal PurchaseOrder_ForeignCurrencySalesTax1Amount, decimal PurchaseOrder_ForeignCurrencySalesTax2Amount, decimal PurchaseOrder_ForeignCurrencySalesTax3Amount, decimal PurchaseOrder_ForeignCurrencySalesTax4Amount, decimal PurchaseOrder_ForeignCurrencyFreightCharge, decimal PurchaseOrder_ForeignCurrencyTotalAmount, System.DateTime PurchaseOrder_UserDefinedDate1, System.DateTime PurchaseOrder_UserDefinedDate2, System.DateTime PurchaseOrder_UserDefinedDate3, bool PurchaseOrder_UserDefinedBit1, bool PurchaseOrder_UserDefinedBit2, bool PurchaseOrder_UserDefinedBit3, string PurchaseOrder_UserDefinedText1, string PurchaseOrder_UserDefinedText2, string PurchaseOrder_UserDefinedText3, string PurchaseOrder_Comment, bool PurchaseOrder_PopupNotifyComment, string PurchaseOrder_NotifyComment, string PurchaseOrder_BillingAddressName, string PurchaseOrder_BillingAddress1, string PurchaseOrder_BillingAddress2, string PurchaseOrder_BillingAddressAlt, string PurchaseOrder_BillingAddressCity, string PurchaseOrder_BillingAddressZipCode, string PurchaseOrder_ShippingAddressName, string PurchaseOrder_ShippingAddress1, string PurchaseOrder_ShippingAddress2, string PurchaseOrder_ShippingAddressAlt, string PurchaseOrder_ShippingAddressCity, string PurchaseOrder_ShippingAddressZipCode, string PurchaseOrder_SalesTax1Name, decimal PurchaseOrder_SalesTax1Rate, string PurchaseOrder_SalesTaxType1Description, string PurchaseOrder_SalesTax2Name, decimal PurchaseOrder_SalesTax2Rate, string PurchaseOrder_SalesTaxType2Description, string PurchaseOrder_SalesTax3Name, decimal PurchaseOrder_SalesTax3Rate, string PurchaseOrder_SalesTaxType3Description, string PurchaseOrder_SalesTax4Name, decimal PurchaseOrder_SalesTax4Rate, string PurchaseOrder_SalesTaxType4Description, bool PurchaseOrder_BlanketPurchaseOrder, int PurchaseOrderLine_LineReferenceNumber, string PurchaseOrderLine_PartNumber, string PurchaseOrderLine_Revision, string PurchaseOrderLine_Description, string PurchaseOrderLine_VendorPartNumber, string PurchaseOrderLine_SerialNumber, decimal PurchaseOrderLine_StockWidth, decimal PurchaseOrderLine_StockLength, decimal PurchaseOrderLine_VendorUnit, decimal PurchaseOrderLine_Quantity, decimal PurchaseOrderLine_Price, decimal PurchaseOrderLine_ForeignCurrencyPrice, decimal PurchaseOrderLine_QuantityReceived, decimal PurchaseOrderLine_Minimum, decimal PurchaseOrderLine_ForeignCurrencyMinimum, decimal PurchaseOrderLine_MiscellaneousAmount1, decimal PurchaseOrderLine_MiscellaneousAmount2, decimal PurchaseOrderLine_MiscellaneousAmount3, decimal PurchaseOrderLine_TotalMiscellaneousAmount, decimal PurchaseOrderLine_SalesTax1Amount, decimal PurchaseOrderLine_SalesTax2Amount, decimal PurchaseOrderLine_SalesTax3Amount, decimal PurchaseOrderLine_SalesTax4Amount, decimal PurchaseOrderLine_ExtendedAmount, decimal PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1, decimal PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2, decimal PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3, decimal PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount, decimal PurchaseOrderLine_ForeignCurrencySalesTax1Amount, decimal PurchaseOrderLine_ForeignCurrencySalesTax2Amount, decimal PurchaseOrderLine_ForeignCurrencySalesTax3Amount, decimal PurchaseOrderLine_ForeignCurrencySalesTax4Amount, decimal PurchaseOrderLine_ForeignCurrencyExtendedAmount, bool PurchaseOrderLine_Taxable, System.DateTime PurchaseOrderLine_CreateDate, System.DateTime PurchaseOrderLine_ClosedDate, System.DateTime PurchaseOrderLine_RequiredDate, System.DateTime PurchaseOrderLine_PromiseDate, bool PurchaseOrderLine_LotPrice, bool PurchaseOrderLine_ReceivingHold, bool PurchaseOrderLine_Rejected, bool PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant, string PurchaseOrderLine_Comment, bool PurchaseOrderLine_PopUpNotifyComment, string PurchaseOrderLine_NotifyComment, bool PurchaseOrderLine_BlanketPurchaseOrder, string PurchaseOrderStatus_Code, string PurchaseOrderStatus_Description, decimal ItemInventoryQuantityOnHand, decimal ItemInventoryQuantityDemand, decimal ItemInventoryQuantityWorkInProcess, decimal ItemInventoryQuantityPull, decimal ItemInventoryQuantityOrdered, decimal ItemInventoryStandardCost, decimal ItemInventoryLastCost, decimal ItemInventoryAverageCost, System.DateTime ItemInventoryLastTransactionDate, string Party_Name, string ItemType_Description, string Catalog_Name, string CatalogCategory_Name, string Item_PartNumber, string Item_Revision, string Item_Description, decimal Item_MaximumQuantityOnHand, decimal Item_MinimumQuantityOrder, decimal Item_ReorderPoint, string PurchaseOrder_ExternalReferenceNumber, decimal ItemInventoryQuantityReserved, System.DateTime ItemInventoryLastOrderDate) {
                PurchaseOrderRow rowPurchaseOrderRow = ((PurchaseOrderRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        PurchaseOrder_PurchaseOrderNumber,
                        PurchaseOrder_BlanketPurchaseOrderNumber,
                        PurchaseOrder_BlanketPurchaseOrderGoodUntil,
                        PurchaseOrder_CreateDate,
                        PurchaseOrder_ClosedDate,
                        PurchaseOrder_Weight,
                        PurchaseOrder_PurchaseOrderPrinted,
                        PurchaseOrder_ReceivingHold,
                        PurchaseOrder_PurchaseOrderRejected,
                        PurchaseOrder_PurchaseOrderRejectedReference,
                        PurchaseOrder_FreightOnBoard,
                        PurchaseOrder_ConversionValue,
                        PurchaseOrder_ShowByHomeCurrency,
                        PurchaseOrder_ShipToCustomer,
                        PurchaseOrder_TaxableAmount,
                        PurchaseOrder_NonTaxableAmount,
                        PurchaseOrder_MiscellaneousAmount,
                        PurchaseOrder_SalesTax1Amount,
                        PurchaseOrder_SalesTax2Amount,
                        PurchaseOrder_SalesTax3Amount,
                        PurchaseOrder_SalesTax4Amount,
                        PurchaseOrder_FreightCharge,
                        PurchaseOrder_TotalAmount,
                        PurchaseOrder_ForeignCurrencyTaxableAmount,
                        PurchaseOrder_ForeignCurrencyNonTaxableAmount,
                        PurchaseOrder_ForeignCurrencyMiscellaneousAmount,
                        PurchaseOrder_ForeignCurrencySalesTax1Amount,
                        PurchaseOrder_ForeignCurrencySalesTax2Amount,
                        PurchaseOrder_ForeignCurrencySalesTax3Amount,
                        PurchaseOrder_ForeignCurrencySalesTax4Amount,
                        PurchaseOrder_ForeignCurrencyFreightCharge,
                        PurchaseOrder_ForeignCurrencyTotalAmount,
                        PurchaseOrder_UserDefinedDate1,
                        PurchaseOrder_UserDefinedDate2,
                        PurchaseOrder_UserDefinedDate3,
                        PurchaseOrder_UserDefinedBit1,
                        PurchaseOrder_UserDefinedBit2,
                        PurchaseOrder_UserDefinedBit3,
                        PurchaseOrder_UserDefinedText1,
                        PurchaseOrder_UserDefinedText2,
                        PurchaseOrder_UserDefinedText3,
                        PurchaseOrder_Comment,
                        PurchaseOrder_PopupNotifyComment,
                        PurchaseOrder_NotifyComment,
                        PurchaseOrder_BillingAddressName,
                        PurchaseOrder_BillingAddress1,
                        PurchaseOrder_BillingAddress2,
                        PurchaseOrder_BillingAddressAlt,
                        PurchaseOrder_BillingAddressCity,
                        PurchaseOrder_BillingAddressZipCode,
                        PurchaseOrder_ShippingAddressName,
                        PurchaseOrder_ShippingAddress1,
                        PurchaseOrder_ShippingAddress2,
                        PurchaseOrder_ShippingAddressAlt,
                        PurchaseOrder_ShippingAddressCity,
                        PurchaseOrder_ShippingAddressZipCode,
                        PurchaseOrder_SalesTax1Name,
                        PurchaseOrder_SalesTax1Rate,
                        PurchaseOrder_SalesTaxType1Description,
                        PurchaseOrder_SalesTax2Name,
                        PurchaseOrder_SalesTax2Rate,
                        PurchaseOrder_SalesTaxType2Description,
                        PurchaseOrder_SalesTax3Name,
                        PurchaseOrder_SalesTax3Rate,
                        PurchaseOrder_SalesTaxType3Description,
                        PurchaseOrder_SalesTax4Name,
                        PurchaseOrder_SalesTax4Rate,
                        PurchaseOrder_SalesTaxType4Description,
                        PurchaseOrder_BlanketPurchaseOrder,
                        null,
                        PurchaseOrderLine_LineReferenceNumber,
                        PurchaseOrderLine_PartNumber,
                        PurchaseOrderLine_Revision,
                        PurchaseOrderLine_Description,
                        PurchaseOrderLine_VendorPartNumber,
                        PurchaseOrderLine_SerialNumber,
                        PurchaseOrderLine_StockWidth,
                        PurchaseOrderLine_StockLength,
                        PurchaseOrderLine_VendorUnit,
                        PurchaseOrderLine_Quantity,
                        PurchaseOrderLine_Price,
                        PurchaseOrderLine_ForeignCurrencyPrice,
                        PurchaseOrderLine_QuantityReceived,
                        PurchaseOrderLine_Minimum,
                        PurchaseOrderLine_ForeignCurrencyMinimum,
                        PurchaseOrderLine_MiscellaneousAmount1,
                        PurchaseOrderLine_MiscellaneousAmount2,
                        PurchaseOrderLine_MiscellaneousAmount3,
                        PurchaseOrderLine_TotalMiscellaneousAmount,
                        PurchaseOrderLine_SalesTax1Amount,
                        PurchaseOrderLine_SalesTax2Amount,
                        PurchaseOrderLine_SalesTax3Amount,
                        PurchaseOrderLine_SalesTax4Amount,
                        PurchaseOrderLine_ExtendedAmount,
                        PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount1,
                        PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount2,
                        PurchaseOrderLine_ForeignCurrencyMiscellaneousAmount3,
                        PurchaseOrderLine_ForeignCurrencyTotalMiscellaneousAmount,
                        PurchaseOrderLine_ForeignCurrencySalesTax1Amount,
                        PurchaseOrderLine_ForeignCurrencySalesTax2Amount,
                        PurchaseOrderLine_ForeignCurrencySalesTax3Amount,
                        PurchaseOrderLine_ForeignCurrencySalesTax4Amount,
                        PurchaseOrderLine_ForeignCurrencyExtendedAmount,
                        PurchaseOrderLine_Taxable,
                        PurchaseOrderLine_CreateDate,
                        PurchaseOrderLine_ClosedDate,
                        PurchaseOrderLine_RequiredDate,
                        PurchaseOrderLine_PromiseDate,
                        PurchaseOrderLine_LotPrice,
                        PurchaseOrderLine_ReceivingHold,
                        PurchaseOrderLine_Rejected,
                        PurchaseOrderLine_RestrictionOfHazardousSubstancesCompliant,
                        PurchaseOrderLine_Comment,
                        PurchaseOrderLine_PopUpNotifyComment,
                        PurchaseOrderLine_NotifyComment,
                        PurchaseOrderLine_BlanketPurchaseOrder,
                        null,
                        PurchaseOrderStatus_Code,
                        PurchaseOrderStatus_Description,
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
                        PurchaseOrder_ExternalReferenceNumber,
                        ItemInventoryQuantityReserved,
                        ItemInventoryLastOrderDate};
                rowPurchaseOrderRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPurchaseOrderRow);
                return rowPurchaseOrderRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PurchaseOrderDataTable cln = ((PurchaseOrderDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PurchaseOrderDataTable();
            }
        }
    }
}
#pragma warning restore 1591
