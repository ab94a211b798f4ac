using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using Lorrania.BusinessObjects;
using Lorrania.ImportExport.Interface;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Util
{
    public class ImportExportUtil
    {

        public static string IMPORT_HELPER_FUNCTIONS = @"

// read a Text file content (CSV, XML, etc.)
public static string ReadTextFile(string filepath) {
    StreamReader re = File.OpenText(filepath);
    string content = null;
    string line = null;
    while ((line = re.ReadLine()) != null) content += line + ""\n"";
    re.Close();
    return content;
}

// return line-number of QuickBook Header line (IIF file)
// example: return this line index (exported ShipMethods in IIF file) => !SHIPMETH	NAME	REFNUM...
public static int GetIIFHeader(string header) {
    header = header.Trim().ToUpper();
    for (int i=0; i< lines.Length; i++) {
        if (lines[i].Trim().ToUpper().IndexOf(header) >= 0) return i;
    }
    return -1;
}

// Util Functions
public static string LeftStringFrom(string input, string stFrom) {
    return MStringUtils.LeftStringFrom(input, stFrom);
}
public static string RightStringFrom(string input, string stFrom) {
    return MStringUtils.RightStringFrom(input, stFrom);
}
";

        public static string EXPORT_HELPER_FUNCTIONS = "";

        /// <summary>
        /// The rows QuickBooks gives for an import of the type (ImportExportType.Code: 001 customers,
        /// 002 suppliers, 004 general ledger accounts, 005 ship vias, 006 sales taxes, 008 items,
        /// 009 terms), as the import confirmation dialog takes them; none for another type.
        /// </summary>
        public static List<object> ImportFromQuickBooks(QuickBookInterface quickBooks, string importExportTypeCode)
        {
            switch (importExportTypeCode)
            {
                case "001": return quickBooks.ImportCustomers();
                case "002": return quickBooks.ImportSuppliers();
                case "004": return quickBooks.ImportGeneralLedger();
                case "005": return quickBooks.ImportShipVia();
                case "006": return quickBooks.ImportTaxes();
                case "008": return quickBooks.ImportItems();
                case "009": return quickBooks.ImportTerms();
                default: return new List<object>();
            }
        }

        /// <summary>
        /// Sends the record to QuickBooks (a party as customer and/or supplier with its first billing
        /// and shipping addresses, an invoice, a receiving as a bill, a general ledger account, a sales
        /// tax, a ship via) and returns QuickBooks' answers; a record of another kind is not sent. Each
        /// export has its own QuickBookInterface, whose result text is set only on failure.
        /// </summary>
        public static string ExportToQuickBooks(Division division, object record)
        {
            QuickBookInterface quickBooks = new QuickBookInterface(division);
            Party party = record as Party;
            if (party != null)
            {
                IAddressManager addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                Address billTo = addressManager.FindFirstBillingAddressByPartyId(party.Id);
                Address shipTo = addressManager.FindFirstShippingAddressByPartyId(party.Id);
                return (party.Customer == true ? quickBooks.ExportCustomer(party, billTo, shipTo) + Environment.NewLine : "")
                    + (party.Supplier == true ? new QuickBookInterface(division).ExportSupplier(party, billTo, shipTo) : "");
            }
            if (record is Invoice)
                return quickBooks.ExportInvoice((Invoice)record);
            if (record is PurchaseOrderReceiving)
                return quickBooks.ExportReceiver((PurchaseOrderReceiving)record);
            if (record is GeneralLedgerAccount)
                return quickBooks.ExportGeneralLedgerAccounts((GeneralLedgerAccount)record);
            if (record is SalesTax)
                return quickBooks.ExportTax((SalesTax)record);
            if (record is ShipVia)
                return quickBooks.ExportShipVia((ShipVia)record);
            return LorraniaGUILanguage.GetGUIText("ImportExport", "NotExportedToQuickBooks", record.ToString());
        }
    }
}
