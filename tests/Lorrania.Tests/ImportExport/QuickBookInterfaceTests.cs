/*
 * Checks how QuickBookInterface turns Lorrania records into qbXML requests and QuickBooks'
 * returned records into import rows. Each test builds the nested QuickBooks class, which installs
 * itself as the static QBSessionManager.Host, records every request in order and answers it with a
 * Reply the test chooses. Export tests assert on the order and content of the recorded requests
 * and on the returned message. Import tests feed hand-made return lists and check which entries
 * become import items. Because the host is static, the collection attribute keeps these tests from
 * running alongside QuickBooksCompanyTests, and Dispose clears the host after each test.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Interop.QBFC10;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.ImportExport.Interface;
using Xunit;

namespace Lorrania.Tests.ImportExport
{
    /// <summary>
    /// QuickBookInterface's mapping of Lorrania records to QuickBooks requests and of QuickBooks'
    /// records to import rows, through the QBFC stand-in with a QuickBooks of the tests as its host.
    /// </summary>
    [Collection("QuickBooks")]
    public class QuickBookInterfaceTests : IDisposable
    {
        /// <summary>
        /// xUnit calls this after every test, so no test inherits the host delegate of the one
        /// before.
        /// </summary>
        public void Dispose()
        {
            QBSessionManager.Host = null;
        }

        [Fact]
        public void ExportInvoiceCreatesWhatQuickBooksLacksThenSendsTheInvoice()
        {
            // Every query gets status 1 "No match", so the export treats each referenced record as
            // missing and adds it. The invoice add fails with status 3180 and its message, and
            // every other request succeeds with status 0.
            QuickBooks quickBooks = new QuickBooks(xml => xml.Contains("QueryRq") ? new Reply(1, null, "No match")
                : xml.Contains("<InvoiceAddRq>") ? new Reply(3180, null, "There was an error when saving an invoice.") : new Reply(0, null));
            Invoice invoice = new Invoice
            {
                InvoiceNumber = 1001,
                PostDate = new DateTime(2024, 3, 5),
                PaymentDueDate = new DateTime(2024, 4, 4),
                PurchaseOrderNumber = "PO-7",
                BillingAddress1 = "12 Mill Road",
                BillingAddressCity = "Dayton",
                Customer = new Party { Name = " Acme Tools " },
                BillingAddress = Address("Dayton"),
                ShippingAddress = Address("Xenia"),
                Term = new Term { Description = "Net 30", DueDays = 30 },
                InvoiceLineList = new ObservableCollection<InvoiceLine>
                {
                    new InvoiceLine
                    {
                        // This part number is 39 characters long, and the item name sent to
                        // QuickBooks is its first 28 characters.
                        PartNumber = "BRACKET-STEEL-ZINC-PLATED-4040-REV-C-XL",
                        Item = new Item { Description = "Bracket", ItemTypeFK = 3 },
                        GeneralLedgerAccount = new GeneralLedgerAccount { Description = "Sales", Code = "4000", AccountNumber = "4000", GeneralLedgerAccountTypeFK = 11 },
                        Price = 2.53125m,
                        Quantity = 4,
                        ExtendedAmount = 10.125m
                    }
                }
            };

            // Region 1 is passed, and the UK version header only shows up for region 2 in the
            // ship-via test below.
            string result = new QuickBookInterface(Division(1)).ExportInvoice(invoice);

            // When the final add fails, the export returns QuickBooks' status message instead of a
            // success text.
            Assert.Equal("There was an error when saving an invoice.", result);
            // Before the invoice is sent, each referenced record is first queried and then added
            // because of the "No match" reply. Items are looked up as non-inventory, inventory and
            // then service, and with ItemTypeFK 3 the bracket is added as a service item.
            Assert.Equal(new[] { "InvoiceQueryRq", "TermsQueryRq", "StandardTermsAddRq", "CustomerQueryRq", "CustomerAddRq",
                                 "AccountQueryRq", "AccountAddRq", "ItemNonInventoryQueryRq", "ItemInventoryQueryRq",
                                 "ItemServiceQueryRq", "ItemServiceAddRq", "InvoiceAddRq" },
                         quickBooks.Requests.Select(r => r.Name.LocalName));
            // The customer record is added with the name trimmed.
            Assert.Equal("Acme Tools", Value(quickBooks.Requests[4], "CustomerAdd", "Name"));
            // The customer's ship address comes from the invoice's ShippingAddress (Xenia), not
            // from its billing address (Dayton).
            Assert.Equal("Xenia", Value(quickBooks.Requests[4], "CustomerAdd", "ShipAddress", "City"));
            Assert.Equal("BRACKET-STEEL-ZINC-PLATED-40", Value(quickBooks.Requests[10], "ItemServiceAdd", "Name"));

            XElement invoiceAdd = quickBooks.Requests[11].Element("InvoiceAdd");
            // The invoice itself refers to the customer by the untrimmed name, spaces included.
            Assert.Equal(" Acme Tools ", Value(invoiceAdd, "CustomerRef", "FullName"));
            // Dates are sent in year-month-day form.
            Assert.Equal("2024-03-05", Value(invoiceAdd, "TxnDate"));
            Assert.Equal("1001", Value(invoiceAdd, "RefNumber"));
            // Addr1 comes from the invoice's own BillingAddress1, while State comes from the
            // BillingAddress object's state code.
            Assert.Equal("12 Mill Road", Value(invoiceAdd, "BillAddress", "Addr1"));
            Assert.Equal("OH", Value(invoiceAdd, "BillAddress", "State"));
            Assert.Equal("PO-7", Value(invoiceAdd, "PONumber"));
            Assert.Equal("Net 30", Value(invoiceAdd, "TermsRef", "FullName"));
            Assert.Equal("2024-04-04", Value(invoiceAdd, "DueDate"));
            XElement line = invoiceAdd.Element("InvoiceLineAdd");
            Assert.Equal("BRACKET-STEEL-ZINC-PLATED-40", Value(line, "ItemRef", "FullName"));
            Assert.Equal("Bracket", Value(line, "Desc"));
            Assert.Equal("4", Value(line, "Quantity"));
            Assert.Equal("2.53125", Value(line, "Rate"));
            // The rate keeps all its digits, while the amount is sent with two decimals, so
            // 2.53125 × 4 = 10.125 becomes "10.12".
            Assert.Equal("10.12", Value(line, "Amount"));
            Assert.Equal("Sales", Value(line, "OverrideItemAccountRef", "FullName"));
        }

        [Fact]
        public void ExportInvoiceRefusesAnInvoiceQuickBooksAlreadyHolds()
        {
            // Every request is answered with status 0 and an invoice list, so the very first query
            // finds the invoice.
            QuickBooks quickBooks = new QuickBooks(xml => new Reply(0, new InvoiceRets()));
            Invoice invoice = new Invoice { InvoiceNumber = 1001, Term = new Term { Description = "Net 30" } };

            string result = new QuickBookInterface(Division(1)).ExportInvoice(invoice);

            Assert.Equal("Invoice Exists in Quickbooks, Remove Quickbooks Invoice Prior To Posting", result);
            // Once the invoice is found nothing more is sent: no terms, customer or item requests
            // and no add.
            Assert.Equal("InvoiceQueryRq", quickBooks.Requests.Single().Name.LocalName);
        }

        [Fact]
        public void ExportReceiverBillsTheUnpostedLinesUnderThePurchaseOrderNumber()
        {
            QuickBooks quickBooks = new QuickBooks(xml => xml.Contains("QueryRq") ? new Reply(1, null, "No match") : new Reply(0, null));
            Division division = Division(1);
            // Without this account the export stops early, as
            // ExportReceiverNeedsTheDivisionsPayablesAccount shows.
            division.DivisionParameter.AccountsPayableAccount = new GeneralLedgerAccount { Description = "Accounts Payable", Code = "2000", AccountNumber = "2000", GeneralLedgerAccountTypeFK = 6 };
            Item item = new Item { Description = "Sheet", ItemTypeFK = 0 };
            // Only the unposted SHEET-12 line should be billed, while the posted SHEET-10 line is
            // skipped. With ItemTypeFK 0 the item is added as non-inventory.
            PurchaseOrderReceiving receiver = new PurchaseOrderReceiving
            {
                InvoiceNumber = "INV-9",
                PurchaseOrderNumber = 4711,
                PostDate = new DateTime(2024, 3, 5),
                DueDate = new DateTime(2024, 4, 4),
                Supplier = new Party { Name = "Steel Supply" },
                BillingAddress = Address("Akron"),
                Term = new Term { Description = "Net 30" },
                PurchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>
                {
                    new PurchaseOrderReceivingLine { PartNumber = "SHEET-10", Item = item, Posted = true, Price = 5, Quantity = 1, ExtendedAmount = 5 },
                    new PurchaseOrderReceivingLine { PartNumber = "SHEET-12", Item = item, Posted = false, Price = 7, Quantity = 3, ExtendedAmount = 21,
                                                     GeneralLedgerAccount = new GeneralLedgerAccount { Description = "Materials", Code = "5100", AccountNumber = "5100", GeneralLedgerAccountTypeFK = 12 } }
                }
            };

            string result = new QuickBookInterface(division).ExportReceiver(receiver);

            Assert.Equal("Following Receiver Has Been Exported", result);
            Assert.Contains(quickBooks.Requests, r => r.Name.LocalName == "VendorAddRq" && Value(r, "VendorAdd", "VendorAddress", "City") == "Akron");
            Assert.Contains(quickBooks.Requests, r => r.Name.LocalName == "ItemNonInventoryAddRq" && Value(r, "ItemNonInventoryAdd", "Name") == "SHEET-12");
            // BillAddRq is the last request, sent after the vendor, terms, account and item
            // requests.
            XElement billAdd = quickBooks.Requests.Last().Element("BillAdd");
            Assert.Equal("Steel Supply", Value(billAdd, "VendorRef", "FullName"));
            // The bill's reference is the purchase order number 4711, not the supplier's invoice
            // number INV-9.
            Assert.Equal("4711", Value(billAdd, "RefNumber"));
            Assert.Equal("Accounts Payable", Value(billAdd, "APAccountRef", "FullName"));
            // Single fails if the posted line had also been sent.
            XElement line = billAdd.Elements("ItemLineAdd").Single();
            Assert.Equal("SHEET-12", Value(line, "ItemRef", "FullName"));
            // Cost is the line price 7 and Amount is the extended amount 21 (7 × 3).
            Assert.Equal("7", Value(line, "Cost"));
            Assert.Equal("21", Value(line, "Amount"));
            Assert.Equal("Materials", Value(line, "OverrideItemAccountRef", "FullName"));
        }

        [Fact]
        public void ExportReceiverNeedsTheDivisionsPayablesAccount()
        {
            QuickBooks quickBooks = new QuickBooks(xml => xml.Contains("QueryRq") ? new Reply(1, null, "No match") : new Reply(0, null));
            PurchaseOrderReceiving receiver = new PurchaseOrderReceiving
            {
                InvoiceNumber = "INV-9",
                Supplier = new Party { Name = "Steel Supply" },
                BillingAddress = Address("Akron"),
                Term = new Term { Description = "Net 30" },
                PurchaseOrderReceivingLineList = new ObservableCollection<PurchaseOrderReceivingLine>()
            };

            // This division has no AccountsPayableAccount set.
            string result = new QuickBookInterface(Division(1)).ExportReceiver(receiver);

            Assert.Equal("Error : AP General Ledger Account Invalid", result);
            // The check fails before any bill is sent, although other requests may have gone out
            // already.
            Assert.DoesNotContain(quickBooks.Requests, r => r.Name.LocalName == "BillAddRq");
        }

        [Fact]
        public void ExportShipViaNamesTheShipMethodAfterTheDescriptionForTheDivisionsRegion()
        {
            QuickBooks quickBooks = new QuickBooks(xml => new Reply(0, null));

            // Region 2 picks the UK qbXML version and shortens the ship method name: the
            // 21-character description is sent as its first 14 characters.
            string result = new QuickBookInterface(Division(2)).ExportShipVia(new ShipVia { Description = "Overnight Express Air" });

            // An empty string is the success result for this export.
            Assert.Equal("", result);
            Assert.Equal("Overnight Expr", Value(quickBooks.Requests.Single(), "ShipMethodAdd", "Name"));
            Assert.Contains("<?qbxml version=\"UK8.0\"?>", quickBooks.Documents.Single());
        }

        [Fact]
        public void ExportGeneralLedgerAccountsSendsTheAccountTypeOfTheTypeCode()
        {
            QuickBooks quickBooks = new QuickBooks(xml => new Reply(0, null));
            QuickBookInterface quickBookInterface = new QuickBookInterface(Division(1));

            quickBookInterface.ExportGeneralLedgerAccounts(new GeneralLedgerAccount { Description = "Cost of Sales", Code = "5000", AccountNumber = "5000", GeneralLedgerAccountTypeFK = 12 });
            // This account has no GeneralLedgerAccountTypeFK, so it has no account type to send.
            string missingType = quickBookInterface.ExportGeneralLedgerAccounts(new GeneralLedgerAccount { Description = "Misc", Code = "9000", AccountNumber = "9000" });

            // Single shows that only the first account produced a request and the typeless one
            // sent nothing.
            XElement accountAdd = quickBooks.Requests.Single().Element("AccountAdd");
            Assert.Equal("Cost of Sales", Value(accountAdd, "Name"));
            Assert.Equal("5000", Value(accountAdd, "AccountNumber"));
            // Type code 12 maps to the QuickBooks cost-of-goods-sold account type.
            Assert.Equal("atCostOfGoodsSold", Value(accountAdd, "AccountType"));
            Assert.Equal("Error : General Ledger Account Required.", missingType);
        }

        [Fact]
        public void ExportTaxNamesTheTaxItemAfterItsCodeAndCutsTheDescription()
        {
            QuickBooks quickBooks = new QuickBooks(xml => new Reply(0, null));

            // The tax item's name is the TaxCodeReference, and its 35-character Name is cut to the
            // first 29 characters for the description.
            new QuickBookInterface(Division(1)).ExportTax(new SalesTax { TaxCodeReference = "OH-MONT", Name = "Ohio and Montgomery County sales tax", Rate = 7.5m });

            XElement taxAdd = quickBooks.Requests.Single().Element("ItemSalesTaxAdd");
            Assert.Equal("OH-MONT", Value(taxAdd, "Name"));
            Assert.Equal("Ohio and Montgomery County sa", Value(taxAdd, "ItemDesc"));
            Assert.Equal("7.5", Value(taxAdd, "TaxRate"));
        }

        [Fact]
        public void ExportCustomerAddsNoCustomerQuickBooksAlreadyHolds()
        {
            // Every query returns a list holding one customer, so the customer counts as already
            // present.
            QuickBooks quickBooks = new QuickBooks(xml => new Reply(0, new CustomerRets { new CustomerRet() }));

            new QuickBookInterface(Division(1)).ExportCustomer(new Party { Name = "Acme Tools" }, Address("Dayton"), Address("Xenia"));

            // Only the name-filtered query is sent; no CustomerAddRq follows.
            XElement query = quickBooks.Requests.Single();
            Assert.Equal("Acme Tools", Value(query, "CustomerListFilter", "NameRangeFilter", "FromName"));
        }

        [Fact]
        public void WithoutQuickBooksExportsReportItAndImportsAreEmpty()
        {
            // Throwing a COMException from the host stands in for a QuickBooks that cannot be
            // reached.
            QBSessionManager.Host = request => { throw new System.Runtime.InteropServices.COMException("Could not start QuickBooks."); };
            QuickBookInterface quickBookInterface = new QuickBookInterface(Division(1));

            // The export catches the exception and returns its message after a fixed prefix, with
            // two spaces between the colon and the message.
            Assert.Equal("Unhandled Exception :  Could not start QuickBooks.", quickBookInterface.ExportShipVia(new ShipVia { Description = "UPS" }));
            // The import returns an empty list on the same failure instead of throwing.
            Assert.Empty(quickBookInterface.ImportShipVia());
        }

        [Fact]
        public void ImportTermsTakesTheActiveStandardTerms()
        {
            // Of these three entries only the first is imported: the second is inactive and the
            // third carries no standard terms at all.
            new QuickBooks(xml => new Reply(0, new TermsRets
            {
                new TermsRet { StandardTermsRet = new StandardTermsRet { Name = V("2% 10 Net 30"), IsActive = V(true), StdDueDays = V(30), StdDiscountDays = V(10), DiscountPct = V(2.0) } },
                new TermsRet { StandardTermsRet = new StandardTermsRet { Name = V("Net 60"), IsActive = V(false), StdDueDays = V(60), StdDiscountDays = V(0), DiscountPct = V(0.0) } },
                new TermsRet()
            }));

            ImportTerm term = (ImportTerm)new QuickBookInterface(Division(1)).ImportTerms().Single();

            Assert.Equal("2% 10 Net 30", term.Description);
            Assert.Equal(30, term.DueDays);
            Assert.Equal(10, term.DiscountDays);
            // The double DiscountPct 2.0 comes out as the decimal 2.
            Assert.Equal(2m, term.DiscountPercentage);
        }

        [Fact]
        public void ImportShipViaTakesTheActiveShipMethods()
        {
            // The inactive method and the active one with no Name are both skipped.
            new QuickBooks(xml => new Reply(0, new ShipMethodRets
            {
                new ShipMethodRet { Name = V("UPS Ground"), IsActive = V(true) },
                new ShipMethodRet { Name = V("Pony Express"), IsActive = V(false) },
                new ShipMethodRet { IsActive = V(true) }
            }));

            ImportShipViaItem shipVia = (ImportShipViaItem)new QuickBookInterface(Division(1)).ImportShipVia().Single();

            Assert.Equal("UPS Ground", shipVia.Description);
        }

        [Fact]
        public void ImportTaxesTakesTheTaxItemNameAsNameAndCode()
        {
            // Only the active tax item is imported, and the double rate 7.25 becomes a decimal.
            new QuickBooks(xml => new Reply(0, new SalesTaxRets
            {
                new SalesTaxRet { Name = V("OH-MONT"), IsActive = V(true), TaxRate = V(7.25) },
                new SalesTaxRet { Name = V("OH-OLD"), IsActive = V(false), TaxRate = V(6.0) }
            }));

            ImportTaxCodeItem tax = (ImportTaxCodeItem)new QuickBookInterface(Division(1)).ImportTaxes().Single();

            Assert.Equal("OH-MONT", tax.Name);
            Assert.Equal("OH-MONT", tax.TaxCodeReference);
            Assert.Equal(7.25m, tax.Rate);
        }

        [Fact]
        public void ImportCustomersTakesActiveCustomersWithACompanyName()
        {
            Division division = Division(1);
            // The active customer with a company name is the only one taken. Walk-in has no
            // CompanyName and Gone is inactive.
            new QuickBooks(xml => new Reply(0, new CustomerRets
            {
                new CustomerRet
                {
                    Name = V("Acme"), CompanyName = V("Acme Tools Inc."), IsActive = V(true), Phone = V("555-0100"),
                    ShipAddress = QBAddress("9 Dock Street", "Xenia", "45385"), BillAddress = QBAddress("12 Mill Road", "Dayton", "45402")
                },
                new CustomerRet { Name = V("Walk-in"), IsActive = V(true) },
                new CustomerRet { Name = V("Gone"), CompanyName = V("Gone Ltd."), IsActive = V(false) }
            }));

            ImportPartyItem party = (ImportPartyItem)new QuickBookInterface(division).ImportCustomers().Single();

            Assert.Equal("Acme", party.Name);
            // ShippingName is taken from the company name, while Name keeps the QuickBooks name.
            Assert.Equal("Acme Tools Inc.", party.ShippingName);
            Assert.Equal("555-0100", party.Phone);
            // The fake customer never sets Email, so the imported party has none.
            Assert.Null(party.Email);
            Assert.True(party.IsCustomer);
            // The party keeps a reference to the very division the interface was built with.
            Assert.Same(division, party.PDivision);
            Assert.Equal("9 Dock Street", party.ShippingAddress1);
            Assert.Equal("45385", party.ShippingZipCode);
            Assert.Equal("Dayton", party.BillingCity);
            Assert.Equal("OH", party.BillingState);
        }

        [Fact]
        public void ImportSuppliersTakesTheVendorAddressAsBillingAddress()
        {
            // A vendor has a single address, which becomes the billing address and leaves the
            // shipping fields unset.
            new QuickBooks(xml => new Reply(0, new VendorRets
            {
                new VendorRet { Name = V("Steel"), CompanyName = V("Steel Supply Co."), IsActive = V(true), VendorAddress = QBAddress("1 Foundry Lane", "Akron", "44301") }
            }));

            ImportPartyItem party = (ImportPartyItem)new QuickBookInterface(Division(1)).ImportSuppliers().Single();

            Assert.Equal("Steel", party.Name);
            Assert.Equal("Steel Supply Co.", party.ShippingName);
            Assert.Equal("1 Foundry Lane", party.BillingAddress1);
            Assert.Equal("44301", party.BillingZipCode);
            Assert.Null(party.ShippingAddress1);
        }

        [Fact]
        public void ImportItemsTakesActiveInventoryNonInventoryAndServiceItems()
        {
            // A non-inventory item's description is read from its sales-or-purchase block, while
            // an inventory item's comes from SalesDesc.
            ORSalesPurchase bolts = new ORSalesPurchase();
            bolts.SalesOrPurchase.Desc.SetValue("Hex bolts");
            new QuickBooks(xml => new Reply(0, new ItemRets
            {
                new ItemRet { ItemInventoryRet = new InventoryItemRet { Name = V("SHEET-12"), IsActive = V(true), SalesDesc = V("Sheet 12 ga") } },
                new ItemRet { ItemNonInventoryRet = new NonInventoryItemRet { Name = V("BOLT-M8"), IsActive = V(true), ORSalesPurchase = bolts } },
                new ItemRet { ItemServiceRet = new ServiceItemRet { Name = V("LASER"), IsActive = V(false) } },
                new ItemRet()
            }));

            // The active inventory and non-inventory items come out in the order they were
            // returned. The inactive service item and the empty ItemRet are dropped.
            List<ImportItem> items = new QuickBookInterface(Division(1)).ImportItems().Cast<ImportItem>().ToList();

            Assert.Equal(new[] { "SHEET-12", "BOLT-M8" }, items.Select(i => i.PartNumber));
            Assert.Equal(new[] { "Sheet 12 ga", "Hex bolts" }, items.Select(i => i.Description));
        }

        [Fact]
        public void ImportSalesOrdersTakesTheOrdersNotFullyInvoiced()
        {
            SalesOrderRet open = new SalesOrderRet { RefNumber = V("SO-1"), IsFullyInvoiced = V(false) };
            new QuickBooks(xml => new Reply(0, new SalesOrderRets
            {
                open,
                new SalesOrderRet { RefNumber = V("SO-2"), IsFullyInvoiced = V(true) }
            }));

            // The open order comes back as the same return object, not as a converted import row,
            // and the fully invoiced SO-2 is left out.
            Assert.Same(open, new QuickBookInterface(Division(1)).ImportSalesOrders().Single());
        }

        /// <summary>
        /// The helper sets only the QuickBooks region on the division; every other field keeps its
        /// default.
        /// </summary>
        private static Division Division(int quickBookRegion)
        {
            return new Division { DivisionParameter = new DivisionParameter { QuickBookRegion = quickBookRegion } };
        }

        private static Address Address(string city)
        {
            // The state code OH given here is what the requests' State elements carry.
            return new Address { Address1 = "1 Main Street", City = city, State = new State { Code = "OH" }, Country = new Country { Code = "US" } };
        }

        private static QBAddress QBAddress(string addr1, string city, string postalCode)
        {
            QBAddress address = new QBAddress();
            address.Addr1.SetValue(addr1);
            address.City.SetValue(city);
            address.State.SetValue("OH");
            address.PostalCode.SetValue(postalCode);
            return address;
        }

        /// <summary>
        /// Wraps a plain value in the QBFC value holder that the fake return records expose.
        /// </summary>
        private static QBValue<T> V<T>(T value)
        {
            QBValue<T> qbValue = new QBValue<T>();
            qbValue.SetValue(value);
            return qbValue;
        }

        /// <summary>
        /// Each name is searched among all descendants, not just the children, and the first match
        /// is taken. A missing name makes First throw, which fails the test.
        /// </summary>
        private static string Value(XElement element, params string[] path)
        {
            foreach (string name in path)
                element = element.Descendants(name).First();
            return element.Value;
        }

        /// <summary>
        /// QuickBooks for a test: answers the version query that opens each session, and each other
        /// request set with the reply the test gives for its qbXML; keeps the requests in order.
        /// </summary>
        private class QuickBooks
        {
            public readonly List<string> Documents = new List<string>();
            public readonly List<XElement> Requests = new List<XElement>();

            public QuickBooks(Func<string, Reply> answer)
            {
                // Building an instance replaces whatever host was installed before, so the most
                // recently built QuickBooks receives every session.
                QBSessionManager.Host = request =>
                {
                    string document = request.ToXMLString();
                    // The version query that opens each session is answered here and not recorded,
                    // so Requests and Documents hold only the test's own requests.
                    if (document.Contains("<HostQueryRq"))
                        return new Reply(0, new HostRet());
                    Documents.Add(document);
                    // Single expects exactly one request per message set and throws if a set holds
                    // more.
                    Requests.Add(XDocument.Parse(document).Root.Element("QBXMLMsgsRq").Elements().Single());
                    return answer(document);
                };
            }
        }

        /// <summary>
        /// A single object serves as the message set, its response list and the one response. GetAt
        /// ignores the index, so every reply looks like exactly one response.
        /// </summary>
        private class Reply : IMsgSetResponse, IResponseList, IResponse
        {
            public Reply(int statusCode, object detail, string statusMessage = "Status OK")
            {
                StatusCode = statusCode;
                Detail = detail;
                StatusMessage = statusMessage;
            }

            public IResponseList ResponseList { get { return this; } }
            public MsgSetResponseAttributes Attributes { get { return new MsgSetResponseAttributes(); } }
            public IResponse GetAt(int index) { return this; }
            public int StatusCode { get; private set; }
            public string StatusMessage { get; private set; }
            /// <summary>
            /// Severity follows the status code: 0 gives "Info" and any other code gives "Error".
            /// </summary>
            public string StatusSeverity { get { return StatusCode == 0 ? "Info" : "Error"; } }
            public object Detail { get; private set; }
        }

        /// <summary>
        /// The fake reports a list of two supported qbXML versions for the session's version query.
        /// </summary>
        private class HostRet : IHostRet, IBSTRList
        {
            public IBSTRList SupportedQBXMLVersionList { get { return this; } }
            public int Count { get { return 2; } }
            public string GetAt(int index) { return index == 0 ? "2.0" : "13.0"; }
        }

        /// <summary>
        /// This list has no members of its own. It is used as the invoice query's detail so that
        /// the invoice counts as found.
        /// </summary>
        private class InvoiceRets : IInvoiceRetList { }

        private class CustomerRet : ICustomerRet
        {
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public QBValue<string> CompanyName { get; set; }
            public QBAddress BillAddress { get; set; }
            public QBAddress ShipAddress { get; set; }
            public QBValue<string> Phone { get; set; }
            public QBValue<string> Fax { get; set; }
            public QBValue<string> Email { get; set; }
        }

        /// <summary>
        /// The list classes expose List's indexer through GetAt, and return entries in the order
        /// the test wrote them.
        /// </summary>
        private class CustomerRets : List<ICustomerRet>, ICustomerRetList { public ICustomerRet GetAt(int index) { return this[index]; } }

        private class VendorRet : IVendorRet
        {
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public QBValue<string> CompanyName { get; set; }
            public QBAddress VendorAddress { get; set; }
            public QBValue<string> Phone { get; set; }
            public QBValue<string> Fax { get; set; }
            public QBValue<string> Email { get; set; }
        }

        private class VendorRets : List<IVendorRet>, IVendorRetList { public IVendorRet GetAt(int index) { return this[index]; } }

        private class StandardTermsRet : IStandardTermsRet
        {
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public QBValue<int> StdDueDays { get; set; }
            public QBValue<int> StdDiscountDays { get; set; }
            public QBValue<double> DiscountPct { get; set; }
        }

        /// <summary>
        /// StandardTermsRet stays null unless it is set, as in the third entry of
        /// ImportTermsTakesTheActiveStandardTerms.
        /// </summary>
        private class TermsRet : IORTermsRet { public IStandardTermsRet StandardTermsRet { get; set; } }

        private class TermsRets : List<IORTermsRet>, IORTermsRetList { public IORTermsRet GetAt(int index) { return this[index]; } }

        private class ShipMethodRet : IShipMethodRet
        {
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
        }

        private class ShipMethodRets : List<IShipMethodRet>, IShipMethodRetList { public IShipMethodRet GetAt(int index) { return this[index]; } }

        private class SalesTaxRet : IItemSalesTaxRet
        {
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public QBValue<double> TaxRate { get; set; }
        }

        private class SalesTaxRets : List<IItemSalesTaxRet>, IItemSalesTaxRetList { public IItemSalesTaxRet GetAt(int index) { return this[index]; } }

        private class InventoryItemRet : IItemInventoryRet
        {
            public QBValue<string> ListID { get; set; }
            public QBValue<string> EditSequence { get; set; }
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public QBValue<string> SalesDesc { get; set; }
            public QBRef IncomeAccountRef { get; set; }
        }

        private class NonInventoryItemRet : IItemNonInventoryRet
        {
            public QBValue<string> ListID { get; set; }
            public QBValue<string> EditSequence { get; set; }
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public ORSalesPurchase ORSalesPurchase { get; set; }
        }

        private class ServiceItemRet : IItemServiceRet
        {
            public QBValue<string> ListID { get; set; }
            public QBValue<string> EditSequence { get; set; }
            public QBValue<string> Name { get; set; }
            public QBValue<bool> IsActive { get; set; }
            public ORSalesPurchase ORSalesPurchase { get; set; }
        }

        /// <summary>
        /// Each item fills at most one of the three kinds in these tests, and the empty ItemRet
        /// fills none.
        /// </summary>
        private class ItemRet : IORItemRet
        {
            public IItemInventoryRet ItemInventoryRet { get; set; }
            public IItemNonInventoryRet ItemNonInventoryRet { get; set; }
            public IItemServiceRet ItemServiceRet { get; set; }
        }

        private class ItemRets : List<IORItemRet>, IORItemRetList { public IORItemRet GetAt(int index) { return this[index]; } }

        private class SalesOrderRet : ISalesOrderRet
        {
            public QBValue<string> RefNumber { get; set; }
            public QBValue<bool> IsFullyInvoiced { get; set; }
        }

        private class SalesOrderRets : List<ISalesOrderRet>, ISalesOrderRetList { public ISalesOrderRet GetAt(int index) { return this[index]; } }
    }
}
