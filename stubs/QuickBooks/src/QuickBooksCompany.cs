/*
 * Stand-in for the QuickBooks program with an open company file: the default host of the QBFC
 * stand-in's session. The company file is plain XML, one element a record, written as the add
 * request gave it (the add's fields under the record type's name) with the ListID, EditSequence,
 * TimeCreated or TxnNumber QuickBooks gives it. An add stores its record (a list record needs a name
 * not in use); a query returns the records of its type that its name, name-range and reference
 * number filters match, up to MaxReturned, or status 1 when none matches. Only the requests 015
 * sends and the reply fields it reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

#if QBFC8
namespace Interop.QBFC8
#else
namespace Interop.QBFC10
#endif
{
    internal static class QuickBooksCompany
    {
        private static readonly string[] TransactionTypes = { "Invoice", "Bill", "PurchaseOrder" };

        public static IMsgSetResponse DoRequests(string companyFile, IMsgSetRequest request)
        {
            XElement company = File.Exists(companyFile) ? XElement.Load(companyFile) : new XElement("QBCompany");
            MsgSetResponse responses = new MsgSetResponse();
            foreach (XElement rq in XDocument.Parse(request.ToXMLString()).Root.Element("QBXMLMsgsRq").Elements())
            {
                string name = rq.Name.LocalName.Substring(0, rq.Name.LocalName.Length - "Rq".Length);
                if (name == "HostQuery")
                    responses.Add(new Response(0, new HostRet()));
                else if (name.EndsWith("Add"))
                    responses.Add(Add(company, companyFile, rq.Element(name), name.Substring(0, name.Length - "Add".Length)));
                else
                    responses.Add(Query(company, rq, name.Substring(0, name.Length - "Query".Length)));
            }
            return responses;
        }

        private static Response Add(XElement company, string companyFile, XElement add, string type)
        {
            XElement record = new XElement(type, add.Elements());
            string name = (string)record.Element("Name");
            int number = company.Elements(type).Count() + 1;
            if (TransactionTypes.Contains(type))
                record.AddFirst(new XElement("TxnNumber", number));
            else if (name == null || company.Elements(type).Any(r => string.Equals((string)r.Element("Name"), name, StringComparison.OrdinalIgnoreCase)))
                return new Response(3100, null, "The name \"" + name + "\" of the list element is already in use or missing.");
            else
            {
                record.AddFirst(new XElement("ListID", number), new XElement("EditSequence", 1));
                if (record.Element("IsActive") == null)
                    record.Add(new XElement("IsActive", "true"));
            }
            record.AddFirst(new XElement("TimeCreated", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)));
            company.Add(record);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(companyFile)));
            company.Save(companyFile);
            return new Response(0, new Record(record));
        }

        private static Response Query(XElement company, XElement query, string type)
        {
            int? maxReturned = (int?)query.Descendants("MaxReturned").FirstOrDefault();
            List<XElement> found = company.Elements().Where(r => OfType(r.Name.LocalName, type)
                && Matches((string)r.Element("Name"), query.Descendants("NameFilter").FirstOrDefault(), "Name")
                && Matches((string)r.Element("RefNumber"), query.Descendants("RefNumberFilter").FirstOrDefault(), "RefNumber")
                && InRange((string)r.Element("Name"), query.Descendants("NameRangeFilter").FirstOrDefault()))
                .Take(maxReturned ?? int.MaxValue).ToList();
            if (found.Count == 0)
                return new Response(1, null, "A query request did not find a matching object in QuickBooks");
            return new Response(0, new Records(found));
        }

        /// <summary>A terms query finds the standard terms; an item query the three kinds of item.</summary>
        private static bool OfType(string recordType, string queryType)
        {
            return recordType == queryType || queryType == "Terms" && recordType == "StandardTerms"
                || queryType == "Item" && (recordType == "ItemInventory" || recordType == "ItemNonInventory" || recordType == "ItemService");
        }

        private static bool Matches(string value, XElement filter, string field)
        {
            if (filter == null)
                return true;
            string wanted = (string)filter.Element(field) ?? "";
            value = value ?? "";
            switch ((string)filter.Element("MatchCriterion"))
            {
                case "StartsWith": return value.StartsWith(wanted, StringComparison.OrdinalIgnoreCase);
                case "EndsWith": return value.EndsWith(wanted, StringComparison.OrdinalIgnoreCase);
                default: return value.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        private static bool InRange(string name, XElement filter)
        {
            if (filter == null)
                return true;
            string from = (string)filter.Element("FromName"), to = (string)filter.Element("ToName");
            return (from == null || string.Compare(name, from, StringComparison.OrdinalIgnoreCase) >= 0)
                && (to == null || string.Compare(name, to, StringComparison.OrdinalIgnoreCase) <= 0);
        }
    }

    internal class Response : IResponse
    {
        public Response(int statusCode, object detail, string statusMessage = "Status OK")
        {
            StatusCode = statusCode;
            Detail = detail;
            StatusMessage = statusMessage;
        }

        public int StatusCode { get; private set; }
        public string StatusMessage { get; private set; }
        public string StatusSeverity { get { return StatusCode == 0 ? "Info" : StatusCode == 1 ? "Warn" : "Error"; } }
        public object Detail { get; private set; }
    }

    internal class MsgSetResponse : List<IResponse>, IMsgSetResponse, IResponseList
    {
        private readonly MsgSetResponseAttributes _attributes = new MsgSetResponseAttributes();

        public IResponseList ResponseList { get { return this; } }
        public MsgSetResponseAttributes Attributes { get { return _attributes; } }
        public IResponse GetAt(int index) { return this[index]; }
    }

    /// <summary>The qbXML versions this QuickBooks speaks.</summary>
    internal class HostRet : IHostRet, IBSTRList
    {
        private static readonly string[] Versions = { "1.0", "1.1", "2.0", "3.0", "4.0", "5.0", "6.0", "7.0", "8.0" };

        public IBSTRList SupportedQBXMLVersionList { get { return this; } }
        public int Count { get { return Versions.Length; } }
        public string GetAt(int index) { return Versions[index]; }
    }

    /// <summary>The records a query found, as the list of whichever record type 015 reads.</summary>
    internal class Records : List<Record>, IAccountRetList, ICustomerRetList, IVendorRetList, IShipMethodRetList,
        IORTermsRetList, IItemSalesTaxRetList, IItemInventoryRetList, IItemNonInventoryRetList, IItemServiceRetList,
        IORItemRetList, ISalesOrderRetList, IORInvoiceLineRetList, IInvoiceRetList, IBillRetList
    {
        public Records(IEnumerable<XElement> records) : base(records.Select(r => new Record(r))) { }

        IAccountRet IRetList<IAccountRet>.GetAt(int index) { return this[index]; }
        ICustomerRet IRetList<ICustomerRet>.GetAt(int index) { return this[index]; }
        IVendorRet IRetList<IVendorRet>.GetAt(int index) { return this[index]; }
        IShipMethodRet IRetList<IShipMethodRet>.GetAt(int index) { return this[index]; }
        IORTermsRet IRetList<IORTermsRet>.GetAt(int index) { return this[index]; }
        IItemSalesTaxRet IRetList<IItemSalesTaxRet>.GetAt(int index) { return this[index]; }
        IItemInventoryRet IRetList<IItemInventoryRet>.GetAt(int index) { return this[index]; }
        IItemNonInventoryRet IRetList<IItemNonInventoryRet>.GetAt(int index) { return this[index]; }
        IItemServiceRet IRetList<IItemServiceRet>.GetAt(int index) { return this[index]; }
        IORItemRet IRetList<IORItemRet>.GetAt(int index) { return this[index]; }
        ISalesOrderRet IRetList<ISalesOrderRet>.GetAt(int index) { return this[index]; }
        IORInvoiceLineRet IRetList<IORInvoiceLineRet>.GetAt(int index) { return this[index]; }
    }

    /// <summary>
    /// A stored record (or an invoice line) as the reply of its type: a field the record does not
    /// hold is null.
    /// </summary>
    internal class Record : IAccountRet, ICustomerRet, IVendorRet, IShipMethodRet, IStandardTermsRet, IORTermsRet,
        IItemSalesTaxRet, IItemInventoryRet, IItemNonInventoryRet, IItemServiceRet, IORItemRet, ISalesOrderRet,
        IInvoiceRet, IPurchaseOrderRet, IInvoiceLineRet, IORInvoiceLineRet
    {
        private readonly XElement _record;

        public Record(XElement record)
        {
            _record = record;
        }

        public QBValue<string> ListID { get { return Value<string>("ListID"); } }
        public QBValue<string> EditSequence { get { return Value<string>("EditSequence"); } }
        public QBValue<DateTime> TimeCreated { get { return Value<DateTime>("TimeCreated"); } }
        public QBValue<int> TxnNumber { get { return Value<int>("TxnNumber"); } }
        public QBValue<string> Name { get { return Value<string>("Name"); } }
        public QBValue<string> FullName { get { return Value<string>("Name"); } }
        public QBValue<bool> IsActive { get { return Value<bool>("IsActive"); } }
        public QBValue<string> CompanyName { get { return Value<string>("CompanyName"); } }
        public QBAddress BillAddress { get { return Aggregate<QBAddress>("BillAddress"); } }
        public QBAddress ShipAddress { get { return Aggregate<QBAddress>("ShipAddress"); } }
        public QBAddress VendorAddress { get { return Aggregate<QBAddress>("VendorAddress"); } }
        public QBValue<string> Phone { get { return Value<string>("Phone"); } }
        public QBValue<string> Fax { get { return Value<string>("Fax"); } }
        public QBValue<string> Email { get { return Value<string>("Email"); } }
        public QBValue<ENAccountType> AccountType { get { return Value<ENAccountType>("AccountType"); } }
        public QBValue<string> AccountNumber { get { return Value<string>("AccountNumber"); } }
        public QBValue<int> StdDueDays { get { return Value<int>("StdDueDays"); } }
        public QBValue<int> StdDiscountDays { get { return Value<int>("StdDiscountDays"); } }
        public QBValue<double> DiscountPct { get { return Value<double>("DiscountPct"); } }
        public IStandardTermsRet StandardTermsRet { get { return Is("StandardTerms"); } }
        public QBValue<double> TaxRate { get { return Value<double>("TaxRate"); } }
        public QBValue<string> SalesDesc { get { return Value<string>("SalesDesc"); } }
        public QBRef IncomeAccountRef { get { return Aggregate<QBRef>("IncomeAccountRef"); } }
        public ORSalesPurchase ORSalesPurchase { get { return Fill(new ORSalesPurchase(), _record); } }
        public IItemInventoryRet ItemInventoryRet { get { return Is("ItemInventory"); } }
        public IItemNonInventoryRet ItemNonInventoryRet { get { return Is("ItemNonInventory"); } }
        public IItemServiceRet ItemServiceRet { get { return Is("ItemService"); } }
        public QBValue<string> RefNumber { get { return Value<string>("RefNumber"); } }
        public QBValue<bool> IsFullyInvoiced { get { return Value<bool>("IsFullyInvoiced"); } }
        public QBRef CustomerRef { get { return Aggregate<QBRef>("CustomerRef"); } }
        public QBValue<DateTime> TxnDate { get { return Value<DateTime>("TxnDate"); } }
        public QBValue<string> PONumber { get { return Value<string>("PONumber"); } }
        public QBRef TermsRef { get { return Aggregate<QBRef>("TermsRef"); } }
        public QBValue<DateTime> DueDate { get { return Value<DateTime>("DueDate"); } }
        public QBValue<double> SalesTaxTotal { get { return Value<double>("SalesTaxTotal"); } }
        public IORInvoiceLineRetList ORInvoiceLineRetList { get { return new Records(_record.Elements("InvoiceLineAdd")); } }
        public QBRef ItemRef { get { return Aggregate<QBRef>("ItemRef"); } }
        public QBValue<string> Desc { get { return Value<string>("Desc"); } }
        public QBValue<double> Quantity { get { return Value<double>("Quantity"); } }
        public ORRatePriceLevel ORRate { get { return Fill(new ORRatePriceLevel(), _record); } }
        public QBValue<double> Amount { get { return Value<double>("Amount"); } }
        public ENORInvoiceLineRet ortype { get { return ENORInvoiceLineRet.orilrInvoiceLineRet; } }
        public IInvoiceLineRet InvoiceLineRet { get { return this; } }
        public IInvoiceLineGroupRet InvoiceLineGroupRet { get { return null; } }

        private Record Is(string type)
        {
            return _record.Name.LocalName == type ? this : null;
        }

        private QBValue<T> Value<T>(string name)
        {
            XElement field = _record.Element(name);
            if (field == null)
                return null;
            QBValue<T> value = new QBValue<T>();
            value.SetAsString(field.Value);
            return value;
        }

        private T Aggregate<T>(string name) where T : new()
        {
            XElement field = _record.Element(name);
            return field == null ? default(T) : Fill(new T(), field);
        }

        /// <summary>Sets the target's values, and those of its parts, from the elements of their names.</summary>
        private static T Fill<T>(T target, XElement source)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties())
            {
                XElement field = source.Element(property.Name);
                object value = property.GetValue(target, null);
                if (field == null || value == null)
                    continue;
                IQBValueText leaf = value as IQBValueText;
                if (leaf != null)
                    leaf.SetAsString(field.Value);
                else
                    Fill(value, field);
            }
            return target;
        }
    }
}
