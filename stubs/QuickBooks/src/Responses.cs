/*
 * Stand-in for the reply types of the QuickBooks SDK's QBFC COM interop: the records QuickBooks
 * returns in a response's Detail, with only the fields 015 reads. They are interfaces, as in the
 * interop; QuickBooks (the Host of the session) supplies the objects, and a field QuickBooks did
 * not return is null.
 */
using System;

#if QBFC8
namespace Interop.QBFC8
#else
namespace Interop.QBFC10
#endif
{
    public enum ENAccountType
    {
        atAccountsPayable, atAccountsReceivable, atBank, atCostOfGoodsSold, atCreditCard, atEquity,
        atExpense, atFixedAsset, atIncome, atLongTermLiability, atOtherAsset, atOtherCurrentAsset,
        atOtherCurrentLiability, atOtherExpense, atOtherIncome
    }

    public enum ENORInvoiceLineRet { orilrInvoiceLineRet, orilrInvoiceLineGroupRet }

    /// <summary>A list of returned records.</summary>
    public interface IRetList<T>
    {
        int Count { get; }
        T GetAt(int index);
    }

    public interface IBSTRList : IRetList<string> { }

    public interface IHostRet
    {
        IBSTRList SupportedQBXMLVersionList { get; }
    }

    public interface IAccountRet
    {
        QBValue<string> FullName { get; }
        QBValue<bool> IsActive { get; }
        QBValue<ENAccountType> AccountType { get; }
        QBValue<string> AccountNumber { get; }
    }

    public interface IAccountRetList : IRetList<IAccountRet> { }

    public interface ICustomerRet
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<string> CompanyName { get; }
        QBAddress BillAddress { get; }
        QBAddress ShipAddress { get; }
        QBValue<string> Phone { get; }
        QBValue<string> Fax { get; }
        QBValue<string> Email { get; }
    }

    public interface ICustomerRetList : IRetList<ICustomerRet> { }

    public interface IVendorRet
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<string> CompanyName { get; }
        QBAddress VendorAddress { get; }
        QBValue<string> Phone { get; }
        QBValue<string> Fax { get; }
        QBValue<string> Email { get; }
    }

    public interface IVendorRetList : IRetList<IVendorRet> { }

    public interface IShipMethodRet
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
    }

    public interface IShipMethodRetList : IRetList<IShipMethodRet> { }

    public interface IStandardTermsRet
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<int> StdDueDays { get; }
        QBValue<int> StdDiscountDays { get; }
        QBValue<double> DiscountPct { get; }
    }

    public interface IORTermsRet
    {
        IStandardTermsRet StandardTermsRet { get; }
    }

    public interface IORTermsRetList : IRetList<IORTermsRet> { }

    public interface IItemSalesTaxRet
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<double> TaxRate { get; }
    }

    public interface IItemSalesTaxRetList : IRetList<IItemSalesTaxRet> { }

    public interface IItemInventoryRet
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<string> SalesDesc { get; }
        QBRef IncomeAccountRef { get; }
    }

    public interface IItemInventoryRetList : IRetList<IItemInventoryRet> { }

    public interface IItemNonInventoryRet
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        ORSalesPurchase ORSalesPurchase { get; }
    }

    public interface IItemNonInventoryRetList : IRetList<IItemNonInventoryRet> { }

    public interface IItemServiceRet
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        ORSalesPurchase ORSalesPurchase { get; }
    }

    public interface IItemServiceRetList : IRetList<IItemServiceRet> { }

    public interface IORItemRet
    {
        IItemInventoryRet ItemInventoryRet { get; }
        IItemNonInventoryRet ItemNonInventoryRet { get; }
        IItemServiceRet ItemServiceRet { get; }
    }

    public interface IORItemRetList : IRetList<IORItemRet> { }

    public interface ISalesOrderRet
    {
        QBValue<string> RefNumber { get; }
        QBValue<bool> IsFullyInvoiced { get; }
    }

    public interface ISalesOrderRetList : IRetList<ISalesOrderRet> { }

    public interface IInvoiceLineRet
    {
        QBRef ItemRef { get; }
        QBValue<string> Desc { get; }
        QBValue<double> Quantity { get; }
        ORRatePriceLevel ORRate { get; }
        QBValue<double> Amount { get; }
    }

    public interface IInvoiceLineRetList : IRetList<IInvoiceLineRet> { }

    public interface IInvoiceLineGroupRet
    {
        QBRef ItemGroupRef { get; }
        QBValue<string> Desc { get; }
        QBValue<double> Quantity { get; }
        QBValue<double> TotalAmount { get; }
        IInvoiceLineRetList InvoiceLineRetList { get; }
    }

    public interface IORInvoiceLineRet
    {
        ENORInvoiceLineRet ortype { get; }
        IInvoiceLineRet InvoiceLineRet { get; }
        IInvoiceLineGroupRet InvoiceLineGroupRet { get; }
    }

    public interface IORInvoiceLineRetList : IRetList<IORInvoiceLineRet> { }

    public interface IInvoiceRet
    {
        QBValue<DateTime> TimeCreated { get; }
        QBValue<int> TxnNumber { get; }
        QBRef CustomerRef { get; }
        QBValue<DateTime> TxnDate { get; }
        QBValue<string> RefNumber { get; }
        QBAddress BillAddress { get; }
        QBValue<string> PONumber { get; }
        QBRef TermsRef { get; }
        QBValue<DateTime> DueDate { get; }
        QBValue<double> SalesTaxTotal { get; }
        IORInvoiceLineRetList ORInvoiceLineRetList { get; }
    }

    /// <summary>Only whether an invoice or bill came back is read.</summary>
    public interface IInvoiceRetList { }

    public interface IBillRetList { }

    public interface IPurchaseOrderRet
    {
        QBValue<int> TxnNumber { get; }
        QBValue<DateTime> TimeCreated { get; }
        QBValue<DateTime> TxnDate { get; }
        QBValue<string> RefNumber { get; }
    }
}
