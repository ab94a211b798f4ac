/*
 * Sends sales invoices and supplier bills into QuickBooks through a QBFC session, and reads active
 * list records back out as import objects. Each public Export or Import call opens its own session
 * with createSession, sends one request at a time through the shared requestMsgSet, and ends with
 * CloseConnection. Before an invoice or bill is added, the validation methods look up its terms,
 * party, ledger accounts and items by name and create any that are missing, in a fixed order that
 * stops at the first failure. Outcome text travels through the resultString field, and every
 * Export method returns that field.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.BusinessObjects;
using static Lorrania.Controls.LorraniaDebug;
using Lorrania.Services.Cache;
using Interop.QBFC10;

namespace Lorrania.ImportExport.Interface
{
    /// <summary>
    /// One instance keeps a single session, request set and result string in fields, so each public
    /// call assumes no other call on the same instance is running. Every public method opens a
    /// fresh session and closes it before it returns.
    /// </summary>
    public class QuickBookInterface
    {
        /// <summary>
        /// Built per session by getLatestMsgSetRequest. Every helper calls ClearRequests before
        /// appending its own request, so the set holds exactly one request and
        /// ResponseList.GetAt(0) is always the reply to that request.
        /// </summary>
        private IMsgSetRequest requestMsgSet;
        /// <summary>
        /// Overwritten by every DoRequests call, so a reply must be read before the next request is
        /// sent.
        /// </summary>
        private IMsgSetResponse responseMsgSet;
        /// <summary>
        /// A new manager is created on every createSession call and is used for all requests until
        /// CloseConnection.
        /// </summary>
        private QBSessionManager sessionManager;
        /// <summary>
        /// Only ValidateInvoiceExists, ValidateParty and ValidateReceiverExists read their replies
        /// through this field; the other helpers use locals.
        /// </summary>
        private IResponse responseMsg;
        Division currentDivision;
        /// <summary>
        /// Set only after BeginSession returns. CloseConnection checks it so that EndSession and
        /// CloseConnection run only for a session that actually began, and clears it so a second
        /// close does nothing.
        /// </summary>
        private bool booSessionBegun;
        /// <summary>
        /// Passed as the country argument of every CreateMsgSetRequest call. The constructor can
        /// replace the "US" default.
        /// </summary>
        string currentRegion = "US";
        /// <summary>
        /// Shared outcome text. Validators and add helpers write an error into it when they fail,
        /// the exporters overwrite it with a summary, a status message or an exception message, and
        /// the public Export methods return it.
        /// </summary>
        string resultString = ""; //non-localized

        /// <summary>
        /// Maps the division's QuickBookRegion code to a region string: 0 gives "CA", 1 gives "US"
        /// and 2 gives "UK". For example, a division with QuickBookRegion 2 sends every request
        /// with "UK".
        /// </summary>
        public QuickBookInterface(Division inCurrentDivision)
        {
            currentDivision = inCurrentDivision;
            // The three tests cannot overlap. A null code, or any value outside 0 to 2, matches
            // none of them and leaves the "US" default.
            if (currentDivision.DivisionParameter.QuickBookRegion != null && currentDivision.DivisionParameter.QuickBookRegion == 0)
                currentRegion = "CA";
            if (currentDivision.DivisionParameter.QuickBookRegion != null && currentDivision.DivisionParameter.QuickBookRegion == 1)
                currentRegion = "US";
            if (currentDivision.DivisionParameter.QuickBookRegion != null && currentDivision.DivisionParameter.QuickBookRegion == 2)
                currentRegion = "UK";
        }

        /// <summary>
        /// Opens a session, validates the invoice (creating missing terms, customer, accounts and
        /// items on the way), then sends a single InvoiceAdd. It returns a readable summary built
        /// from QuickBooks' reply, QuickBooks' status message, the validation error or an exception
        /// message. The session is closed on every path.
        /// </summary>
        public string ExportInvoice(Invoice invoice)
        {
            try
            {
                // The session has to exist before validation, because every validation step sends
                // queries or adds through it.
                createSession();
                // When this returns false, resultString already holds the reason and no invoice
                // request is built.
                if (ValidateInvoiceInformation(invoice))
                {
                    // Validation leaves its last query or add in the set. Clearing it means the
                    // set holds only this InvoiceAdd, and reply index 0 answers it.
                    requestMsgSet.ClearRequests();
                    IInvoiceAdd invoiceAdd = requestMsgSet.AppendInvoiceAddRq();
                    invoiceAdd.CustomerRef.FullName.SetValue(invoice.Customer.Name);
                    // Convert.ToString turns a null value into an empty string, so TxnDate is set
                    // only when a post date exists. The invoice number below is handled the same
                    // way.
                    string date = Convert.ToString(invoice.PostDate);
                    if (!date.Equals(""))
                    {
                        invoiceAdd.TxnDate.SetValue(Convert.ToDateTime(date));
                    }
                    string refNumber = Convert.ToString(invoice.InvoiceNumber);
                    if (!refNumber.Equals(""))
                    {
                        invoiceAdd.RefNumber.SetValue(refNumber);
                    }
                    // Address lines and city are copied as they are. State and country are sent as
                    // codes, and only when present.
                    invoiceAdd.BillAddress.Addr1.SetValue(invoice.BillingAddress1);
                    invoiceAdd.BillAddress.Addr2.SetValue(invoice.BillingAddress2);
                    invoiceAdd.BillAddress.Addr3.SetValue(null);
                    invoiceAdd.BillAddress.Addr4.SetValue(null);
                    invoiceAdd.BillAddress.City.SetValue(invoice.BillingAddressCity);
                    // The state code is set only when both the billing address and its state code
                    // exist.
                    if (invoice.BillingAddress != null && invoice.BillingAddress.State.Code != null)
                    {
                        invoiceAdd.BillAddress.State.SetValue(invoice.BillingAddress.State.Code);
                    }
                    if (invoice.BillingAddress.Country != null && invoice.BillingAddress.Country.Code != null)
                    {
                        invoiceAdd.BillAddress.Country.SetValue(invoice.BillingAddress.Country.Code);
                    }
                    // A PO number is sent only when it is neither null nor empty.
                    if (invoice.PurchaseOrderNumber != null && !invoice.PurchaseOrderNumber.Equals(""))
                    {
                        invoiceAdd.PONumber.SetValue(invoice.PurchaseOrderNumber);
                    }
                    // The terms are referenced by description, the same name ValidateTerm looked
                    // up or created. The due date comes from the invoice's PaymentDueDate.
                    invoiceAdd.TermsRef.FullName.SetValue(invoice.Term.Description);
                    invoiceAdd.DueDate.SetValue(Convert.ToDateTime(invoice.PaymentDueDate));

                    // The customer's email flag wins: the invoice is marked to be emailed and not
                    // printed. Otherwise the division's print flag, when true, marks it to be
                    // printed and not emailed. With neither flag, both fields are left unset. Any
                    // exception while setting these flags is caught and ignored, so the export
                    // continues.
                    try
                    {
                        if (invoice.Customer.InvoiceToBeEmailed != null && invoice.Customer.InvoiceToBeEmailed == true)
                        {
                            invoiceAdd.IsToBeEmailed.SetValue(true);
                            invoiceAdd.IsToBePrinted.SetValue(false);
                        }
                        else
                        {
                            if (currentDivision.DivisionParameter.QuickBooksInvoicesToBePrinted != null && currentDivision.DivisionParameter.QuickBooksInvoicesToBePrinted == true)
                            {
                                invoiceAdd.IsToBeEmailed.SetValue(false);
                                invoiceAdd.IsToBePrinted.SetValue(true);
                            }
                        }
                    }
                    catch{}
                    
                    // Each invoice line becomes one item line in the order of InvoiceLineList.
                    foreach (InvoiceLine invLine in invoice.InvoiceLineList)
                    {
                        IInvoiceLineAdd invoiceLineAdd = invoiceAdd.ORInvoiceLineAddList.Append().InvoiceLineAdd;
                        // The item name is cut by the same SizeString(…, 29) that
                        // ValidatePartNumber uses. A 40-character part number therefore refers to
                        // the same 28-character name that was looked up or created.
                        invoiceLineAdd.ItemRef.FullName.SetValue(SizeString(invLine.PartNumber, 29));
                        if (invLine.Item != null)
                        {
                            // A line with no Item gets an empty description, not the item's text.
                            invoiceLineAdd.Desc.SetValue(invLine.Item.Description);
                        }
                        else
                        {
                            invoiceLineAdd.Desc.SetValue("");
                        }
                        // Rate comes from the unit price, quantity from the line quantity, and
                        // amount from ExtendedAmount rounded to two places. Math.Round on a double
                        // rounds halves to even, so an extended amount of 10.125 is sent as 10.12.
                        invoiceLineAdd.ORRatePriceLevel.Rate.SetValue(
                            Convert.ToDouble(invLine.Price));
                        invoiceLineAdd.Quantity.SetValue(Convert.ToDouble(invLine.Quantity));
                        invoiceLineAdd.Amount.SetValue(Math.Round(
                            Convert.ToDouble(invLine.ExtendedAmount), 2));
                        // When the line has its own ledger account, that account overrides the
                        // item's default account for this line only.
                        if (invLine.GeneralLedgerAccount != null && invLine.GeneralLedgerAccount.Description != null)
                        {
                            invoiceLineAdd.OverrideItemAccountRef.FullName.SetValue(
                                invLine.GeneralLedgerAccount.Description);
                        }
                    }

                    // The single reply at index 0 carries the added invoice on success.
                    responseMsgSet = sessionManager.DoRequests(requestMsgSet);
                    string rs = requestMsgSet.ToXMLString();
                    {
                        IResponse response = responseMsgSet.ResponseList.GetAt(0);
                        int statusCode = response.StatusCode;
                        // A status code of 0 means the invoice was added. Any other code sends
                        // QuickBooks' status message back as the result.
                        if (statusCode == 0)
                        {
                            // Setting the field to null drops any text left by validation.
                            // Appending a string to null in C# yields just the appended text.
                            resultString = null;
                            IInvoiceRet pInvoiceRet = (IInvoiceRet)response.Detail;

                            resultString += "Following invoice has been successfully submitted to QuickBooks:" + "\n\n\n";

                            // Optional fields come back null when QuickBooks omits them, so each
                            // one is appended only when present.
                            if (pInvoiceRet.TimeCreated != null) resultString += "Time Created = " + Convert.ToString(pInvoiceRet.TimeCreated.GetValue()) + "\n";
                            if (pInvoiceRet.TxnNumber != null) resultString += "Txn Number = " + Convert.ToString(pInvoiceRet.TxnNumber.GetValue()) + "\n";
                            if (pInvoiceRet.TxnDate != null) resultString += "Txn Date = " + Convert.ToString(pInvoiceRet.TxnDate.GetValue()) + "\n";
                            if (pInvoiceRet.RefNumber != null) resultString += "Reference Number = " + pInvoiceRet.RefNumber.GetValue() + "\n";

                            if (pInvoiceRet.CustomerRef.FullName != null) resultString += "Customer FullName = " + pInvoiceRet.CustomerRef.FullName.GetValue() + "\n";


                            resultString += "\n" + "Billing Address:" + "\n";

                            // The bill-to block is printed under its heading only when the reply
                            // contains a billing address.
                            if (pInvoiceRet.BillAddress != null)
                            {
                                if (pInvoiceRet.BillAddress.Addr1 != null) resultString += "Addr1 = " + pInvoiceRet.BillAddress.Addr1.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.Addr2 != null) resultString += "Addr2 = " + pInvoiceRet.BillAddress.Addr2.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.Addr3 != null) resultString += "Addr3 = " + pInvoiceRet.BillAddress.Addr3.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.Addr4 != null) resultString += "Addr4 = " + pInvoiceRet.BillAddress.Addr4.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.City != null) resultString += "City = " + pInvoiceRet.BillAddress.City.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.State != null) resultString += "State = " + pInvoiceRet.BillAddress.State.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.PostalCode != null) resultString += "Postal Code = " + pInvoiceRet.BillAddress.PostalCode.GetValue() + "\n";
                                if (pInvoiceRet.BillAddress.Country != null) resultString += "Country = " + pInvoiceRet.BillAddress.Country.GetValue() + "\n";
                            }
                            if (pInvoiceRet.PONumber != null) resultString += "\n" + "PO Number = " + pInvoiceRet.PONumber.GetValue() + "\n";
                            // Terms, due date and the sales tax total that QuickBooks computed are
                            // echoed after the PO number.
                            if (pInvoiceRet.TermsRef.FullName != null) resultString += "Terms = " + pInvoiceRet.TermsRef.FullName.GetValue() + "\n";
                            if (pInvoiceRet.DueDate != null) resultString += "Due Date = " + Convert.ToString(pInvoiceRet.DueDate.GetValue()) + "\n";
                            if (pInvoiceRet.SalesTaxTotal != null) resultString += "Sales Tax = " + Convert.ToString(pInvoiceRet.SalesTaxTotal.GetValue()) + "\n";

                            resultString += "\n" + "Invoice Line Items:" + "\n";

                            // Each returned line is printed as five labelled values followed by a
                            // blank line. Any value the reply does not carry stays "<empty>".
                            IORInvoiceLineRetList pORInvoiceLineRetList = pInvoiceRet.ORInvoiceLineRetList;

                            // Example of working with objects that have more than one choice of type
                            for (int i = 0; i <= pORInvoiceLineRetList.Count - 1; i++)
                            {
                                string fullName = "<empty>";
                                string desc = "<empty>";
                                string rate = "<empty>";
                                string qty = "<empty>";
                                string amt = "<empty>";
                                // A returned line is either a plain item line or a group line. The
                                // ortype field tells which, and each branch reads the fields of
                                // its own shape.
                                if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).ortype == ENORInvoiceLineRet.orilrInvoiceLineRet)
                                {
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ItemRef.FullName != null)
                                        fullName = pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ItemRef.FullName.GetValue();
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Desc != null)
                                        desc = pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Desc.GetValue();
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ORRate.Rate != null)
                                        rate = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ORRate.Rate.GetValue());
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Quantity != null)
                                        qty = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Quantity.GetValue());
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Amount != null)
                                        amt = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Amount.GetValue());
                                }
                                else
                                {
                                    // For a group line, the name comes from the item group
                                    // reference and the amount comes from the group's total, not
                                    // from a single line amount.
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.ItemGroupRef.FullName != null)
                                        fullName = pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.ItemGroupRef.FullName.GetValue();
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Desc != null)
                                        desc = pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Desc.GetValue();
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.InvoiceLineRetList.GetAt(i).ORRate.Rate != null)
                                        rate = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.InvoiceLineRetList.GetAt(i).ORRate.Rate.GetValue());
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Quantity != null)
                                        qty = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Quantity.GetValue());
                                    if (pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.TotalAmount != null)
                                        amt = Convert.ToString(pInvoiceRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.TotalAmount.GetValue());
                                }
                                resultString += "Fullname: " + fullName + "\n";
                                resultString += "Description: " + desc + "\n";
                                resultString += "Rate: " + rate + "\n";
                                resultString += "Quantity: " + qty + "\n";
                                resultString += "Amount: " + amt + "\n\n";
                            }
                        }
                        else
                        {
                            // On failure the result is QuickBooks' own status message, with no
                            // summary.
                            resultString = response.StatusMessage;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during session setup, validation or the add replaces the result
                // with its message. Execution then falls through to CloseConnection.
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            // The catch does not rethrow, so this close runs after success, after a validation
            // failure and after an exception.
            CloseConnection();
            return resultString;
        }


        /// <summary>
        /// Opens a connection and a session, marks the session as begun, and builds a request set
        /// for the newest supported qbXML version. It must run before any helper that touches
        /// requestMsgSet or sessionManager.
        /// </summary>
        private void createSession()
        {
            sessionManager = new QBSessionManager();

            // The application name passed here is the name QuickBooks shows when it asks the user
            // to allow access.
            sessionManager.OpenConnection("", "DrameTec");
            // An empty file path tells QBFC to use the company file that is open in QuickBooks.
            // omDontCare accepts either single-user or multi-user mode.
            sessionManager.BeginSession("", ENOpenMode.omDontCare);
            // If OpenConnection or BeginSession throws, this line never runs, so CloseConnection
            // does not try to end a session that never started.
            booSessionBegun = true;
            // The version probe sends a host query, so the session must already be open before the
            // request set can be built.
            requestMsgSet = getLatestMsgSetRequest(sessionManager);
            // With roeContinue, later requests in the same set would still run after one fails.
            // Because each set here holds a single request, each reply's status code has to be
            // checked separately.
            requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
        }

        /// <summary>
        /// Ends the session and then closes the connection, but only when createSession reached
        /// BeginSession. The flag is reset in between, so a repeated call does nothing.
        /// </summary>
        private void CloseConnection()
        {
            if (booSessionBegun)
            {
                sessionManager.EndSession();
                booSessionBegun = false;
                sessionManager.CloseConnection();
            }
        }

        /// <summary>
        /// Runs the pre-export checks in a fixed order: duplicate invoice, terms, customer, ledger
        /// accounts for every line, items for every line, then a non-empty line list. It returns
        /// false at the first failure, with resultString explaining why. Steps that passed before a
        /// failure have already created their records in QuickBooks.
        /// </summary>
        private bool ValidateInvoiceInformation(Invoice invoice)
        {
            // The duplicate check comes first, so an invoice that will be rejected does not cause
            // any terms, customers, accounts or items to be created.
            if (!ValidateInvoiceExists(invoice))
                return false;
            if (!ValidateTerm(invoice.Term))
                return false;
            // Passing false selects the customer path, which needs a party name and both a billing
            // and a shipping address.
            if (!ValidateParty(invoice.Customer, invoice.BillingAddress, invoice.ShippingAddress, false))
                return false;
            // First pass: every line's own ledger account, and the item's purchase account when it
            // has one, must exist in QuickBooks or be created there. A failure on any line stops
            // the whole export.
            foreach (InvoiceLine invLine in invoice.InvoiceLineList)
            {
                if (!ValidateGeneralLedger(invLine.GeneralLedgerAccount))
                {
                    return false;
                }

                if (invLine.Item.PurchaseGeneralLedgerAccountFK != null)
                {
                    ObservableCollection<GeneralLedgerAccount> glList = CachedData.GeneralLedgerAccountList;
                    // The purchase account is resolved from the cached account list by id. An id
                    // missing from the cache gives null, which ValidateGeneralLedger rejects with
                    // "General Ledger Account Required."
                    GeneralLedgerAccount generalLedgerAccount = glList.Where(d => d.Id == invLine.Item.PurchaseGeneralLedgerAccountFK).FirstOrDefault();
                    if (!ValidateGeneralLedger(generalLedgerAccount))
                    {
                        return false;
                    }
                }
            }

            // Second pass: the item for every line is looked up and, if absent, created. The item
            // name, description, income account, cost account and item type are gathered here and
            // passed to ValidatePartNumber.
            foreach (InvoiceLine invLine in invoice.InvoiceLineList)
            {
                string inPartNumber = invLine.PartNumber;
                string inDescription = null;
                string inGLAcct = null;
                string inGLAcctCOGS = null;
                int inItemType = 0;
                if (invLine.Item != null)
                {
                    inDescription = invLine.Item.Description;
                    // ItemTypeFK picks the kind of item that is created. A line with no Item keeps
                    // type 0 and a null description, which leads to a non-inventory item.
                    inItemType = (int)(invLine.Item.ItemTypeFK);
                    if (invLine.Item.PurchaseGeneralLedgerAccountFK != null)
                    {
                        ObservableCollection<GeneralLedgerAccount> glList = CachedData.GeneralLedgerAccountList;
                        // The cost-of-goods account name is the Description of the item's purchase
                        // account in the cached list. ValidatePartNumber turns items that have it
                        // into inventory items.
                        inGLAcctCOGS = glList.Where(d => d.Id == invLine.Item.PurchaseGeneralLedgerAccountFK).FirstOrDefault().Description;
                    }
                }
                if (invLine.GeneralLedgerAccount != null && invLine.GeneralLedgerAccount.Description != null)
                {
                    inGLAcct = invLine.GeneralLedgerAccount.Description;
                }
                // When the division's QuickBooksInvoiceExportGeneralLedgerAccount flag is true and
                // the line has an account, the item looked up or created is named after that
                // account's description and given an empty description. With the flag false, null
                // or absent, the part number is used.
                if (currentDivision != null && currentDivision.DivisionParameter != null)
                {
                    if (currentDivision.DivisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount != null)
                    {
                        if (currentDivision.DivisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount.Value && invLine.GeneralLedgerAccount != null) //then use the internal GL Account as the QBK description
                        {
                            inPartNumber = invLine.GeneralLedgerAccount.Description;
                            inDescription = "";
                        }
                    }
                }

                // ValidatePartNumber always returns true. When it creates an item, the add result
                // goes into resultString, and the invoice summary or status message written after
                // the InvoiceAdd replaces it.
                ValidatePartNumber(inPartNumber, inDescription, inGLAcct, inGLAcctCOGS, inItemType);
            }

            // This check runs after both passes. For an empty list the loops do nothing and this
            // is the step that rejects the invoice.
            if (invoice.InvoiceLineList == null || invoice.InvoiceLineList.Count == 0)
            {
                resultString = "Error : No Invoice Line Items";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks the item up by its truncated name as a non-inventory item, then as an inventory
        /// item, then as a service item, with one query each. If none of the three finds it, the
        /// item is created with a kind chosen from itemType and GLAcctCOGS. It always returns true;
        /// the outcome of a create is left in resultString.
        /// </summary>
        private bool ValidatePartNumber(string PartNumber, string Description, string GLAcct, string GLAcctCOGS, int itemType)
        {
            bool lOItem = false;
            bool lOService = false;
            bool lOInvetory = false;
            // Holds the account reported by the last query that found an item. Each successful
            // query overwrites it: income account for inventory items, sales-or-purchase account
            // for the other two kinds.
            string discountAccount = null;

            // Each query returns at most one item whose name starts with the truncated part
            // number. For example, looking up "AB-1" is satisfied by an existing "AB-100".
            requestMsgSet.ClearRequests();
            IItemNonInventoryQuery NonInventoryQueryRq = requestMsgSet.AppendItemNonInventoryQueryRq();
            NonInventoryQueryRq.ORListQuery.ListFilter.MaxReturned.SetValue(1);
            NonInventoryQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            NonInventoryQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response = responseMsgSet.ResponseList.GetAt(0);
            // Detail is null when the query found nothing, and a non-zero status code also counts
            // as not found.
            IItemNonInventoryRetList pItemNonInventoryRetList = (IItemNonInventoryRetList)response.Detail;
            if (pItemNonInventoryRetList != null)
            {
                if (response.StatusCode == 0)
                {
                    lOItem = true;
                    // ListID and EditSequence are what a modify request needs. Here they are read
                    // into locals only.
                    string ListID = pItemNonInventoryRetList.GetAt(0).ListID.GetValue();
                    string inListId = pItemNonInventoryRetList.GetAt(0).EditSequence.GetValue();
                    discountAccount = pItemNonInventoryRetList.GetAt(0).ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.GetValue();
                }
            }
            requestMsgSet.ClearRequests();
            IItemInventoryQuery InventoryQueryRq = requestMsgSet.AppendItemInventoryQueryRq();
            InventoryQueryRq.ORListQuery.ListFilter.MaxReturned.SetValue(1);
            InventoryQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            InventoryQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response3 = responseMsgSet.ResponseList.GetAt(0);
            IItemInventoryRetList pItemInventoryRetList = (IItemInventoryRetList)response3.Detail;
            if (pItemInventoryRetList != null)
            {
                if (response3.StatusCode == 0)
                {
                    lOInvetory = true;
                    string ListID = pItemInventoryRetList.GetAt(0).ListID.GetValue();
                    string inListId = pItemInventoryRetList.GetAt(0).EditSequence.GetValue();
                    // For inventory items the account compared later is the income account.
                    // Non-inventory and service items report the account on their
                    // sales-or-purchase block instead.
                    discountAccount = pItemInventoryRetList.GetAt(0).IncomeAccountRef.FullName.GetValue();
                }
            }
            requestMsgSet.ClearRequests();
            IItemServiceQuery ServiceQueryRq = requestMsgSet.AppendItemServiceQueryRq();
            ServiceQueryRq.ORListQuery.ListFilter.MaxReturned.SetValue(1);
            ServiceQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            ServiceQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            IItemServiceRetList pItemServiceRetList = (IItemServiceRetList)response1.Detail;
            if (pItemServiceRetList != null)
            {
                if (response1.StatusCode == 0)
                {
                    lOService = true;
                    string ListID = pItemServiceRetList.GetAt(0).ListID.GetValue();
                    string inListId = pItemServiceRetList.GetAt(0).EditSequence.GetValue();
                    discountAccount = pItemServiceRetList.GetAt(0).ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.GetValue();
                }
            }
            //If item is not found, add it as Non-Inventory when itemType == 0, as Service when itemType == 5 or there is no COGS account, else as Inventory
            if (lOItem == false && lOService == false && lOInvetory == false)
            {
                // Creation rules when no match exists: type 0 gives non-inventory, type 5 gives
                // service, and any other type gives inventory when a cost account is known and
                // service when it is not. For example, type 3 with cost account "COGS Parts" gives
                // an inventory item with GLAcct as the income account, "COGS Parts" as the cost
                // account and GLAcct again as the asset account.
                if (itemType == 0)
                    resultString = AddItemNonInventory(PartNumber, Description, GLAcct);
                else if (itemType == 5)  
                    resultString = AddItemService(PartNumber, Description, GLAcct);
                else 
                {
                    if (GLAcctCOGS == null)
                        resultString = AddItemService(PartNumber, Description, GLAcct);
                    else
                        resultString = AddItemInventory(PartNumber, Description, GLAcct, GLAcctCOGS, GLAcct);
                }
            }
            else if (lOItem == true)
            {
                // For an item that already exists, the account comparison runs only when
                // QuickBooks returned an account and the line supplied one. The else-if chain
                // gives a non-inventory match precedence over inventory, and inventory over
                // service.
                if (discountAccount != null && GLAcct != null)
                {
                    if (!discountAccount.Equals(GLAcct))
                    {
                        //Suppose to update the suggested account
                    }
                }
            }
            else if (lOInvetory == true)
            {
                if (discountAccount != null && GLAcct != null)
                {
                    if (!discountAccount.Equals(GLAcct))
                    {
                        //Suppose to update the suggested account
                    }
                }
            }
            else if (lOService == true)
            {
                if (discountAccount != null && GLAcct != null)
                {
                    if (!discountAccount.Equals(GLAcct))
                    {
                        //Suppose to update the suggested account
                    }
                }
            }
            // Every path returns true, so callers cannot tell a create failure from a match by the
            // return value.
            return true;
        }
        /// <summary>
        /// Adds an inventory item with a sales price of zero and the same text as sales and
        /// purchase description. It links income, cost-of-goods and asset accounts by full name. It
        /// returns an empty string on success and "Error : Item cannot be added…" plus QuickBooks'
        /// status message on failure.
        /// </summary>
        private string AddItemInventory(string PartNumber, string Description, string GLAcct, string qbItemCOGSGL, string qbItemAssetGL)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemInventoryAdd ItemInventoryAdd = requestMsgSet.AppendItemInventoryAddRq();
            ItemInventoryAdd.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            ItemInventoryAdd.SalesDesc.SetValue(Description);
            ItemInventoryAdd.SalesPrice.SetValue(0);
            ItemInventoryAdd.PurchaseDesc.SetValue(Description);
            ItemInventoryAdd.IncomeAccountRef.FullName.SetValue(GLAcct);
            ItemInventoryAdd.COGSAccountRef.FullName.SetValue(qbItemCOGSGL);
            ItemInventoryAdd.AssetAccountRef.FullName.SetValue(qbItemAssetGL);
            string msgs = requestMsgSet.ToXMLString();
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be added to QuickBooks " + response1.StatusMessage;
            }
            return result;
        }

        /// <summary>
        /// Builds an inventory-item modify request that resets the three accounts and sets the item
        /// active. QuickBooks identifies the record by ListID and accepts the change only when
        /// EditSequence matches the record's current edit sequence. It returns an empty string on
        /// success or an error plus status message.
        /// </summary>
        private string UpdateItemInventory(string PartNumber, string Description, string GLAcct, string qbItemCOGSGL, string qbItemAssetGL, string inListId, string inSequence)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemInventoryMod ItemInventoryMod = requestMsgSet.AppendItemInventoryModRq();
            ItemInventoryMod.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            ItemInventoryMod.IncomeAccountRef.FullName.SetValue(GLAcct);
            ItemInventoryMod.COGSAccountRef.FullName.SetValue(qbItemCOGSGL);
            ItemInventoryMod.AssetAccountRef.FullName.SetValue(qbItemAssetGL);
            ItemInventoryMod.ListID.SetValue(inListId);
            ItemInventoryMod.EditSequence.SetValue(inSequence);
            ItemInventoryMod.IsActive.SetValue(true);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be updated in QuickBooks" + response1.StatusMessage;
            }
            return result;
        }
        /// <summary>
        /// Adds a service item whose sales-or-purchase block carries the description and the
        /// account. It returns an empty string on success, or the error text followed directly by
        /// QuickBooks' status message.
        /// </summary>
        private string AddItemService(string PartNumber, string Description, string GLAcct)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemServiceAdd ItemServiceAdd = requestMsgSet.AppendItemServiceAddRq();
            ItemServiceAdd.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            ItemServiceAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(Description);
            ItemServiceAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue(GLAcct);

            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be added to QuickBooks" + response1.StatusMessage;
            }
            return result;
        }
        /// <summary>
        /// Modifies a service item's account and sets it active, using ListID and EditSequence to
        /// name the record and its current edit sequence. It returns an empty string on success or
        /// the error text plus status message.
        /// </summary>
        private string UpdateItemService(string PartNumber, string Description, string GLAcct, string inListId, string inSequence)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemServiceMod ItemServiceMod = requestMsgSet.AppendItemServiceModRq();
            ItemServiceMod.Name.SetValue(SizeString(PartNumber,29)); // !!!! Just 31 characters
            ItemServiceMod.ORSalesPurchaseMod.SalesOrPurchaseMod.AccountRef.FullName.SetValue(GLAcct);
            ItemServiceMod.ListID.SetValue(inListId);
            ItemServiceMod.EditSequence.SetValue(inSequence);
            ItemServiceMod.IsActive.SetValue(true);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be updated in QuickBooks" + response1.StatusMessage;
            }
            return result;
        }
        /// <summary>
        /// Modifies a non-inventory item's account and sets it active in the same way as
        /// UpdateItemService. The Description argument is not sent.
        /// </summary>
        private string UpdateItemNonInventory(string PartNumber, string Description, string GLAcct, string inListId, string inSequence)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemNonInventoryMod ItemNonInventoryMod = requestMsgSet.AppendItemNonInventoryModRq();
            ItemNonInventoryMod.Name.SetValue(SizeString(PartNumber,29)); // !!!! Just 31 characters
            ItemNonInventoryMod.ORSalesPurchaseMod.SalesOrPurchaseMod.AccountRef.FullName.SetValue(GLAcct);
            ItemNonInventoryMod.ListID.SetValue(inListId);
            ItemNonInventoryMod.EditSequence.SetValue(inSequence);
            ItemNonInventoryMod.IsActive.SetValue(true);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be updated in QuickBooks" + response1.StatusMessage;
            }
            return result;
        }
        /// <summary>
        /// Adds a non-inventory item with the description and account on its sales-or-purchase
        /// block, truncated to the same name that the lookup queries use. It returns an empty
        /// string on success, or the error text plus status message.
        /// </summary>
        private string AddItemNonInventory(string PartNumber, string Description, string GLAcct)
        {
            string result = "";
            requestMsgSet.ClearRequests();
            IItemNonInventoryAdd NonInventoryAdd = requestMsgSet.AppendItemNonInventoryAddRq();
            NonInventoryAdd.Name.SetValue(SizeString(PartNumber, 29)); // !!!! Just 31 characters
            NonInventoryAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(Description);
            NonInventoryAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue(GLAcct);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                result = "Error : Item cannot be added to QuickBooks" + response1.StatusMessage;
            }
            return result;
        }
        /// <summary>
        /// Queries invoices by reference number and returns false, setting resultString, when
        /// QuickBooks returns any match. It returns true otherwise, including when the query itself
        /// reports an error with no detail.
        /// </summary>
        private bool ValidateInvoiceExists(Invoice invoice)
        {
            //first look up the invoice and make sure it doesn't already exist.
            requestMsgSet.ClearRequests();
            IInvoiceQuery invoiceQueryRq = requestMsgSet.AppendInvoiceQueryRq();
            // With StartsWith, any existing invoice whose reference begins with this number counts
            // as a duplicate. An existing 1234 therefore blocks invoice 123.
            invoiceQueryRq.ORInvoiceQuery.InvoiceFilter.ORRefNumberFilter.RefNumberFilter.RefNumber.SetValue(invoice.InvoiceNumber.ToString());
            invoiceQueryRq.ORInvoiceQuery.InvoiceFilter.MaxReturned.SetValue(1);
            invoiceQueryRq.ORInvoiceQuery.InvoiceFilter.ORRefNumberFilter.RefNumberFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            responseMsg = responseMsgSet.ResponseList.GetAt(0);
            IInvoiceRetList pInvoiceRetList = (IInvoiceRetList)responseMsg.Detail;

            // Only the presence of a returned list is tested; its contents and the status code are
            // not checked.
            if (pInvoiceRetList != null)
            {
                resultString = "Invoice Exists in Quickbooks, Remove Quickbooks Invoice Prior To Posting";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the party and addresses, then looks the party up as a customer or, when
        /// isSupplier is true, as a vendor, and adds it when no exact name match exists. It returns
        /// false, with resultString set, on a missing party or address, or when the add fails.
        /// </summary>
        private bool ValidateParty(Party party, Address billToAddress, Address shipToAddress, bool isSupplier)
        {
            if (!isSupplier)
            {
                // The name check covers customers only. The supplier path goes straight on to the
                // address checks.
                if (party == null || party.Name.Equals(""))
                {
                    resultString = "Party Name Information Required.";
                    return false;
                }
            }
            if (billToAddress == null)
            {
                resultString = "Billing Information Required.";
                return false;
            }
            // A shipping address is required only for customers. Suppliers need just the billing
            // address, the only one AddSupplier sends.
            if (shipToAddress == null && isSupplier == false)
            {
                resultString = "Billing Information Required.";
                return false;
            }
            // The query sets FromName and ToName to the same trimmed name, so the range covers
            // just that one name. A party stored under a different spelling or case-variant is not
            // found, and a new record is added.
            requestMsgSet.ClearRequests();
            if (!isSupplier)
            {
                ICustomerQuery customerQueryRq = requestMsgSet.AppendCustomerQueryRq();
                customerQueryRq.ORCustomerListQuery.CustomerListFilter.ORNameFilter.NameRangeFilter.FromName.SetValue(party.Name.Trim());
                customerQueryRq.ORCustomerListQuery.CustomerListFilter.ORNameFilter.NameRangeFilter.ToName.SetValue(party.Name.Trim());
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                responseMsg = responseMsgSet.ResponseList.GetAt(0);
                ICustomerRetList pCustomerRetList = (ICustomerRetList)responseMsg.Detail;
                // A missing or empty result list means no such customer, and AddCustomer is called
                // with both addresses.
                if (pCustomerRetList == null || pCustomerRetList.Count == 0)
                {
                    if (!AddCustomer(party, billToAddress, shipToAddress))
                        return false;
                }
            }
            else
            {
                IVendorQuery vendorQueryRq = requestMsgSet.AppendVendorQueryRq();
                vendorQueryRq.ORVendorListQuery.VendorListFilter.ORNameFilter.NameRangeFilter.FromName.SetValue(party.Name.Trim());
                vendorQueryRq.ORVendorListQuery.VendorListFilter.ORNameFilter.NameRangeFilter.ToName.SetValue(party.Name.Trim());
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                responseMsg = responseMsgSet.ResponseList.GetAt(0);
                IVendorRetList pSupplierRetList = (IVendorRetList)responseMsg.Detail;
                // The vendor path follows the same rule: no exact name match leads to AddSupplier
                // with the billing address.
                if (pSupplierRetList == null || pSupplierRetList.Count == 0)
                {
                    if (!AddSupplier(party, billToAddress))
                        return false;
                }
            }
            return true;

        }
        /// <summary>
        /// Adds a customer whose Name and CompanyName are both the trimmed party name. It fills
        /// only the billing and shipping address fields that are not null, and sends state and
        /// country as codes. It returns false with resultString set when QuickBooks rejects the
        /// add.
        /// </summary>
        private bool AddCustomer(Party party, Address billToAddress, Address shipToAddress)
        {
            requestMsgSet.ClearRequests();
            ICustomerAdd customerAdd = requestMsgSet.AppendCustomerAddRq();
            customerAdd.Name.SetValue(party.Name.Trim());
            customerAdd.CompanyName.SetValue(party.Name.Trim());

            // Each address field is set only when the source value is not null, so missing parts
            // are left out of the request rather than sent empty.
            if (billToAddress.Address1 != null)
                customerAdd.BillAddress.Addr1.SetValue(billToAddress.Address1);
            if (billToAddress.Address2 != null)
                customerAdd.BillAddress.Addr2.SetValue(billToAddress.Address2);
            if (billToAddress.City != null)
                customerAdd.BillAddress.City.SetValue(billToAddress.City);
            if (billToAddress.State != null)
                customerAdd.BillAddress.State.SetValue(billToAddress.State.Code);
            if (billToAddress.Country != null)
                customerAdd.BillAddress.Country.SetValue(billToAddress.Country.Code);

            if (shipToAddress.Address1 != null)
                customerAdd.ShipAddress.Addr1.SetValue(shipToAddress.Address1);
            if (shipToAddress.Address2 != null)
                customerAdd.ShipAddress.Addr2.SetValue(shipToAddress.Address2);
            if (shipToAddress.City != null)
                customerAdd.ShipAddress.City.SetValue(shipToAddress.City);
            if (shipToAddress.State != null)
                customerAdd.ShipAddress.State.SetValue(shipToAddress.State.Code);
            if (shipToAddress.Country != null)
                customerAdd.ShipAddress.Country.SetValue(shipToAddress.Country.Code);

            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                resultString = "Error : Customer cannot be added to quickbooks";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds a vendor named after the trimmed party name and copies the non-null billing address
        /// fields into VendorAddress. It returns false with resultString set when QuickBooks
        /// rejects it.
        /// </summary>
        private bool AddSupplier(Party party, Address billToAddress)
        {
            requestMsgSet.ClearRequests();
            IVendorAdd vendorAdd = requestMsgSet.AppendVendorAddRq();
            vendorAdd.Name.SetValue(party.Name.Trim());
            vendorAdd.CompanyName.SetValue(party.Name.Trim());

            if (billToAddress.Address1 != null)
                vendorAdd.VendorAddress.Addr1.SetValue(billToAddress.Address1);
            if (billToAddress.Address2 != null)
                vendorAdd.VendorAddress.Addr2.SetValue(billToAddress.Address2);
            if (billToAddress.City != null)
                vendorAdd.VendorAddress.City.SetValue(billToAddress.City);
            if (billToAddress.State != null)
                vendorAdd.VendorAddress.State.SetValue(billToAddress.State.Code);
            if (billToAddress.Country != null)
                vendorAdd.VendorAddress.Country.SetValue(billToAddress.Country.Code);

            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                resultString = "Error : Supplier cannot be added to quickbooks";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Makes sure a ledger account exists in QuickBooks by looking it up by description and
        /// adding it when no match is found. It returns false, with resultString set, for a null or
        /// empty-description account or a failed add.
        /// </summary>
        private bool ValidateGeneralLedger(GeneralLedgerAccount generalLedgerAccount)
        {
            requestMsgSet.ClearRequests();
            if (generalLedgerAccount == null || generalLedgerAccount.Description.Equals(""))
            {
                resultString = "General Ledger Account Required.";
                return false;
            }
            requestMsgSet.ClearRequests();
            IAccountQuery accountQueryRq = requestMsgSet.AppendAccountQueryRq();
            accountQueryRq.ORAccountListQuery.AccountListFilter.MaxReturned.SetValue(1);
            // The match is on names ending with the trimmed description, returning at most one.
            // For example, "Sales" is satisfied by an existing "Product Sales", and no new account
            // is created.
            accountQueryRq.ORAccountListQuery.AccountListFilter.ORNameFilter.NameFilter.Name.SetValue(generalLedgerAccount.Description.Trim()); // !!!! Just 31 characters
            accountQueryRq.ORAccountListQuery.AccountListFilter.ORNameFilter.NameFilter.MatchCriterion.SetAsString("EndsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response = responseMsgSet.ResponseList.GetAt(0);
            IAccountRetList pAccountRetList = (IAccountRetList)response.Detail;
            // A missing list or a non-zero status code both count as not found, so a query error
            // also leads to an add attempt.
            if (pAccountRetList == null || response.StatusCode != 0)
            {
                if (!AddGeneralLedgerAccount(generalLedgerAccount))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a ledger account named by its Description, with account number, active flag and a
        /// type mapped by GetAccountType. Description, AccountNumber and GeneralLedgerAccountTypeFK
        /// must all be non-null, or it fails with "Error : General Ledger Account Required."
        /// </summary>
        private bool AddGeneralLedgerAccount(GeneralLedgerAccount generalLedgerAccount)
        {
            if (generalLedgerAccount == null || generalLedgerAccount.Description == null || generalLedgerAccount.AccountNumber == null || generalLedgerAccount.GeneralLedgerAccountTypeFK == null)
            {
                resultString = "Error : General Ledger Account Required.";
                return false;
            }
            requestMsgSet.ClearRequests();
            IAccountAdd accountAdd = requestMsgSet.AppendAccountAddRq();
            accountAdd.Name.SetValue(generalLedgerAccount.Description);
            accountAdd.AccountNumber.SetValue(generalLedgerAccount.Code);
            accountAdd.IsActive.SetValue(true);
            ENAccountType acctType = GetAccountType(generalLedgerAccount.GeneralLedgerAccountTypeFK);
            accountAdd.AccountType.SetValue(acctType);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                resultString = "Error : GL Account cannot be added to quickbooks";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a shipping method named after the ShipVia description and returns false with
        /// resultString set when the description is missing or QuickBooks rejects the add.
        /// </summary>
        private bool AddShipVia(ShipVia shipVia)
        {
            if (shipVia == null || shipVia.Description == null)
            {
                resultString = "Error : Ship Via is Required.";
                return false;
            }
            requestMsgSet.ClearRequests();
            IShipMethodAdd shipViaAdd = requestMsgSet.AppendShipMethodAddRq();
            // Descriptions longer than 15 characters are cut to their first 14 and trailing spaces
            // are removed; a description of exactly 15 is kept whole. For example, "Overnight
            // Express Air" (21 characters) becomes "Overnight Expr".
            if (shipVia.Description.Length > 15)
                shipViaAdd.Name.SetValue(shipVia.Description.Substring(0, 14).TrimEnd());
            else
                shipViaAdd.Name.SetValue(shipVia.Description);
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                resultString = "Error : Ship Via cannot be added to quickbooks";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a sales tax item and returns false with resultString set when the tax or its name
        /// is missing, or when QuickBooks rejects the add.
        /// </summary>
        private bool AddTax(SalesTax tax)
        {
            if (tax == null || tax.Name == null)
            {
                resultString = "Error : Tax is Required.";
                return false;
            }
            requestMsgSet.ClearRequests();
            IItemSalesTaxAdd taxAdd = requestMsgSet.AppendItemSalesTaxAddRq();

            // The tax code reference becomes the item's name in QuickBooks. ImportTaxes reads that
            // name back into both Name and TaxCodeReference.
            if (tax.TaxCodeReference != null)
                taxAdd.Name.SetValue(tax.TaxCodeReference);
            // Names longer than 30 characters are cut to their first 29 with trailing spaces
            // removed before use as the item description; a name of exactly 30 is kept.
            if (tax.Name.Length > 30)
                taxAdd.ItemDesc.SetValue(tax.Name.Substring(0, 29).TrimEnd());
            else
                taxAdd.ItemDesc.SetValue(tax.Name);
            // The rate is sent only when it is present.
            if (tax.Rate != null)
                taxAdd.TaxRate.SetValue((double)tax.Rate);

            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);
            if (response1.StatusCode != 0)
            {
                resultString = "Error : Tax cannot be added to quickbooks";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Maps a stored account-type code to the QBFC account type: 1 Bank, 2 Accounts Receivable,
        /// 3 Other Current Asset, 4 Fixed Asset, 5 Other Asset, 6 Accounts Payable, 7 Credit Card,
        /// 8 Other Current Liability, 9 Long Term Liability, 10 Equity, 11 Income, 12 Cost Of Goods
        /// Sold, 13 Expense, 14 Other Income, 15 Other Expense.
        /// </summary>
        private ENAccountType GetAccountType(int? acctType)
        {
            // Null becomes 0 and matches no case, as does any code outside 1 to 15, so both fall
            // back to Accounts Payable. Code 12 gives atCostOfGoodsSold.
            ENAccountType converted = ENAccountType.atAccountsPayable;
            switch (acctType ?? 0)
            {
                case 1:
                    converted = ENAccountType.atBank;
                    break;
                case 2:
                    converted = ENAccountType.atAccountsReceivable;
                    break;
                case 3:
                    converted = ENAccountType.atOtherCurrentAsset;
                    break;
                case 4:
                    converted = ENAccountType.atFixedAsset;
                    break;
                case 5:
                    converted = ENAccountType.atOtherAsset;
                    break;
                case 6:
                    converted = ENAccountType.atAccountsPayable;
                    break;
                case 7:
                    converted = ENAccountType.atCreditCard;
                    break;
                case 8:
                    converted = ENAccountType.atOtherCurrentLiability;
                    break;
                case 9:
                    converted = ENAccountType.atLongTermLiability;
                    break;
                case 10:
                    converted = ENAccountType.atEquity;
                    break;
                case 11:
                    converted = ENAccountType.atIncome;
                    break;
                case 12:
                    converted = ENAccountType.atCostOfGoodsSold;
                    break;
                case 13:
                    converted = ENAccountType.atExpense;
                    break;
                case 14:
                    converted = ENAccountType.atOtherIncome;
                    break;
                case 15:
                    converted = ENAccountType.atOtherExpense;
                    break;
            }
            return converted;
        
        }

        /// <summary>
        /// Reverse of the int-to-type mapping, used when importing accounts. The fifteen QBFC types
        /// listed map back to codes 1 to 15.
        /// </summary>
        private int GetAccountType(ENAccountType acctType)
        {
            // Any QBFC type not listed in the switch returns 1, the Bank code.
            int converted = 1;
            switch (acctType)
            {
                case ENAccountType.atBank:
                    converted = 1;
                    break;
                case ENAccountType.atAccountsReceivable:
                    converted = 2;
                    break;
                case ENAccountType.atOtherCurrentAsset:
                    converted = 3;
                    break;
                case ENAccountType.atFixedAsset:
                    converted = 4;
                    break;
                case ENAccountType.atOtherAsset:
                    converted = 5;
                    break;
                case ENAccountType.atAccountsPayable:
                    converted = 6;
                    break;
                case ENAccountType.atCreditCard:
                    converted = 7;
                    break;
                case ENAccountType.atOtherCurrentLiability:
                    converted = 8;
                    break;
                case ENAccountType.atLongTermLiability:
                    converted = 9;
                    break;
                case ENAccountType.atEquity:
                    converted = 10;
                    break;
                case ENAccountType.atIncome:
                    converted = 11;
                    break;
                case ENAccountType.atCostOfGoodsSold:
                    converted = 12;
                    break;
                case ENAccountType.atExpense:
                    converted = 13;
                    break;
                case ENAccountType.atOtherIncome:
                    converted = 14;
                    break;
                case ENAccountType.atOtherExpense:
                    converted = 15;
                    break;
            }
            return converted;

        }

        /// <summary>
        /// Gives the display text for an imported account's type. Types not listed in the switch
        /// are described as "Bank", matching the code-1 fallback above.
        /// </summary>
        private string GetAccountTypeDescription(ENAccountType acctType)
        {
            string converted = "Bank";
            switch (acctType)
            {
                case ENAccountType.atBank:
                    converted = "Bank";
                    break;
                case ENAccountType.atAccountsReceivable:
                    converted = "Accounts Receivable";
                    break;
                case ENAccountType.atOtherCurrentAsset:
                    converted = "Other Current Asset";
                    break;
                case ENAccountType.atFixedAsset:
                    converted = "Fixed Asset";
                    break;
                case ENAccountType.atOtherAsset:
                    converted = "Other Asset";
                    break;
                case ENAccountType.atAccountsPayable:
                    converted = "Accounts Payable";
                    break;
                case ENAccountType.atCreditCard:
                    converted = "Credit Card";
                    break;
                case ENAccountType.atOtherCurrentLiability:
                    converted = "Other Current Liability";
                    break;
                case ENAccountType.atLongTermLiability:
                    converted = "Long Term Liability";
                    break;
                case ENAccountType.atEquity:
                    converted = "Equity";
                    break;
                case ENAccountType.atIncome:
                    converted = "Income";
                    break;
                case ENAccountType.atCostOfGoodsSold:
                    converted = "Cost Of Goods Sold";
                    break;
                case ENAccountType.atExpense:
                    converted = "Expense";
                    break;
                case ENAccountType.atOtherIncome:
                    converted = "Other Income";
                    break;
                case ENAccountType.atOtherExpense:
                    converted = "Other Expense";
                    break;
            }
            return converted;

        }


        /// <summary>
        /// Makes sure the invoice's or bill's terms exist in QuickBooks by name, adding standard
        /// terms when none match. It returns false with resultString set when the term or its
        /// description is null, or when the add fails.
        /// </summary>
        private bool ValidateTerm(Term term)
        {
            if (term == null || term.Description == null)
            {
                resultString = "Terms cannot be null on the invoice...";
                return false;
            }
            requestMsgSet.ClearRequests();
            ITermsQuery termsQueryRq = requestMsgSet.AppendTermsQueryRq();
            termsQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.Name.SetValue(term.Description);
            termsQueryRq.ORListQuery.ListFilter.MaxReturned.SetValue(1);
            // StartsWith with at most one result means a term such as "Net 3" is satisfied by an
            // existing "Net 30".
            termsQueryRq.ORListQuery.ListFilter.ORNameFilter.NameFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response = responseMsgSet.ResponseList.GetAt(0);
            IORTermsRetList pORTermsRetList = (IORTermsRetList)response.Detail;
            // A missing list or a non-zero status code both count as not found, so a query error
            // also leads to an add attempt.
            if (pORTermsRetList == null || response.StatusCode != 0)
            {
                if (!AddTerm(term))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Adds active standard terms named after the description, with discount percent, discount
        /// days and due days taken from the term. It returns false with resultString set when the
        /// description is missing or QuickBooks rejects the add.
        /// </summary>
        private bool AddTerm(Term term)
        {
            if (term == null || term.Description == null)
            {
                resultString = "Error : Term cannot be added to quickbooks";
                return false;
            }
            requestMsgSet.ClearRequests();
            // Missing values default to zero. For example, a term with DueDays 30 and no discount
            // is sent as 30 due days, 0 discount days and 0 percent.
            double discPct = 0;
            int discDays = 0;
            int dueDays = 0;
            if (term.DiscountPercentage != null)
            {
                discPct = (double)term.DiscountPercentage;
            }
            if (term.DiscountDays != null)
            {
                discDays = (int)term.DiscountDays;
            }
            if (term.DueDays != null)
            {
                dueDays = (int)term.DueDays;
            }
            IStandardTermsAdd standardTermsAdd = requestMsgSet.AppendStandardTermsAddRq();
            standardTermsAdd.Name.SetValue(term.Description);
            standardTermsAdd.IsActive.SetValue(true);
            standardTermsAdd.DiscountPct.SetValue(discPct);
            standardTermsAdd.StdDiscountDays.SetValue(discDays);
            standardTermsAdd.StdDueDays.SetValue(dueDays);

            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            IResponse response1 = responseMsgSet.ResponseList.GetAt(0);

            if (response1.StatusCode != 0)
            {
                resultString = "Error : Term cannot be added to quickbooks";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the request set used for the whole session. It asks QBFCLatestVersion for the
        /// highest version the host supports and picks the nearest version in the ladder below:
        /// 8.0, 6.0, 5.0, 4.0, 3.0, 2.0, 1.1 or 1.0.
        /// </summary>
        public IMsgSetRequest getLatestMsgSetRequest(QBSessionManager sessionManager)
        {
            double supportedVersion = QBFCLatestVersion(sessionManager);
            short majorVersion = 0;
            short minorVersion = 0;

            // Each branch takes the largest ladder step not above the reported version. For
            // example, a reported 13.0 yields 8.0, and 6.5 would yield 6.0.
            if (supportedVersion >= 8)
            {
                //we are dealing with QuickBooks 2010 or beyond
                majorVersion = 8;
                minorVersion = 0;
            }
            else if (supportedVersion >= 6)
            {
                //we are dealing with QuickBooks 2009 or beyond
                majorVersion = 6;
                minorVersion = 0;
            }
            else if (supportedVersion >= 5)
            {
                //we are dealing with QuickBooks 2008 or beyond
                majorVersion = 5;
                minorVersion = 0;
            }
            else if (supportedVersion >= 4)
            {
                //we are dealing with QuickBooks 9.0 or 2007 or beyond
                majorVersion = 4;
                minorVersion = 0;
            }
            else if (supportedVersion >= 3)
            {
                //we are dealing with QuickBooks 8.0 or beyond
                majorVersion = 3;
                minorVersion = 0;
            }
            else if (supportedVersion >= 2)
            {
                //we are dealing with QuickBooks 7.0 or beyond
                majorVersion = 2;
                minorVersion = 0;
            }
            else if (supportedVersion >= 1.1)
            {
                //we are dealing with QuickBooks 6.0 or beyond
                majorVersion = 1;
                minorVersion = 1;
            }
            else //1.0
            {
                //we should never access QuickBooks 5.0 since it does not support QBFC
                majorVersion = 1;
                minorVersion = 0;
            }

            // The request set carries the region chosen in the constructor, so every request is
            // built for that region's edition.
            IMsgSetRequest createdRequest = sessionManager.CreateMsgSetRequest(currentRegion, majorVersion, minorVersion);
            return createdRequest;
        }

        /// <summary>
        /// Sends a host query in a version 1.0 request, which any QBFC-capable host accepts, and
        /// returns the larger of 8 and every version string the host reports.
        /// </summary>
        private double QBFCLatestVersion(QBSessionManager SessionManager)
        {
            IMsgSetRequest newMsgSet = SessionManager.CreateMsgSetRequest(currentRegion, 1, 0);
            newMsgSet.AppendHostQueryRq();

            //send the request and get the response from QuickBooks
            IMsgSetResponse responseMsgSet = SessionManager.DoRequests(newMsgSet);
            IResponse response = responseMsgSet.ResponseList.GetAt(0);
            IHostRet hostResult = (response.Detail as IHostRet);

            //Gets a list of the stringresults, finds the highest version number, and returns it.
            double newestSupportedVersion = 8; //start out assuming the highest supported version is 8.  
            string result = null;
            int counter;
            IBSTRList supportedVersions = hostResult.SupportedQBXMLVersionList;
            for (counter = 0; counter <= supportedVersions.Count - 1; counter++)
            {
                //cycle through and get the version number xxx.yyy strings
                result = supportedVersions.GetAt(counter);
                double newVersion = Convert.ToDouble(result);
                if (newVersion > newestSupportedVersion)
                { //find the largest version number
                    newestSupportedVersion = newVersion;
                }
            }
            return newestSupportedVersion;
        }

        /// <summary>
        /// The supplier-bill counterpart of ValidateInvoiceInformation, in this order: duplicate
        /// bill, terms, vendor, ledger accounts of unposted lines, the division's payables account,
        /// items of unposted lines, then a non-empty line list. It stops at the first failure with
        /// resultString set.
        /// </summary>
        private bool ValidatePurchaseOrderReceivingInformation(PurchaseOrderReceiving receiver)
        {
            if (!ValidateReceiverExists(receiver))
                return false;
            if (!ValidateTerm(receiver.Term))
                return false;
            // The billing address is passed for both addresses. The supplier path needs only that
            // one, and AddSupplier sends only that one.
            if (!ValidateParty(receiver.Supplier, receiver.BillingAddress, receiver.BillingAddress, true))
                return false;
            foreach (PurchaseOrderReceivingLine invLine in receiver.PurchaseOrderReceivingLineList)
            {
                // Only lines whose Posted flag is explicitly false are checked. Lines with Posted
                // true or null are skipped here and are also left out of the bill by
                // ExportReceiver.
                if (invLine.Posted.HasValue && !invLine.Posted.Value)
                {
                    if (!ValidateGeneralLedger(invLine.GeneralLedgerAccount))
                    {
                        return false;
                    }

                    if (invLine.Item.PurchaseGeneralLedgerAccountFK != null)
                    {
                        ObservableCollection<GeneralLedgerAccount> glList = CachedData.GeneralLedgerAccountList;
                        GeneralLedgerAccount generalLedgerAccount = glList.Where(d => d.Id == invLine.Item.PurchaseGeneralLedgerAccountFK).FirstOrDefault();
                        if (!ValidateGeneralLedger(generalLedgerAccount))
                        {
                            return false;
                        }
                    }
                }
            }

            // The division must name a payables account, and that account must exist in QuickBooks
            // or be creatable there. Without it the bill is refused with "Error : AP General
            // Ledger Account Invalid".
            if (currentDivision != null && currentDivision.DivisionParameter != null && currentDivision.DivisionParameter.AccountsPayableAccount != null)
            {
                if (!ValidateGeneralLedger(currentDivision.DivisionParameter.AccountsPayableAccount))
                {
                    return false;
                }
            }
            else
            {
                resultString = "Error : AP General Ledger Account Invalid";
                return false;
            }

            // The item pass mirrors the invoice version, including the division flag that names
            // the item after the line's ledger account, but covers only unposted lines.
            foreach (PurchaseOrderReceivingLine invLine in receiver.PurchaseOrderReceivingLineList)
            {
                if (invLine.Posted.HasValue && !invLine.Posted.Value)
                {
                    string inPartNumber = invLine.PartNumber;
                    string inDescription = null;
                    string inGLAcct = null;
                    string inGLAcctCOGS = null;
                    int inItemType = 0;
                    if (invLine.Item != null)
                    {
                        inDescription = invLine.Item.Description;
                        inItemType = (int)(invLine.Item.ItemTypeFK);
                        if (invLine.Item.PurchaseGeneralLedgerAccountFK != null)
                        {
                            ObservableCollection<GeneralLedgerAccount> glList = CachedData.GeneralLedgerAccountList;
                            inGLAcctCOGS = glList.Where(d => d.Id == invLine.Item.PurchaseGeneralLedgerAccountFK).FirstOrDefault().Description;
                        }
                    }
                    if (invLine.GeneralLedgerAccount != null && invLine.GeneralLedgerAccount.Description != null)
                    {
                        inGLAcct = invLine.GeneralLedgerAccount.Description;
                    }
                    if (currentDivision != null && currentDivision.DivisionParameter != null)
                    {
                        if (currentDivision.DivisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount != null)
                        {
                            if (currentDivision.DivisionParameter.QuickBooksInvoiceExportGeneralLedgerAccount.Value && invLine.GeneralLedgerAccount != null) //then use the internal GL Account as the QBK description
                            {
                                inPartNumber = invLine.GeneralLedgerAccount.Description;
                                inDescription = "";
                            }
                        }
                    }

                    ValidatePartNumber(inPartNumber, inDescription, inGLAcct, inGLAcctCOGS, inItemType);
                }
            }

            // This check tests the whole line list, posted or not, after both passes. A receiver
            // whose lines are all posted passes it and is exported with no lines.
            if (receiver.PurchaseOrderReceivingLineList == null || receiver.PurchaseOrderReceivingLineList.Count == 0)
            {
                resultString = "Error : No Line Items";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Trims and shortens a name to fit the item-name limit used throughout this class. Null
        /// comes back unchanged. A string shorter than len is only trimmed. Otherwise the first len
        /// minus 1 characters are kept and trimmed. With len 29, a 28-character name is kept whole,
        /// and a 29- or 40-character name becomes its first 28 characters.
        /// </summary>
        private string SizeString(string pn, int len)
        {
            if (pn == null)
                return pn;
            if (pn.Length < len)
                return pn.Trim();
           return pn.Substring(0, len - 1).Trim();
        }

        /// <summary>
        /// Queries bills by the receiver's invoice number and returns false, setting resultString,
        /// when QuickBooks returns any match.
        /// </summary>
        private bool ValidateReceiverExists(PurchaseOrderReceiving receiver)
        {
            //first look up the invoice and make sure it doesn't already exist.
            requestMsgSet.ClearRequests();
            IBillQuery invoiceQueryRq = requestMsgSet.AppendBillQueryRq();
            // As with invoices, StartsWith means an existing bill whose reference begins with this
            // number counts as a duplicate.
            invoiceQueryRq.ORBillQuery.BillFilter.ORRefNumberFilter.RefNumberFilter.RefNumber.SetValue(receiver.InvoiceNumber.ToString());
            invoiceQueryRq.ORBillQuery.BillFilter.MaxReturned.SetValue(1);
            invoiceQueryRq.ORBillQuery.BillFilter.ORRefNumberFilter.RefNumberFilter.MatchCriterion.SetAsString("StartsWith");
            responseMsgSet = sessionManager.DoRequests(requestMsgSet);

            responseMsg = responseMsgSet.ResponseList.GetAt(0);
            IBillRetList pBillRetList = (IBillRetList)responseMsg.Detail;

            if (pBillRetList != null)
            {
                resultString = "Bill Payment Already Exists in Quickbooks, Remove Quickbooks Bill Payment Prior To Posting";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a session, adds one ledger account without checking for an existing one, and
        /// closes. AddGeneralLedgerAccount writes resultString only on failure, so on success the
        /// returned text is whatever the field already held.
        /// </summary>
        public string ExportGeneralLedgerAccounts(GeneralLedgerAccount gl)
        {
            try
            {
                createSession();
                AddGeneralLedgerAccount(gl);
                
            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// Opens a session, adds one shipping method, and closes. It returns resultString, which
        /// AddShipVia sets only on failure.
        /// </summary>
        public string ExportShipVia(ShipVia shipVia)
        {
            try
            {
                createSession();
                AddShipVia(shipVia);
                
            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// Opens a session, adds one sales tax item, and closes. It returns resultString, which
        /// AddTax sets only on failure.
        /// </summary>
        public string ExportTax(SalesTax tax)
        {
            try
            {
                createSession();
                AddTax(tax);

            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// Opens a session, checks the customer and adds it when no exact name match exists, then
        /// closes. An existing customer is left as it is.
        /// </summary>
        public string ExportCustomer(Party party, Address billToAddress, Address shipToAddress)
        {
            try
            {
                createSession();
                ValidateParty(party, billToAddress, shipToAddress, false);
            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// The supplier counterpart of ExportCustomer. Only the billing address is used, and the
        /// supplier's name is not checked for emptiness first.
        /// </summary>
        public string ExportSupplier(Party party, Address billToAddress, Address shipToAddress)
        {
            try
            {
                createSession();
                ValidateParty(party, billToAddress, shipToAddress, true);
            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// Opens a session, validates the receiver (creating missing terms, vendor, accounts and
        /// items), then sends one bill containing only the unposted lines. It returns a fixed
        /// success message, QuickBooks' status message, the validation error or an exception
        /// message, and closes the session on every path.
        /// </summary>
        public string ExportReceiver(PurchaseOrderReceiving receiver)
        {
            try
            {
                createSession();
                if (ValidatePurchaseOrderReceivingInformation(receiver))
                {
                    // Clears the last validation request so that reply index 0 answers the
                    // BillAdd.
                    requestMsgSet.ClearRequests();
                    IBillAdd invoiceAdd = requestMsgSet.AppendBillAddRq();
                    // The vendor is referenced by the supplier's name as stored, while
                    // ValidateParty looked it up and added it under the trimmed name.
                    invoiceAdd.VendorRef.FullName.SetValue(receiver.Supplier.Name);
                    string date = Convert.ToString(receiver.PostDate);
                    if (!date.Equals(""))
                    {
                        invoiceAdd.TxnDate.SetValue(Convert.ToDateTime(date));
                    }
                    string refNumber = Convert.ToString(receiver.InvoiceNumber);
                    if (!refNumber.Equals(""))
                    {
                        invoiceAdd.RefNumber.SetValue(refNumber);
                    }
                    // When a non-empty PO number exists, it replaces the reference number set just
                    // above, so the bill's reference becomes the PO number.
                    if (receiver.PurchaseOrderNumber != null)
                        if (!receiver.PurchaseOrderNumber.Equals(""))
                            invoiceAdd.RefNumber.SetValue(receiver.PurchaseOrderNumber.ToString());


                    invoiceAdd.TermsRef.FullName.SetValue(receiver.Term.Description);
                    invoiceAdd.DueDate.SetValue(Convert.ToDateTime(receiver.DueDate));

                    // Validation has already required the payables account, so on this path its
                    // description is the account the bill posts to.
                    string APAccount = "";
                    if (currentDivision != null && currentDivision.DivisionParameter != null && currentDivision.DivisionParameter.AccountsPayableAccount != null)
                        APAccount = currentDivision.DivisionParameter.AccountsPayableAccount.Description;
                    invoiceAdd.APAccountRef.FullName.SetValue(APAccount);


                    foreach (PurchaseOrderReceivingLine invLine in receiver.PurchaseOrderReceivingLineList)
                    {
                        // The same Posted-false filter used in validation decides which lines go
                        // onto the bill.
                        if (invLine.Posted.HasValue && !invLine.Posted.Value)
                        {
                            IItemLineAdd invoiceLineAdd = invoiceAdd.ORItemLineAddList.Append().ItemLineAdd;
                            invoiceLineAdd.ItemRef.FullName.SetValue(SizeString(invLine.PartNumber, 29));
                            if (invLine.Item != null)
                            {
                                invoiceLineAdd.Desc.SetValue(invLine.Item.Description);
                            }
                            else
                            {
                                invoiceLineAdd.Desc.SetValue("");
                            }
                            // For bills the unit price is sent as Cost. Quantity and rounded
                            // amount follow the invoice rules, so 10.125 is sent as 10.12.
                            invoiceLineAdd.Cost.SetValue(
                                Convert.ToDouble(invLine.Price));
                            invoiceLineAdd.Quantity.SetValue(Convert.ToDouble(invLine.Quantity));
                            invoiceLineAdd.Amount.SetValue(Math.Round(
                                Convert.ToDouble(invLine.ExtendedAmount), 2));
                            if (invLine.GeneralLedgerAccount != null && invLine.GeneralLedgerAccount.Description != null)
                            {
                                invoiceLineAdd.OverrideItemAccountRef.FullName.SetValue(
                                    invLine.GeneralLedgerAccount.Description);
                            }
                        }
                    }

                    responseMsgSet = sessionManager.DoRequests(requestMsgSet);
                    string rs = requestMsgSet.ToXMLString();
                    {
                        IResponse response = responseMsgSet.ResponseList.GetAt(0);
                        int statusCode = response.StatusCode;
                        // Success returns a fixed message instead of a summary of the reply.
                        if (statusCode == 0)
                        {
                            string generalMessage = "Following Receiver Has Been Exported";
                            resultString = generalMessage;
                        }
                        else
                        {
                            resultString = response.StatusMessage;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                resultString = "Unhandled Exception :  " + ex.Message.ToString();
            }
            CloseConnection();
            return resultString;
        }

        /// <summary>
        /// Reads all terms and returns an ImportTerm for each active standard term, carrying its
        /// name, due days, discount days and discount percent. Any exception clears the list, so
        /// the caller gets all active terms or none.
        /// </summary>
        public List<object> ImportTerms()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendTermsQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IORTermsRetList pORTermsRetList = (IORTermsRetList)response.Detail;
                if (pORTermsRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pORTermsRetList.Count - 1; i++)
                        {
                            IORTermsRet pORTermsRet = pORTermsRetList.GetAt(i);
                            if (pORTermsRet != null)
                            {
                                // Only standard terms are kept. Terms of any other shape leave
                                // StandardTermsRet null and are skipped.
                                if (pORTermsRet.StandardTermsRet != null)
                                {
                                    if (pORTermsRet.StandardTermsRet.IsActive.GetValue())
                                    {
                                        ImportTerm impTerm = new ImportTerm();
                                        impTerm.Description = pORTermsRet.StandardTermsRet.Name.GetValue();
                                        impTerm.DueDays = pORTermsRet.StandardTermsRet.StdDueDays.GetValue();
                                        impTerm.DiscountDays = pORTermsRet.StandardTermsRet.StdDiscountDays.GetValue();
                                        // The discount percent comes back as a double and is
                                        // converted to the decimal the import object stores.
                                        impTerm.DiscountPercentage = (decimal)pORTermsRet.StandardTermsRet.DiscountPct.GetValue();
                                        tempList.Add(impTerm);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        /// <summary>
        /// Reads all shipping methods and returns an ImportShipViaItem with the name of each active
        /// one. Any exception clears the list.
        /// </summary>
        public List<object> ImportShipVia()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendShipMethodQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IShipMethodRetList pShipMethodRetList = (IShipMethodRetList)response.Detail;
                if (pShipMethodRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pShipMethodRetList.Count - 1; i++)
                        {
                            IShipMethodRet pShipMethodRet = pShipMethodRetList.GetAt(i);
                            if (pShipMethodRet != null)
                            {
                                if (pShipMethodRet.Name != null)
                                {
                                    if (pShipMethodRet.IsActive.GetValue())
                                    {
                                        ImportShipViaItem importShipViaItem = new ImportShipViaItem();
                                        importShipViaItem.Description = pShipMethodRet.Name.GetValue();
                                        tempList.Add(importShipViaItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

                /// <summary>
                /// Reads all sales tax items and returns an ImportTaxCodeItem for each active one,
                /// with its rate as a decimal. Any exception clears the list.
                /// </summary>
                public List<object> ImportTaxes()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendItemSalesTaxQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IItemSalesTaxRetList pItemSalesTaxRetList = (IItemSalesTaxRetList)response.Detail;
                if (pItemSalesTaxRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pItemSalesTaxRetList.Count - 1; i++)
                        {
                            IItemSalesTaxRet pItemSalesTaxRet = pItemSalesTaxRetList.GetAt(i);
                            if (pItemSalesTaxRet != null)
                            {
                                if (pItemSalesTaxRet.Name != null)
                                {
                                    if (pItemSalesTaxRet.IsActive.GetValue())
                                    {
                                        ImportTaxCodeItem importTaxCodeItem = new ImportTaxCodeItem();
                                        importTaxCodeItem.Name = pItemSalesTaxRet.Name.GetValue();
                                        // The QuickBooks item name fills both fields, mirroring
                                        // AddTax, which writes TaxCodeReference into that name.
                                        importTaxCodeItem.TaxCodeReference = pItemSalesTaxRet.Name.GetValue();
                                        importTaxCodeItem.Rate = (decimal)pItemSalesTaxRet.TaxRate.GetValue();
                                        tempList.Add(importTaxCodeItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        /// <summary>
        /// Reads all accounts and returns an ImportAccountItem for each active account that has an
        /// account number, with its full name, numeric type code and type text. On an exception,
        /// the message and stack trace are logged and shown in a message box, and the list is
        /// cleared.
        /// </summary>
        public List<object> ImportGeneralLedger()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendAccountQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IAccountRetList pAccountRetList = (IAccountRetList)response.Detail;
                if (pAccountRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pAccountRetList.Count - 1; i++)
                        {
                            IAccountRet pAccountRet = pAccountRetList.GetAt(i);
                            if (pAccountRet != null)
                            {
                                // Accounts without an account number are skipped, whether active
                                // or not.
                                if (pAccountRet.AccountNumber != null)
                                {
                                    if (pAccountRet.IsActive.GetValue())
                                    {
                                        ImportAccountItem importAccountItem = new ImportAccountItem();
                                        importAccountItem.AccountNumber = pAccountRet.AccountNumber.GetValue();
                                        // The description is the account's FullName, which for
                                        // subaccounts includes the parent account names.
                                        importAccountItem.Description = pAccountRet.FullName.GetValue();
                                        ENAccountType accountType = pAccountRet.AccountType.GetValue();
                                        // The same QBFC type feeds both mappings, so a Cost Of
                                        // Goods Sold account gets code 12 and the text "Cost Of
                                        // Goods Sold".
                                        importAccountItem.AccountType = GetAccountType(accountType);
                                        importAccountItem.AccountTypeDescription = GetAccountTypeDescription(accountType);
                                        tempList.Add(importAccountItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // This is the only import that reports its failure to the user; the others clear
                // the list without any message.
                DebugWindow?.Logger(ex.Message.ToString() + "\nStack Trace: \n" + ex.StackTrace + "\n");
                MessageBox.Show(ex.Message.ToString() + "\nStack Trace: \n" + ex.StackTrace);
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        public List<object> ImportSalesOrders()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendSalesOrderQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                ISalesOrderRetList pSalesOrderRetList = (ISalesOrderRetList)response.Detail;
                if (pSalesOrderRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pSalesOrderRetList.Count - 1; i++)
                        {
                            ISalesOrderRet pSalesOrderRet = pSalesOrderRetList.GetAt(i);
                            if (pSalesOrderRet!= null)
                            {
                                if (pSalesOrderRet.RefNumber != null)
                                {
                                    bool isComplete = pSalesOrderRet.IsFullyInvoiced.GetValue();
                                    if (!isComplete)
                                        tempList.Add(pSalesOrderRet);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        /// <summary>
        /// Reads every item and returns an ImportItem for each active inventory, non-inventory or
        /// service item, with its name as the part number. Item kinds other than these three are
        /// skipped. Any exception clears the list.
        /// </summary>
        public List<object> ImportItems()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendItemQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IORItemRetList pORItemRetList = (IORItemRetList)response.Detail;
                if (pORItemRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pORItemRetList.Count - 1; i++)
                        {
                            IORItemRet pORItemRet = pORItemRetList.GetAt(i);
                            if (pORItemRet.ItemInventoryRet != null)
                            {
                                if (pORItemRet.ItemInventoryRet.IsActive.GetValue())
                                {
                                    IItemInventoryRet pItemInventoryRet = pORItemRet.ItemInventoryRet;
                                    ImportItem importItem = new ImportItem();
                                    importItem.PartNumber = pItemInventoryRet.Name.GetValue();
                                    // Inventory items take their description from SalesDesc.
                                    // Non-inventory and service items take it from the description
                                    // on their sales-or-purchase block, when that block is
                                    // present.
                                    if (pItemInventoryRet.SalesDesc != null)
                                    {
                                        importItem.Description = pItemInventoryRet.SalesDesc.GetValue();
                                    }
                                    tempList.Add(importItem);
                                }
                            }
                            else if (pORItemRet.ItemNonInventoryRet != null)
                            {
                                if (pORItemRet.ItemNonInventoryRet.IsActive.GetValue())
                                {
                                    IItemNonInventoryRet pItemInventoryRet = pORItemRet.ItemNonInventoryRet;
                                    ImportItem importItem = new ImportItem();
                                    importItem.PartNumber = pItemInventoryRet.Name.GetValue();
                                    if (pItemInventoryRet.ORSalesPurchase != null && pItemInventoryRet.ORSalesPurchase.SalesOrPurchase != null)
                                    {
                                        importItem.Description = pItemInventoryRet.ORSalesPurchase.SalesOrPurchase.Desc.GetValue();
                                    }
                                    tempList.Add(importItem);
                                }
                            }
                            else if (pORItemRet.ItemServiceRet != null)
                            {
                                if (pORItemRet.ItemServiceRet.IsActive.GetValue())
                                {
                                    IItemServiceRet pItemInventoryRet = pORItemRet.ItemServiceRet;
                                    ImportItem importItem = new ImportItem();
                                    importItem.PartNumber = pItemInventoryRet.Name.GetValue();
                                    if (pItemInventoryRet.ORSalesPurchase != null && pItemInventoryRet.ORSalesPurchase.SalesOrPurchase != null)
                                    {
                                        importItem.Description = pItemInventoryRet.ORSalesPurchase.SalesOrPurchase.Desc.GetValue();
                                    }
                                    tempList.Add(importItem);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        /// <summary>
        /// Reads all customers and returns an ImportPartyItem for each active customer that has a
        /// company name, marked as a customer of the current division. It copies phone, email, fax
        /// and both addresses when present. Any exception clears the list.
        /// </summary>
        public List<object> ImportCustomers()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendCustomerQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                ICustomerRetList pCustomerRetList = (ICustomerRetList)response.Detail;
                if (pCustomerRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pCustomerRetList.Count - 1; i++)
                        {
                            ICustomerRet pCustomerRet = pCustomerRetList.GetAt(i);
                            if (pCustomerRet != null)
                            {
                                // Customers without a company name are skipped, because the
                                // company name fills ShippingName.
                                if (pCustomerRet.CompanyName != null)
                                {
                                    if (pCustomerRet.IsActive.GetValue())
                                    {
                                        ImportPartyItem importParty = new ImportPartyItem();
                                        importParty.Name = pCustomerRet.Name.GetValue();
                                        if (pCustomerRet.Phone != null)
                                        {
                                            importParty.Phone = pCustomerRet.Phone.GetValue();
                                        }
                                        if (pCustomerRet.Email != null)
                                        {
                                            importParty.Email = pCustomerRet.Email.GetValue();
                                        }
                                        if (pCustomerRet.Fax != null)
                                        {
                                            importParty.Fax = pCustomerRet.Fax.GetValue();
                                        }
                                        importParty.IsCustomer = true;
                                        importParty.PDivision = currentDivision;
                                        importParty.ShippingName = pCustomerRet.CompanyName.GetValue();
                                        // Shipping fields come from the ship-to address and
                                        // billing fields from the bill-to address. Only values
                                        // QuickBooks returned are copied.
                                        if (pCustomerRet.ShipAddress != null)
                                        {
                                            if (pCustomerRet.ShipAddress.Addr1 != null)
                                            {
                                                importParty.ShippingAddress1 = pCustomerRet.ShipAddress.Addr1.GetValue();
                                            }
                                            if (pCustomerRet.ShipAddress.Addr2 != null)
                                            {
                                                importParty.ShippingAddress2 = pCustomerRet.ShipAddress.Addr2.GetValue();
                                            }
                                            if (pCustomerRet.ShipAddress.City != null)
                                            {
                                                importParty.ShippingCity = pCustomerRet.ShipAddress.City.GetValue();
                                            }
                                            if (pCustomerRet.ShipAddress.State != null)
                                            {
                                                importParty.ShippingState = pCustomerRet.ShipAddress.State.GetValue();
                                            }
                                            if (pCustomerRet.ShipAddress.PostalCode != null)
                                            {
                                                importParty.ShippingZipCode = pCustomerRet.ShipAddress.PostalCode.GetValue();
                                            }
                                        }
                                        if (pCustomerRet.BillAddress != null)
                                        {
                                            if (pCustomerRet.BillAddress.Addr1 != null)
                                            {
                                                importParty.BillingAddress1 = pCustomerRet.BillAddress.Addr1.GetValue();
                                            }
                                            if (pCustomerRet.BillAddress.Addr2 != null)
                                            {
                                                importParty.BillingAddress2 = pCustomerRet.BillAddress.Addr2.GetValue();
                                            }
                                            if (pCustomerRet.BillAddress.City != null)
                                            {
                                                importParty.BillingCity = pCustomerRet.BillAddress.City.GetValue();
                                            }
                                            if (pCustomerRet.BillAddress.State != null)
                                            {
                                                importParty.BillingState = pCustomerRet.BillAddress.State.GetValue();
                                            }
                                            if (pCustomerRet.BillAddress.PostalCode != null)
                                            {
                                                importParty.BillingZipCode = pCustomerRet.BillAddress.PostalCode.GetValue();
                                            }
                                        }
                                        tempList.Add(importParty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }

        /// <summary>
        /// Reads all vendors and returns an ImportPartyItem for each active vendor that has a
        /// company name, copying contact details and the vendor address. Any exception clears the
        /// list.
        /// </summary>
        public List<object> ImportSuppliers()
        {
            List<object> tempList = new List<object>();

            try
            {
                createSession();
                requestMsgSet.ClearRequests();
                requestMsgSet.AppendVendorQueryRq();
                responseMsgSet = sessionManager.DoRequests(requestMsgSet);

                IResponse response = responseMsgSet.ResponseList.GetAt(0);
                IVendorRetList pVendorRetList = (IVendorRetList)response.Detail;
                if (pVendorRetList != null)
                {
                    if (response.StatusCode == 0)
                    {
                        for (int i = 0; i <= pVendorRetList.Count - 1; i++)
                        {
                            IVendorRet pVendorRet = pVendorRetList.GetAt(i);
                            if (pVendorRet != null)
                            {
                                if (pVendorRet.CompanyName != null)
                                {
                                    if (pVendorRet.IsActive.GetValue())
                                    {
                                        ImportPartyItem importParty = new ImportPartyItem();
                                        importParty.Name = pVendorRet.Name.GetValue();
                                        if (pVendorRet.Phone != null)
                                        {
                                            importParty.Phone = pVendorRet.Phone.GetValue();
                                        }
                                        if (pVendorRet.Email != null)
                                        {
                                            importParty.Email = pVendorRet.Email.GetValue();
                                        }
                                        if (pVendorRet.Fax != null)
                                        {
                                            importParty.Fax = pVendorRet.Fax.GetValue();
                                        }
                                        importParty.IsCustomer = true;
                                        importParty.PDivision = currentDivision;
                                        importParty.ShippingName = pVendorRet.CompanyName.GetValue();
                                        // The vendor address fills the billing fields only, and no
                                        // shipping address is set.
                                        if (pVendorRet.VendorAddress != null)
                                        {
                                            if (pVendorRet.VendorAddress.Addr1 != null)
                                            {
                                                importParty.BillingAddress1 = pVendorRet.VendorAddress.Addr1.GetValue();
                                            }
                                            if (pVendorRet.VendorAddress.Addr2 != null)
                                            {
                                                importParty.BillingAddress2 = pVendorRet.VendorAddress.Addr2.GetValue();
                                            }
                                            if (pVendorRet.VendorAddress.City != null)
                                            {
                                                importParty.BillingCity = pVendorRet.VendorAddress.City.GetValue();
                                            }
                                            if (pVendorRet.VendorAddress.State != null)
                                            {
                                                importParty.BillingState = pVendorRet.VendorAddress.State.GetValue();
                                            }
                                            if (pVendorRet.VendorAddress.PostalCode != null)
                                            {
                                                importParty.BillingZipCode = pVendorRet.VendorAddress.PostalCode.GetValue();
                                            }
                                        }
                                        tempList.Add(importParty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                tempList.Clear();
            }
            CloseConnection();
            return tempList;
        }
    }
}
