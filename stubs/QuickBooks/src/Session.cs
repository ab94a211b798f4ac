/*
 * Stand-in for the session and message-set types of the QuickBooks SDK's QBFC COM interop (built
 * twice, as Interop.QBFC10 and Interop.QBFC8), with only the members 015 calls. QuickBooks is a
 * desktop host program and is not rebuilt: the session talks to the QuickBooks program in Host, or,
 * when Host is null, to the stand-in's own QuickBooks (QuickBooksCompany) with the company file the
 * session begins on. A request set holds the requests appended to it and writes them as qbXML.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

#if QBFC8
namespace Interop.QBFC8
#else
namespace Interop.QBFC10
#endif
{
    public enum ENOpenMode { omSingleUser, omMultiUser, omDontCare }

    public enum ENRqOnError { roeStop, roeContinue, roeRollback }

    public class QBSessionManager
    {
        /// <summary>
        /// The QuickBooks program that answers each request set; when null, the stand-in's own
        /// QuickBooks answers from the session's company file. A test may put its own in place.
        /// </summary>
        public static Func<IMsgSetRequest, IMsgSetResponse> Host { get; set; }

        /// <summary>
        /// The company file a session opens when it names none: in the user's documents folder,
        /// beside the user preferences (CysaVio's ZalteVex.DIR_USER_DOCUMENTS).
        /// </summary>
        public static string DefaultCompanyFile = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LORRANIA Trak"), "QuickBooks company.xml");

        private string _companyFile;

        private readonly QBValue<string> _errorRecoveryId = new QBValue<string>();

        public QBValue<string> ErrorRecoveryID { get { return _errorRecoveryId; } }
        public bool EnableErrorRecovery { get; set; }
        public bool SaveAllMsgSetRequestInfo { get; set; }

        public void OpenConnection(string appID, string appName)
        {
        }

        /// <summary>An empty qbFile opens the default company file.</summary>
        public void BeginSession(string qbFile, ENOpenMode openMode)
        {
            _companyFile = string.IsNullOrEmpty(qbFile) ? DefaultCompanyFile : qbFile;
        }

        public void EndSession()
        {
        }

        public void CloseConnection()
        {
        }

        public IMsgSetRequest CreateMsgSetRequest(string country, short qbXMLMajorVersion, short qbXMLMinorVersion)
        {
            return new MsgSetRequest(country, qbXMLMajorVersion, qbXMLMinorVersion);
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            return Host != null ? Host(request) : QuickBooksCompany.DoRequests(_companyFile, request);
        }

        /// <summary>No request set is saved for error recovery by this stand-in.</summary>
        public bool IsErrorRecoveryInfo()
        {
            return false;
        }

        public IMsgSetResponse GetErrorRecoveryStatus()
        {
            throw new COMException("No error recovery information is stored.");
        }

        public IMsgSetRequest GetSavedMsgSetRequest()
        {
            throw new COMException("No error recovery information is stored.");
        }

        public void ClearErrorRecovery()
        {
        }
    }

    /// <summary>One value of a request or reply; GetValue gives the default when none was set.</summary>
    public class QBValue<T> : IQBValueText
    {
        private T _value;

        public bool IsSet { get; private set; }

        public void SetValue(T value)
        {
            _value = value;
            IsSet = true;
        }

        public T GetValue()
        {
            return _value;
        }

        public void SetAsString(string value)
        {
            SetValue(typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value)
                : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture));
        }

        string IQBValueText.Text
        {
            get
            {
                object value = _value;
                if (value is DateTime)
                    return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                if (value is bool)
                    return (bool)value ? "true" : "false";
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    internal interface IQBValueText
    {
        bool IsSet { get; }
        string Text { get; }
        void SetAsString(string value);
    }

    public class MsgSetRequestAttributes
    {
        public ENRqOnError OnError { get; set; }
    }

    public class MsgSetResponseAttributes
    {
        public string MessageSetStatusCode { get; set; }
    }

    public interface IMsgSetResponse
    {
        IResponseList ResponseList { get; }
        MsgSetResponseAttributes Attributes { get; }
    }

    public interface IResponseList
    {
        IResponse GetAt(int index);
    }

    public interface IResponse
    {
        int StatusCode { get; }
        string StatusMessage { get; }
        string StatusSeverity { get; }
        object Detail { get; }
    }

    public interface IMsgSetRequest
    {
        MsgSetRequestAttributes Attributes { get; }
        void ClearRequests();
        string ToXMLString();
        IHostQueryRq AppendHostQueryRq();
        IAccountAdd AppendAccountAddRq();
        IAccountQuery AppendAccountQueryRq();
        IBillAdd AppendBillAddRq();
        IBillQuery AppendBillQueryRq();
        ICustomerAdd AppendCustomerAddRq();
        ICustomerQuery AppendCustomerQueryRq();
        IInvoiceAdd AppendInvoiceAddRq();
        IInvoiceQuery AppendInvoiceQueryRq();
        IItemInventoryAdd AppendItemInventoryAddRq();
        IItemInventoryMod AppendItemInventoryModRq();
        IItemInventoryQuery AppendItemInventoryQueryRq();
        IItemNonInventoryAdd AppendItemNonInventoryAddRq();
        IItemNonInventoryMod AppendItemNonInventoryModRq();
        IItemNonInventoryQuery AppendItemNonInventoryQueryRq();
        QBRequest AppendItemQueryRq();
        IItemSalesTaxAdd AppendItemSalesTaxAddRq();
        QBRequest AppendItemSalesTaxQueryRq();
        IItemServiceAdd AppendItemServiceAddRq();
        IItemServiceMod AppendItemServiceModRq();
        IItemServiceQuery AppendItemServiceQueryRq();
        IPurchaseOrderAdd AppendPurchaseOrderAddRq();
        QBRequest AppendSalesOrderQueryRq();
        IShipMethodAdd AppendShipMethodAddRq();
        QBRequest AppendShipMethodQueryRq();
        IStandardTermsAdd AppendStandardTermsAddRq();
        ITermsQuery AppendTermsQueryRq();
        IVendorAdd AppendVendorAddRq();
        IVendorQuery AppendVendorQueryRq();
    }

    /// <summary>The requests appended since the last ClearRequests, in order.</summary>
    internal class MsgSetRequest : IMsgSetRequest
    {
        private readonly List<QBRequest> _requests = new List<QBRequest>();
        private readonly MsgSetRequestAttributes _attributes = new MsgSetRequestAttributes();
        private readonly string _country;
        private readonly string _version;

        public MsgSetRequest(string country, short majorVersion, short minorVersion)
        {
            _country = country;
            _version = majorVersion + "." + minorVersion;
        }

        public MsgSetRequestAttributes Attributes { get { return _attributes; } }

        public void ClearRequests()
        {
            _requests.Clear();
        }

        /// <summary>The qbXML document of the requests, for the set's country and version.</summary>
        public string ToXMLString()
        {
            XElement messages = new XElement("QBXMLMsgsRq",
                new XAttribute("onError", _attributes.OnError == ENRqOnError.roeContinue ? "continueOnError"
                    : _attributes.OnError == ENRqOnError.roeRollback ? "rollbackOnError" : "stopOnError"),
                _requests.Select(r => r.ToXml()));
            string edition = _country == "US" ? string.Empty : _country;
            return "<?xml version=\"1.0\" ?>\n<?qbxml version=\"" + edition + _version + "\"?>\n"
                + new XElement("QBXML", messages).ToString();
        }

        private T Append<T>(T request) where T : QBRequest
        {
            _requests.Add(request);
            return request;
        }

        public IHostQueryRq AppendHostQueryRq() { return Append(new HostQuery()); }
        public IAccountAdd AppendAccountAddRq() { return Append(new AccountAdd()); }
        public IAccountQuery AppendAccountQueryRq() { return Append(new AccountQuery()); }
        public IBillAdd AppendBillAddRq() { return Append(new BillAdd()); }
        public IBillQuery AppendBillQueryRq() { return Append(new BillQuery()); }
        public ICustomerAdd AppendCustomerAddRq() { return Append(new CustomerAdd()); }
        public ICustomerQuery AppendCustomerQueryRq() { return Append(new CustomerQuery()); }
        public IInvoiceAdd AppendInvoiceAddRq() { return Append(new InvoiceAdd()); }
        public IInvoiceQuery AppendInvoiceQueryRq() { return Append(new InvoiceQuery()); }
        public IItemInventoryAdd AppendItemInventoryAddRq() { return Append(new ItemInventoryAdd()); }
        public IItemInventoryMod AppendItemInventoryModRq() { return Append(new ItemInventoryMod()); }
        public IItemInventoryQuery AppendItemInventoryQueryRq() { return Append(new ItemInventoryQuery()); }
        public IItemNonInventoryAdd AppendItemNonInventoryAddRq() { return Append(new ItemNonInventoryAdd()); }
        public IItemNonInventoryMod AppendItemNonInventoryModRq() { return Append(new ItemNonInventoryMod()); }
        public IItemNonInventoryQuery AppendItemNonInventoryQueryRq() { return Append(new ItemNonInventoryQuery()); }
        public QBRequest AppendItemQueryRq() { return Append(new QBRequest("ItemQuery")); }
        public IItemSalesTaxAdd AppendItemSalesTaxAddRq() { return Append(new ItemSalesTaxAdd()); }
        public QBRequest AppendItemSalesTaxQueryRq() { return Append(new QBRequest("ItemSalesTaxQuery")); }
        public IItemServiceAdd AppendItemServiceAddRq() { return Append(new ItemServiceAdd()); }
        public IItemServiceMod AppendItemServiceModRq() { return Append(new ItemServiceMod()); }
        public IItemServiceQuery AppendItemServiceQueryRq() { return Append(new ItemServiceQuery()); }
        public IPurchaseOrderAdd AppendPurchaseOrderAddRq() { return Append(new PurchaseOrderAdd()); }
        public QBRequest AppendSalesOrderQueryRq() { return Append(new QBRequest("SalesOrderQuery")); }
        public IShipMethodAdd AppendShipMethodAddRq() { return Append(new ShipMethodAdd()); }
        public QBRequest AppendShipMethodQueryRq() { return Append(new QBRequest("ShipMethodQuery")); }
        public IStandardTermsAdd AppendStandardTermsAddRq() { return Append(new StandardTermsAdd()); }
        public ITermsQuery AppendTermsQueryRq() { return Append(new TermsQuery()); }
        public IVendorAdd AppendVendorAddRq() { return Append(new VendorAdd()); }
        public IVendorQuery AppendVendorQueryRq() { return Append(new VendorQuery()); }
    }
}
