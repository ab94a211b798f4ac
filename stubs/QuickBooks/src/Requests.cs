/*
 * Stand-in for the request types of the QuickBooks SDK's QBFC COM interop: the add, modify and
 * query requests 015 appends, with only the fields it sets. Each request writes itself as its
 * qbXML element: the values that were set, in the order the fields stand here; the OR choices
 * and the items of a line list add no element of their own, as in qbXML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

#if QBFC8
namespace Interop.QBFC8
#else
namespace Interop.QBFC10
#endif
{
    /// <summary>A request of a request set, named as in qbXML (for example "ItemQuery").</summary>
    public class QBRequest
    {
        private readonly string _name;

        public QBRequest(string name)
        {
            _name = name;
        }

        internal XElement ToXml()
        {
            XElement request = new XElement(_name + "Rq");
            XElement fields = request;
            if (_name.EndsWith("Add") || _name.EndsWith("Mod"))
            {
                fields = new XElement(_name);
                request.Add(fields);
            }
            AddFields(fields, this);
            return request;
        }

        private static void AddFields(XElement element, object node)
        {
            foreach (System.Reflection.PropertyInfo property in node.GetType().GetProperties())
            {
                object value = property.GetValue(node, null);
                if (value == null)
                    continue;
                IQBValueText leaf = value as IQBValueText;
                if (leaf != null)
                {
                    if (leaf.IsSet && leaf.Text != null)
                        element.Add(new XElement(property.Name, leaf.Text));
                }
                else if (value is IEnumerable)
                {
                    foreach (object item in (IEnumerable)value)
                        AddFields(element, item);
                }
                else if (property.Name.StartsWith("OR"))
                {
                    AddFields(element, value);
                }
                else
                {
                    XElement child = new XElement(property.Name);
                    AddFields(child, value);
                    if (child.HasElements)
                        element.Add(child);
                }
            }
        }
    }

    /// <summary>The lines of an add request; Append adds a line at the end.</summary>
    public class QBLineList<T> : IEnumerable<T> where T : new()
    {
        private readonly List<T> _lines = new List<T>();

        public T Append()
        {
            T line = new T();
            _lines.Add(line);
            return line;
        }

        public IEnumerator<T> GetEnumerator() { return _lines.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _lines.GetEnumerator(); }
    }

    public class QBRef
    {
        public QBValue<string> FullName { get; } = new QBValue<string>();
    }

    public class QBAddress
    {
        public QBValue<string> Addr1 { get; } = new QBValue<string>();
        public QBValue<string> Addr2 { get; } = new QBValue<string>();
        public QBValue<string> Addr3 { get; } = new QBValue<string>();
        public QBValue<string> Addr4 { get; } = new QBValue<string>();
        public QBValue<string> City { get; } = new QBValue<string>();
        public QBValue<string> State { get; } = new QBValue<string>();
        public QBValue<string> PostalCode { get; } = new QBValue<string>();
        public QBValue<string> Country { get; } = new QBValue<string>();
    }

    public class SalesOrPurchase
    {
        public QBValue<string> Desc { get; } = new QBValue<string>();
        public QBRef AccountRef { get; } = new QBRef();
    }

    public class ORSalesPurchase
    {
        public SalesOrPurchase SalesOrPurchase { get; } = new SalesOrPurchase();
    }

    public class ORSalesPurchaseMod
    {
        public SalesOrPurchase SalesOrPurchaseMod { get; } = new SalesOrPurchase();
    }

    // Filters of the list and transaction queries.

    public class NameFilter
    {
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<string> MatchCriterion { get; } = new QBValue<string>();
    }

    public class NameRangeFilter
    {
        public QBValue<string> FromName { get; } = new QBValue<string>();
        public QBValue<string> ToName { get; } = new QBValue<string>();
    }

    public class ORNameFilter
    {
        public NameFilter NameFilter { get; } = new NameFilter();
        public NameRangeFilter NameRangeFilter { get; } = new NameRangeFilter();
    }

    public class ListFilter
    {
        public QBValue<int> MaxReturned { get; } = new QBValue<int>();
        public ORNameFilter ORNameFilter { get; } = new ORNameFilter();
    }

    public class ORListQuery { public ListFilter ListFilter { get; } = new ListFilter(); }
    public class ORAccountListQuery { public ListFilter AccountListFilter { get; } = new ListFilter(); }
    public class ORCustomerListQuery { public ListFilter CustomerListFilter { get; } = new ListFilter(); }
    public class ORVendorListQuery { public ListFilter VendorListFilter { get; } = new ListFilter(); }

    public class RefNumberFilter
    {
        public QBValue<string> MatchCriterion { get; } = new QBValue<string>();
        public QBValue<string> RefNumber { get; } = new QBValue<string>();
    }

    public class ORRefNumberFilter { public RefNumberFilter RefNumberFilter { get; } = new RefNumberFilter(); }

    public class TxnFilter
    {
        public QBValue<int> MaxReturned { get; } = new QBValue<int>();
        public ORRefNumberFilter ORRefNumberFilter { get; } = new ORRefNumberFilter();
    }

    public class ORInvoiceQuery { public TxnFilter InvoiceFilter { get; } = new TxnFilter(); }
    public class ORBillQuery { public TxnFilter BillFilter { get; } = new TxnFilter(); }

    // Queries.

    public interface IHostQueryRq { }
    public interface IAccountQuery { ORAccountListQuery ORAccountListQuery { get; } }
    public interface ICustomerQuery { ORCustomerListQuery ORCustomerListQuery { get; } }
    public interface IVendorQuery { ORVendorListQuery ORVendorListQuery { get; } }
    public interface IItemInventoryQuery { ORListQuery ORListQuery { get; } }
    public interface IItemNonInventoryQuery { ORListQuery ORListQuery { get; } }
    public interface IItemServiceQuery { ORListQuery ORListQuery { get; } }
    public interface ITermsQuery { ORListQuery ORListQuery { get; } }
    public interface IInvoiceQuery { ORInvoiceQuery ORInvoiceQuery { get; } }
    public interface IBillQuery { ORBillQuery ORBillQuery { get; } }

    internal class HostQuery : QBRequest, IHostQueryRq { public HostQuery() : base("HostQuery") { } }

    internal class AccountQuery : QBRequest, IAccountQuery
    {
        public AccountQuery() : base("AccountQuery") { }
        public ORAccountListQuery ORAccountListQuery { get; } = new ORAccountListQuery();
    }

    internal class CustomerQuery : QBRequest, ICustomerQuery
    {
        public CustomerQuery() : base("CustomerQuery") { }
        public ORCustomerListQuery ORCustomerListQuery { get; } = new ORCustomerListQuery();
    }

    internal class VendorQuery : QBRequest, IVendorQuery
    {
        public VendorQuery() : base("VendorQuery") { }
        public ORVendorListQuery ORVendorListQuery { get; } = new ORVendorListQuery();
    }

    internal class ListQuery : QBRequest
    {
        public ListQuery(string name) : base(name) { }
        public ORListQuery ORListQuery { get; } = new ORListQuery();
    }

    internal class ItemInventoryQuery : ListQuery, IItemInventoryQuery { public ItemInventoryQuery() : base("ItemInventoryQuery") { } }
    internal class ItemNonInventoryQuery : ListQuery, IItemNonInventoryQuery { public ItemNonInventoryQuery() : base("ItemNonInventoryQuery") { } }
    internal class ItemServiceQuery : ListQuery, IItemServiceQuery { public ItemServiceQuery() : base("ItemServiceQuery") { } }
    internal class TermsQuery : ListQuery, ITermsQuery { public TermsQuery() : base("TermsQuery") { } }

    internal class InvoiceQuery : QBRequest, IInvoiceQuery
    {
        public InvoiceQuery() : base("InvoiceQuery") { }
        public ORInvoiceQuery ORInvoiceQuery { get; } = new ORInvoiceQuery();
    }

    internal class BillQuery : QBRequest, IBillQuery
    {
        public BillQuery() : base("BillQuery") { }
        public ORBillQuery ORBillQuery { get; } = new ORBillQuery();
    }

    // List adds and modifications.

    public interface IAccountAdd
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<ENAccountType> AccountType { get; }
        QBValue<string> AccountNumber { get; }
    }

    internal class AccountAdd : QBRequest, IAccountAdd
    {
        public AccountAdd() : base("AccountAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<bool> IsActive { get; } = new QBValue<bool>();
        public QBValue<ENAccountType> AccountType { get; } = new QBValue<ENAccountType>();
        public QBValue<string> AccountNumber { get; } = new QBValue<string>();
    }

    public interface ICustomerAdd
    {
        QBValue<string> Name { get; }
        QBValue<string> CompanyName { get; }
        QBAddress BillAddress { get; }
        QBAddress ShipAddress { get; }
    }

    internal class CustomerAdd : QBRequest, ICustomerAdd
    {
        public CustomerAdd() : base("CustomerAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<string> CompanyName { get; } = new QBValue<string>();
        public QBAddress BillAddress { get; } = new QBAddress();
        public QBAddress ShipAddress { get; } = new QBAddress();
    }

    public interface IVendorAdd
    {
        QBValue<string> Name { get; }
        QBValue<string> CompanyName { get; }
        QBAddress VendorAddress { get; }
    }

    internal class VendorAdd : QBRequest, IVendorAdd
    {
        public VendorAdd() : base("VendorAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<string> CompanyName { get; } = new QBValue<string>();
        public QBAddress VendorAddress { get; } = new QBAddress();
    }

    public interface IShipMethodAdd { QBValue<string> Name { get; } }

    internal class ShipMethodAdd : QBRequest, IShipMethodAdd
    {
        public ShipMethodAdd() : base("ShipMethodAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
    }

    public interface IStandardTermsAdd
    {
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBValue<int> StdDueDays { get; }
        QBValue<int> StdDiscountDays { get; }
        QBValue<double> DiscountPct { get; }
    }

    internal class StandardTermsAdd : QBRequest, IStandardTermsAdd
    {
        public StandardTermsAdd() : base("StandardTermsAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<bool> IsActive { get; } = new QBValue<bool>();
        public QBValue<int> StdDueDays { get; } = new QBValue<int>();
        public QBValue<int> StdDiscountDays { get; } = new QBValue<int>();
        public QBValue<double> DiscountPct { get; } = new QBValue<double>();
    }

    public interface IItemSalesTaxAdd
    {
        QBValue<string> Name { get; }
        QBValue<string> ItemDesc { get; }
        QBValue<double> TaxRate { get; }
    }

    internal class ItemSalesTaxAdd : QBRequest, IItemSalesTaxAdd
    {
        public ItemSalesTaxAdd() : base("ItemSalesTaxAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<string> ItemDesc { get; } = new QBValue<string>();
        public QBValue<double> TaxRate { get; } = new QBValue<double>();
    }

    public interface IItemInventoryAdd
    {
        QBValue<string> Name { get; }
        QBValue<string> SalesDesc { get; }
        QBValue<double> SalesPrice { get; }
        QBRef IncomeAccountRef { get; }
        QBValue<string> PurchaseDesc { get; }
        QBRef COGSAccountRef { get; }
        QBRef AssetAccountRef { get; }
    }

    internal class ItemInventoryAdd : QBRequest, IItemInventoryAdd
    {
        public ItemInventoryAdd() : base("ItemInventoryAdd") { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<string> SalesDesc { get; } = new QBValue<string>();
        public QBValue<double> SalesPrice { get; } = new QBValue<double>();
        public QBRef IncomeAccountRef { get; } = new QBRef();
        public QBValue<string> PurchaseDesc { get; } = new QBValue<string>();
        public QBRef COGSAccountRef { get; } = new QBRef();
        public QBRef AssetAccountRef { get; } = new QBRef();
    }

    public interface IItemInventoryMod
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        QBRef IncomeAccountRef { get; }
        QBRef COGSAccountRef { get; }
        QBRef AssetAccountRef { get; }
    }

    internal class ItemInventoryMod : QBRequest, IItemInventoryMod
    {
        public ItemInventoryMod() : base("ItemInventoryMod") { }
        public QBValue<string> ListID { get; } = new QBValue<string>();
        public QBValue<string> EditSequence { get; } = new QBValue<string>();
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<bool> IsActive { get; } = new QBValue<bool>();
        public QBRef IncomeAccountRef { get; } = new QBRef();
        public QBRef COGSAccountRef { get; } = new QBRef();
        public QBRef AssetAccountRef { get; } = new QBRef();
    }

    public interface IItemNonInventoryAdd
    {
        QBValue<string> Name { get; }
        ORSalesPurchase ORSalesPurchase { get; }
    }

    public interface IItemServiceAdd
    {
        QBValue<string> Name { get; }
        ORSalesPurchase ORSalesPurchase { get; }
    }

    internal class ItemSalesPurchaseAdd : QBRequest, IItemNonInventoryAdd, IItemServiceAdd
    {
        public ItemSalesPurchaseAdd(string name) : base(name) { }
        public QBValue<string> Name { get; } = new QBValue<string>();
        public ORSalesPurchase ORSalesPurchase { get; } = new ORSalesPurchase();
    }

    internal class ItemNonInventoryAdd : ItemSalesPurchaseAdd { public ItemNonInventoryAdd() : base("ItemNonInventoryAdd") { } }
    internal class ItemServiceAdd : ItemSalesPurchaseAdd { public ItemServiceAdd() : base("ItemServiceAdd") { } }

    public interface IItemNonInventoryMod
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        ORSalesPurchaseMod ORSalesPurchaseMod { get; }
    }

    public interface IItemServiceMod
    {
        QBValue<string> ListID { get; }
        QBValue<string> EditSequence { get; }
        QBValue<string> Name { get; }
        QBValue<bool> IsActive { get; }
        ORSalesPurchaseMod ORSalesPurchaseMod { get; }
    }

    internal class ItemSalesPurchaseMod : QBRequest, IItemNonInventoryMod, IItemServiceMod
    {
        public ItemSalesPurchaseMod(string name) : base(name) { }
        public QBValue<string> ListID { get; } = new QBValue<string>();
        public QBValue<string> EditSequence { get; } = new QBValue<string>();
        public QBValue<string> Name { get; } = new QBValue<string>();
        public QBValue<bool> IsActive { get; } = new QBValue<bool>();
        public ORSalesPurchaseMod ORSalesPurchaseMod { get; } = new ORSalesPurchaseMod();
    }

    internal class ItemNonInventoryMod : ItemSalesPurchaseMod { public ItemNonInventoryMod() : base("ItemNonInventoryMod") { } }
    internal class ItemServiceMod : ItemSalesPurchaseMod { public ItemServiceMod() : base("ItemServiceMod") { } }

    // Transaction adds.

    public interface IInvoiceLineAdd
    {
        QBRef ItemRef { get; }
        QBValue<string> Desc { get; }
        QBValue<double> Quantity { get; }
        ORRatePriceLevel ORRatePriceLevel { get; }
        QBValue<double> Amount { get; }
        QBRef OverrideItemAccountRef { get; }
    }

    public class ORRatePriceLevel
    {
        public QBValue<double> Rate { get; } = new QBValue<double>();
    }

    internal class InvoiceLineAdd : IInvoiceLineAdd
    {
        public QBRef ItemRef { get; } = new QBRef();
        public QBValue<string> Desc { get; } = new QBValue<string>();
        public QBValue<double> Quantity { get; } = new QBValue<double>();
        public ORRatePriceLevel ORRatePriceLevel { get; } = new ORRatePriceLevel();
        public QBValue<double> Amount { get; } = new QBValue<double>();
        public QBRef OverrideItemAccountRef { get; } = new QBRef();
    }

    public class ORInvoiceLineAdd
    {
        public IInvoiceLineAdd InvoiceLineAdd { get; } = new InvoiceLineAdd();
    }

    public interface IInvoiceAdd
    {
        QBRef CustomerRef { get; }
        QBValue<DateTime> TxnDate { get; }
        QBValue<string> RefNumber { get; }
        QBAddress BillAddress { get; }
        QBValue<string> PONumber { get; }
        QBRef TermsRef { get; }
        QBValue<DateTime> DueDate { get; }
        QBValue<bool> IsToBePrinted { get; }
        QBValue<bool> IsToBeEmailed { get; }
        QBLineList<ORInvoiceLineAdd> ORInvoiceLineAddList { get; }
    }

    internal class InvoiceAdd : QBRequest, IInvoiceAdd
    {
        public InvoiceAdd() : base("InvoiceAdd") { }
        public QBRef CustomerRef { get; } = new QBRef();
        public QBValue<DateTime> TxnDate { get; } = new QBValue<DateTime>();
        public QBValue<string> RefNumber { get; } = new QBValue<string>();
        public QBAddress BillAddress { get; } = new QBAddress();
        public QBValue<string> PONumber { get; } = new QBValue<string>();
        public QBRef TermsRef { get; } = new QBRef();
        public QBValue<DateTime> DueDate { get; } = new QBValue<DateTime>();
        public QBValue<bool> IsToBePrinted { get; } = new QBValue<bool>();
        public QBValue<bool> IsToBeEmailed { get; } = new QBValue<bool>();
        public QBLineList<ORInvoiceLineAdd> ORInvoiceLineAddList { get; } = new QBLineList<ORInvoiceLineAdd>();
    }

    public interface IItemLineAdd
    {
        QBRef ItemRef { get; }
        QBValue<string> Desc { get; }
        QBValue<double> Quantity { get; }
        QBValue<double> Cost { get; }
        QBValue<double> Amount { get; }
        QBRef OverrideItemAccountRef { get; }
    }

    internal class ItemLineAdd : IItemLineAdd
    {
        public QBRef ItemRef { get; } = new QBRef();
        public QBValue<string> Desc { get; } = new QBValue<string>();
        public QBValue<double> Quantity { get; } = new QBValue<double>();
        public QBValue<double> Cost { get; } = new QBValue<double>();
        public QBValue<double> Amount { get; } = new QBValue<double>();
        public QBRef OverrideItemAccountRef { get; } = new QBRef();
    }

    public class ORItemLineAdd
    {
        public IItemLineAdd ItemLineAdd { get; } = new ItemLineAdd();
    }

    public interface IBillAdd
    {
        QBRef VendorRef { get; }
        QBRef APAccountRef { get; }
        QBValue<DateTime> TxnDate { get; }
        QBValue<DateTime> DueDate { get; }
        QBValue<string> RefNumber { get; }
        QBRef TermsRef { get; }
        QBLineList<ORItemLineAdd> ORItemLineAddList { get; }
    }

    internal class BillAdd : QBRequest, IBillAdd
    {
        public BillAdd() : base("BillAdd") { }
        public QBRef VendorRef { get; } = new QBRef();
        public QBRef APAccountRef { get; } = new QBRef();
        public QBValue<DateTime> TxnDate { get; } = new QBValue<DateTime>();
        public QBValue<DateTime> DueDate { get; } = new QBValue<DateTime>();
        public QBValue<string> RefNumber { get; } = new QBValue<string>();
        public QBRef TermsRef { get; } = new QBRef();
        public QBLineList<ORItemLineAdd> ORItemLineAddList { get; } = new QBLineList<ORItemLineAdd>();
    }

    public interface IPurchaseOrderLineAdd
    {
        QBRef ItemRef { get; }
        QBValue<string> Desc { get; }
        QBValue<double> Quantity { get; }
        QBValue<double> Amount { get; }
    }

    internal class PurchaseOrderLineAdd : IPurchaseOrderLineAdd
    {
        public QBRef ItemRef { get; } = new QBRef();
        public QBValue<string> Desc { get; } = new QBValue<string>();
        public QBValue<double> Quantity { get; } = new QBValue<double>();
        public QBValue<double> Amount { get; } = new QBValue<double>();
    }

    public class ORPurchaseOrderLineAdd
    {
        public IPurchaseOrderLineAdd PurchaseOrderLineAdd { get; } = new PurchaseOrderLineAdd();
    }

    public interface IPurchaseOrderAdd
    {
        QBRef VendorRef { get; }
        QBValue<DateTime> TxnDate { get; }
        QBValue<string> RefNumber { get; }
        QBLineList<ORPurchaseOrderLineAdd> ORPurchaseOrderLineAddList { get; }
    }

    internal class PurchaseOrderAdd : QBRequest, IPurchaseOrderAdd
    {
        public PurchaseOrderAdd() : base("PurchaseOrderAdd") { }
        public QBRef VendorRef { get; } = new QBRef();
        public QBValue<DateTime> TxnDate { get; } = new QBValue<DateTime>();
        public QBValue<string> RefNumber { get; } = new QBValue<string>();
        public QBLineList<ORPurchaseOrderLineAdd> ORPurchaseOrderLineAddList { get; } = new QBLineList<ORPurchaseOrderLineAdd>();
    }
}
