/*
 * Builds invoices and invoice lines from customers, divisions, items and sales orders, fills their
 * address, tax, term and salesperson fields, and saves them. Each step asks the ManagerFactory
 * singleton for a service manager and reads lookup lists such as statuses, terms and kit types
 * from CachedData. CreateInvoice creates a new invoice and hands it to CopyFromCustomer, which
 * pairs each GetDefault lookup with a matching CopyFrom call. A null source usually clears the
 * target fields instead of throwing. The save methods wrap a single manager Save call in a
 * LorraniaTransaction.
 */
using System;
using System.Linq;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// The Invoice Parameter Class.
    /// </summary>
    public class InvoiceParameter
    {
        #region Fields (2)

        /// <summary>
        /// Instance state reached only through the Invoice and User properties; none of the static
        /// methods in this class read or write it.
        /// </summary>
        private Lorrania.BusinessObjects.Invoice _invoice;
        private Lorrania.BusinessObjects.User _user;

        #endregion Fields

        #region Properties (2)

        /// <summary>
        /// Gets or sets the Invoice.
        /// </summary>
        /// <value>The Invoice.</value>
        public Lorrania.BusinessObjects.Invoice Invoice
        {
            get { return _invoice; }
            set { _invoice = value; }
        }

        /// <summary>
        /// Gets or sets the User.
        /// </summary>
        /// <value>The User.</value>
        public Lorrania.BusinessObjects.User User
        {
            get { return _user; }
            set { _user = value; }
        }

        #endregion Properties

        #region Methods (14)

        #region Public Methods (14)

        /// <summary>
        /// Creates the invoice.
        /// </summary>
        /// <param name="customer">The Customer.</param>
        /// <param name="division">The Division.</param>
        /// <returns>The Invoice.</returns>
        public static Lorrania.BusinessObjects.Invoice CreateInvoice(Lorrania.BusinessObjects.Party customer, Lorrania.BusinessObjects.Division division)
        {
            // The status manager is only tested for null and never called. When the factory has no
            // such manager, the method returns null before any invoice object exists.
            Lorrania.Services.Invoices.Service.IInvoiceStatusManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Invoices.Service.IInvoiceStatusManager>();
            if (manager == null)
            {
                return null;
            }

            Lorrania.BusinessObjects.Invoice invoice = new Lorrania.BusinessObjects.Invoice();
            // Sets the customer, currency, addresses, buyer, ship-via and term first, so the steps
            // below can overwrite some of them.
            CopyFromCustomer(invoice, customer, division);

            // Both dates start at today's date, without a time part, so a freshly created invoice
            // ships on the day it is created.
            invoice.CreateDate = DateTime.Today;
            invoice.ShipDate = DateTime.Today;

            // Takes the first cached status whose code is "002". If no entry matches,
            // FirstOrDefault leaves InvoiceStatus null and no error is raised.
            invoice.InvoiceStatus = Lorrania.Services.Cache.CachedData.InvoiceStatusList.Where(invoiceStatus1 => invoiceStatus1.Code == "002").FirstOrDefault();

            // Division is assigned again here even though CopyFromCustomer only used it to pick
            // the buyer.
            invoice.Division = division;

            // Both date calculations run after CopyFromCustomer has set Term and after CreateDate
            // and Division are set, so any of those values they read are already in place.
            invoice.CalculatePaymentDueDate();

            invoice.CalculateDiscountDate();

            // The division's currency wins over the customer's currency copied earlier. For
            // example, customer "USD" with division parameter "CAD" ends as "CAD". If the
            // division, its parameter or its currency code is null, the customer's value stays.
            if (division != null && division.DivisionParameter != null && division.DivisionParameter.CurrencyCode != null)
            {
                invoice.CurrencyCode = division.DivisionParameter.CurrencyCode;
            }

            return invoice;
        }

        /// <summary>
        /// Copies from Customer.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <param name="customer">The Customer</param>
        /// <param name="division">The Division.</param>
        public static void CopyFromCustomer(Lorrania.BusinessObjects.Invoice invoice, Lorrania.BusinessObjects.Party customer, Lorrania.BusinessObjects.Division division)
        {
            // A null invoice makes the whole method a no-op; nothing is thrown.
            if (invoice != null)
            {
                invoice.Customer = customer;

                // With a customer, each part is looked up once and then copied. Without one, the
                // else branch runs the same copy calls with nulls, which clears the flattened
                // address fields instead of leaving stale values.
                if (customer != null)
                {
                    invoice.CurrencyCode = customer.CurrencyCode;

                    // The Address object and its flattened name, street, city and zip fields are
                    // set together so they describe the same record; a null lookup result clears
                    // both.
                    Lorrania.BusinessObjects.Address billingAddress = GetDefaultBillingAddress(customer);
                    invoice.BillingAddress = billingAddress;
                    CopyFromBillingAddress(invoice, billingAddress);

                    Lorrania.BusinessObjects.Address shippingAddress = GetDefaultShippingAddress(customer);
                    invoice.ShippingAddress = shippingAddress;
                    CopyFromShippingAddress(invoice, shippingAddress);

                    // Yields null when division is null, even if the customer has a default buyer.
                    Lorrania.BusinessObjects.Party buyer = GetDefaultBuyer(customer, division);
                    CopyFromBuyer(invoice, buyer);

                    invoice.ShipVia = customer.ShipVia;

                    // When the customer has no term key, the invoice keeps whatever Term it
                    // already had. Only the null-customer branch clears Term.
                    if (customer.TermFK.HasValue)
                    {
                        // Compares the nullable key with the term Id using lifted equality. A key
                        // with no matching cached term sets Term to null.
                        invoice.Term = Lorrania.Services.Cache.CachedData.TermList.Where(t => t.Id == customer.TermFK).FirstOrDefault();
                    }
                }
                else
                {
                    // Mirrors the customer branch with null inputs, so every field that branch
                    // sets is reset to null here.
                    invoice.CurrencyCode = null;

                    Lorrania.BusinessObjects.Address billingAddress = null;
                    invoice.BillingAddress = billingAddress;
                    CopyFromBillingAddress(invoice, billingAddress);

                    Lorrania.BusinessObjects.Address shippingAddress = null;
                    invoice.ShippingAddress = shippingAddress;
                    CopyFromShippingAddress(invoice, shippingAddress);

                    Lorrania.BusinessObjects.Party buyer = null;
                    CopyFromBuyer(invoice, buyer);

                    invoice.ShipVia = null;

                    invoice.Term = null;
                }
            }
        }

        /// <summary>
        /// Gets the Default BillingAddress.
        /// </summary>
        /// <param name="customer">The Customer.</param>
        /// <returns>The Address.</returns>
        public static Lorrania.BusinessObjects.Address GetDefaultBillingAddress(Lorrania.BusinessObjects.Party customer)
        {
            Lorrania.BusinessObjects.Address address = null;

            // Returns null when the customer is null or the address manager is unavailable.
            // Otherwise it returns the manager's first billing address for the customer's party
            // Id, which may itself be null.
            if (customer != null)
            {
                Lorrania.Services.Maintenance.Service.IAddressManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IAddressManager>();
                if (manager != null)
                {
                    address = manager.FindFirstBillingAddressByPartyId(customer.Id);
                }
            }

            return address;
        }

        /// <summary>
        /// Copies from the BillingAddress.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <param name="address">The Address.</param>
        public static void CopyFromBillingAddress(Lorrania.BusinessObjects.Invoice invoice, Lorrania.BusinessObjects.Address address)
        {
            if (invoice != null)
            {
                // All six flattened billing fields are set from one address, or all six are
                // nulled, so they never mix two addresses.
                if (address != null)
                {
                    invoice.BillingAddressName = address.Name;
                    invoice.BillingAddress1 = address.Address1;
                    invoice.BillingAddress2 = address.Address2;
                    invoice.BillingAddressAlt = address.AddressAlt;
                    invoice.BillingAddressCity = address.City;
                    invoice.BillingAddressZipCode = address.ZipCode;
                }
                else
                {
                    // Clearing these lets CopyFromCustomer drop an earlier customer's billing data
                    // when the customer is removed.
                    invoice.BillingAddressName = null;
                    invoice.BillingAddress1 = null;
                    invoice.BillingAddress2 = null;
                    invoice.BillingAddressAlt = null;
                    invoice.BillingAddressCity = null;
                    invoice.BillingAddressZipCode = null;
                }
            }
        }

        /// <summary>
        /// Gets the Default ShippingAddress.
        /// </summary>
        /// <param name="customer">The Customer.</param>
        /// <returns>The Address.</returns>
        public static Lorrania.BusinessObjects.Address GetDefaultShippingAddress(Lorrania.BusinessObjects.Party customer)
        {
            Lorrania.BusinessObjects.Address address = null;

            // Same guard pattern as the billing lookup, but it asks the manager for the first
            // shipping address instead.
            if (customer != null)
            {
                Lorrania.Services.Maintenance.Service.IAddressManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IAddressManager>();
                if (manager != null)
                {
                    address = manager.FindFirstShippingAddressByPartyId(customer.Id);
                }
            }

            return address;
        }

        /// <summary>
        /// Copies from the ShippingAddress.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <param name="address">The Address.</param>
        public static void CopyFromShippingAddress(Lorrania.BusinessObjects.Invoice invoice, Lorrania.BusinessObjects.Address address)
        {
            if (invoice != null)
            {
                // Only the six flattened shipping fields are written here; the caller sets the
                // invoice's ShippingAddress reference separately.
                if (address != null)
                {
                    invoice.ShippingAddressName = address.Name;
                    invoice.ShippingAddress1 = address.Address1;
                    invoice.ShippingAddress2 = address.Address2;
                    invoice.ShippingAddressAlt = address.AddressAlt;
                    invoice.ShippingAddressCity = address.City;
                    invoice.ShippingAddressZipCode = address.ZipCode;
                }
                else
                {
                    invoice.ShippingAddressName = null;
                    invoice.ShippingAddress1 = null;
                    invoice.ShippingAddress2 = null;
                    invoice.ShippingAddressAlt = null;
                    invoice.ShippingAddressCity = null;
                    invoice.ShippingAddressZipCode = null;
                }
            }
        }

        /// <summary>
        /// Gets the Default Buyer.
        /// </summary>
        /// <param name="customer">The Customer.</param>
        /// <param name="division">The Division.</param>
        /// <returns>The Buyer.</returns>
        public static Lorrania.BusinessObjects.Party GetDefaultBuyer(Lorrania.BusinessObjects.Party customer, Lorrania.BusinessObjects.Division division)
        {
            Lorrania.BusinessObjects.Party buyer = null;

            // Both customer and division must be non-null, although only the customer's Id is
            // passed to FindDefaultBuyerByPartyId. A missing party manager also yields null.
            if (customer != null && division != null)
            {
                Lorrania.Services.Maintenance.Service.IPartyManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IPartyManager>();
                if (manager != null)
                {
                    buyer = manager.FindDefaultBuyerByPartyId(customer.Id);
                }
            }

            return buyer;
        }

        /// <summary>
        /// Copies from the Buyer.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <param name="buyer">The Buyer.</param>
        public static void CopyFromBuyer(Lorrania.BusinessObjects.Invoice invoice, Lorrania.BusinessObjects.Party buyer)
        {
            if (invoice != null)
            {
                // A null buyer is assigned as-is, which clears any buyer already on the invoice.
                invoice.Buyer = buyer;
            }
        }

        /// <summary>
        /// Copies from the SalesOrder.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <param name="salesOrder">The SalesOrder.</param>
        public static void CopyFromSalesOrder(Lorrania.BusinessObjects.Invoice invoice, Lorrania.BusinessObjects.SalesOrder salesOrder)
        {
            // The address manager is fetched before the null checks and used only when a sales
            // order has a billing or shipping key.
            Lorrania.Services.Maintenance.Service.IAddressManager addressManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IAddressManager>();

            if (invoice != null)
            {
                if (salesOrder != null)
                {
                    invoice.Customer = salesOrder.Customer;

                    // When the order has a discount, the discount date is recalculated here using
                    // the Term the invoice already has, before Term is replaced from the order.
                    if (salesOrder.Discount != null)
                    {
                        invoice.CalculateDiscountDate();
                    }

                    invoice.CurrencyCode = salesOrder.CurrencyCode;

                    // Invoice.Address receives the billing record fetched by key, while
                    // BillingAddress below takes the order's own BillingAddress object; both are
                    // set when the key is present.
                    if (salesOrder.BillingAddressFK != null)
                    {
                        invoice.Address = addressManager.FindById(salesOrder.BillingAddressFK.Value);
                    }
                    // The flattened billing fields are copied straight from the order, not from
                    // the fetched address, so they keep any edits made on the order.
                    invoice.BillingAddress = salesOrder.BillingAddress;
                    invoice.BillingAddressName = salesOrder.BillingAddressName;
                    invoice.BillingAddress1 = salesOrder.BillingAddress1;
                    invoice.BillingAddress2 = salesOrder.BillingAddress2;
                    invoice.BillingAddressAlt = salesOrder.BillingAddressAlt;
                    invoice.BillingAddressCity = salesOrder.BillingAddressCity;
                    invoice.BillingAddressZipCode = salesOrder.BillingAddressZipCode;

                    // The shipping record fetched by key goes to Invoice.Address1.
                    // Invoice.ShippingAddress itself is not set by this method.
                    if (salesOrder.ShippingAddressFK != null)
                    {
                        invoice.Address1 = addressManager.FindById(salesOrder.ShippingAddressFK.Value);
                    }
                    invoice.ShippingAddressName = salesOrder.ShippingAddressName;
                    invoice.ShippingAddress1 = salesOrder.ShippingAddress1;
                    invoice.ShippingAddress2 = salesOrder.ShippingAddress2;
                    invoice.ShippingAddressAlt = salesOrder.ShippingAddressAlt;
                    invoice.ShippingAddressCity = salesOrder.ShippingAddressCity;
                    invoice.ShippingAddressZipCode = salesOrder.ShippingAddressZipCode;

                    invoice.Buyer = salesOrder.Buyer;

                    invoice.ShipVia = salesOrder.ShipVia;

                    // With a term key, Term is looked up in the cache and both dates are
                    // recomputed. Without one, the invoice keeps its current Term and dates.
                    if (salesOrder.TermFK != null)
                    {
                        invoice.Term = Lorrania.Services.Cache.CachedData.TermList.Where(t => t.Id == salesOrder.TermFK.Value).FirstOrDefault();

                        invoice.CalculatePaymentDueDate();
                        invoice.CalculateDiscountDate();
                    }

                    invoice.FOB = salesOrder.FreightOnBoard;

                    invoice.PurchaseOrderNumber = salesOrder.PurchaseOrderNumber;

                    invoice.ShippingNotes = salesOrder.ShippingNotes;

                    invoice.UserDefinedPO = salesOrder.UserDefinedPO;

                    // FreightCharge is copied only when ChargeFreight is true. If it is false or
                    // null, the invoice keeps its existing freight charge.
                    if (salesOrder.ChargeFreight == true && salesOrder.ChargeFreight != null)
                    {
                        invoice.FreightCharge = salesOrder.FreightCharge;
                    }

                    // A new collection replaces the invoice's salesperson list, so calling this
                    // twice does not duplicate entries. Each entry is added through
                    // AddInvoiceSalesperson rather than put straight into the collection.
                    invoice.InvoiceSalespersonList = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.InvoiceSalesperson>();
                    for (int i = 0, l = salesOrder.SalesOrderSalespersonList.Count; i < l; i++)
                    {
                        Lorrania.BusinessObjects.SalesOrderSalesperson otherInvoiceSalesperson = salesOrder.SalesOrderSalespersonList[i];
                        Lorrania.BusinessObjects.InvoiceSalesperson salesperson = new Lorrania.BusinessObjects.InvoiceSalesperson();

                        salesperson.Salesperson = otherInvoiceSalesperson.Salesperson;
                        // Copies only the salesperson and commission percentage; the order's own
                        // salesperson rows are not reused.
                        salesperson.CommissionPercentage = otherInvoiceSalesperson.CommisionPercentage;

                        invoice.AddInvoiceSalesperson(salesperson);
                    }
                }
                else
                {
                    // A null sales order clears the copied fields. FreightCharge, Address and
                    // Address1 are left as they were.
                    invoice.Customer = null;
                    invoice.CurrencyCode = null;

                    invoice.BillingAddress = null;
                    invoice.BillingAddressName = null;
                    invoice.BillingAddress1 = null;
                    invoice.BillingAddress2 = null;
                    invoice.BillingAddressAlt = null;
                    invoice.BillingAddressCity = null;
                    invoice.BillingAddressZipCode = null;

                    invoice.ShippingAddressName = null;
                    invoice.ShippingAddress1 = null;
                    invoice.ShippingAddress2 = null;
                    invoice.ShippingAddressAlt = null;
                    invoice.ShippingAddressCity = null;
                    invoice.ShippingAddressZipCode = null;

                    invoice.Buyer = null;

                    invoice.ShipVia = null;

                    invoice.Term = null;

                    invoice.FOB = null;

                    invoice.PurchaseOrderNumber = null;

                    invoice.ShippingNotes = null;

                    invoice.UserDefinedPO = null;

                    // Resets the salesperson list to an empty collection rather than null.
                    invoice.InvoiceSalespersonList = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.InvoiceSalesperson>();
                }
            }
        }

        /// <summary>
        /// Creates the invoice line.
        /// </summary>
        /// <param name="item">The Item.</param>
        /// <param name="customer">The Customer.</param>
        /// <param name="defaultShippingAddress">The Default Shipping Address (it applies when the Customer is not null).</param>
        /// <param name="quantityToShip">The Quantity To Ship.</param>
        /// <param name="invoiceLineItemTypeCode">The InvoiceLineItemType Code.</param>
        /// <param name="lineNumber">The Line Number.</param>
        /// <param name="division">The Division.</param>
        /// <param name="price">The Item Price.</param>
        /// <param name="decimalDigits">The Decimal Digits.</param>
        /// <param name="userContext">The LorraniaUserContext.</param>
        /// <returns>The InvoiceLine.</returns>
        public static Lorrania.BusinessObjects.InvoiceLine CreateInvoiceLine(Lorrania.BusinessObjects.Item item, Lorrania.BusinessObjects.Party customer, Lorrania.BusinessObjects.Address defaultShippingAddress, decimal quantityToShip, string invoiceLineItemTypeCode, int lineNumber, Lorrania.BusinessObjects.Division division, decimal price, int decimalDigits, Lorrania.BusinessObjects.LorraniaUserContext userContext)
        {
            // Without an item manager no line is built and null is returned.
            Lorrania.Services.Maintenance.Service.IItemManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();
            if (manager == null)
            {
                return null;
            }

            Lorrania.BusinessObjects.InvoiceLine invoiceLine = new Lorrania.BusinessObjects.InvoiceLine();

            // The caller supplies the line number; it is stored as given and never checked for
            // uniqueness.
            invoiceLine.LineReferenceNumber = lineNumber;

            Lorrania.BusinessObjects.Item completeItem = null;
            if (item != null)
            {
                // Reloads the item by Id so the line uses the manager's full record. A null item
                // or an Id that is not found leaves completeItem null, and every item-based field
                // below is skipped.
                completeItem = manager.FindById(item.Id);
            }
            if (completeItem != null)
            {
                // Account precedence: the item's own ledger account, else one picked from the
                // division parameter by item type code. "003" selects HardwareAccount, "002"
                // MaterialAccount, "005" OutsideProcessingAccount, and any other code
                // StandardAccount. A null item type leaves the account unset. For example, an item
                // with no account and type code "005" gets OutsideProcessingAccount.
                if (completeItem.GeneralLedgerAccount != null)
                {
                    invoiceLine.GeneralLedgerAccount = completeItem.GeneralLedgerAccount;
                }
                else
                {
                    Lorrania.BusinessObjects.ItemType itemType = completeItem.ItemType;
                    if (itemType != null)
                    {
                        if (itemType.Code == "003")
                        {
                            invoiceLine.GeneralLedgerAccount = division.DivisionParameter.HardwareAccount;
                        }
                        else if (itemType.Code == "002")
                        {
                            invoiceLine.GeneralLedgerAccount = division.DivisionParameter.MaterialAccount;
                        }
                        else if (itemType.Code == "005")
                        {
                            invoiceLine.GeneralLedgerAccount = division.DivisionParameter.OutsideProcessingAccount;
                        }
                        else
                        {
                            invoiceLine.GeneralLedgerAccount = division.DivisionParameter.StandardAccount;
                        }
                    }
                }

                // The line item type is looked up by the caller's code and is null when no cached
                // entry matches. It is set only when the item was found.
                invoiceLine.InvoiceLineItemType = Lorrania.Services.Cache.CachedData.InvoiceLineItemTypeList.Where(invoiceLineItemType1 => invoiceLineItemType1.Code == invoiceLineItemTypeCode).FirstOrDefault();

                invoiceLine.Item = completeItem;

                invoiceLine.PartNumber = completeItem.PartNumber;

                invoiceLine.PieceWeight = completeItem.Weight;

                invoiceLine.Revision = completeItem.Revision;

                invoiceLine.StockLength = completeItem.StockLength;

                invoiceLine.StockWidth = completeItem.StockWidth;

                invoiceLine.MainUnitOfMeasureSet = completeItem.UnitOfMeasureSet;

                invoiceLine.VendorUnit = completeItem.VendorUnit;

                // The markup flag comes from the user context's current division, not from the
                // division argument. A null parameter or a null UseMarkup both give false.
                bool useMarkup = false;
                if (userContext.CurrentDivision.DivisionParameter != null)
                {
                    useMarkup = userContext.CurrentDivision.DivisionParameter.UseMarkup ?? false;
                }

                // The kit test and the component list read the caller's item rather than the
                // reloaded completeItem.
                if (item.ItemType.Code == "006")
                {
                    // Starts a new kit list, so only the item's kit components end up on this
                    // line.
                    invoiceLine.KitList = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Kit>();
                    for (int i = 0, l = item.ItemKitList.Count; i < l; i++)
                    {
                        Lorrania.BusinessObjects.ItemKit itemKit = item.ItemKitList[i];

                        Lorrania.BusinessObjects.Kit kit = new Lorrania.BusinessObjects.Kit();
                        // Each kit row gets the cached kit type with code "003"; a missing entry
                        // leaves KitType null.
                        kit.KitType = Lorrania.Services.Cache.CachedData.KitTypeList.Where(kitType1 => kitType1.Code == "003").FirstOrDefault();
                        kit.Component = itemKit.Component;
                        kit.ComponentOptional = itemKit.ComponentOptional;
                        // Each component is priced for a quantity of 1, with the markup flag
                        // computed above.
                        kit.ComponentPrice = ItemPrices.GetItemPrices(itemKit.Component, 1, useMarkup);
                        kit.ComponentQuantity = itemKit.ComponentQuantity;
                        kit.ComponentSubstitutable = itemKit.ComponentSubstitutable;
                        kit.ItemKit = itemKit.Kit;
                        // New kit rows start with the component included, not substituted and with
                        // no original component. Each is linked back to this line and flagged as
                        // changed before AddKit attaches it.
                        kit.IncludeComponent = true;
                        kit.ComponentSubstituted = false;
                        kit.OriginalComponent = null;
                        kit.InvoiceLine = invoiceLine;
                        kit.IsChanged = true;
                        invoiceLine.AddKit(kit);
                    }
                }
            }

            // Everything from here on runs even when the item could not be loaded.
            invoiceLine.CreateDate = DateTime.Today;

            // Quantity and price come straight from the arguments and are not checked; the
            // extended amount at the end uses them.
            invoiceLine.Quantity = quantityToShip;

            invoiceLine.Price = price;

            Lorrania.BusinessObjects.Address shippingAddress = defaultShippingAddress;
            if (shippingAddress == null)
            {
                // With no explicit shipping address, the customer's first billing address is used
                // as the line's ship-to. If the customer is null too, no address or tax field is
                // set.
                shippingAddress = GetDefaultBillingAddress(customer);
            }
            if (shippingAddress != null)
            {
                invoiceLine.ShippingAddress = shippingAddress;
                invoiceLine.ShippingAddressName = shippingAddress.Name;
                invoiceLine.ShippingAddress1 = shippingAddress.Address1;
                invoiceLine.ShippingAddress2 = shippingAddress.Address2;
                invoiceLine.ShippingAddressAlt = shippingAddress.AddressAlt;
                invoiceLine.ShippingAddressCity = shippingAddress.City;
                invoiceLine.ShippingAddressZipCode = shippingAddress.ZipCode;

                // The address carries up to four tax slots that map in order: SalesTax to slot 1,
                // SalesTax1 to 2, SalesTax2 to 3 and SalesTax3 to 4, with the type slots paired
                // the same way. Each name and rate pair and each type description is copied only
                // when present and otherwise left unset.
                if (shippingAddress.SalesTax != null)
                {
                    invoiceLine.SalesTax1Name = shippingAddress.SalesTax.Name;
                    invoiceLine.SalesTax1Rate = shippingAddress.SalesTax.Rate;
                }

                if (shippingAddress.SalesTaxType != null)
                {
                    invoiceLine.SalesTaxType1Description = shippingAddress.SalesTaxType.Description;
                }

                if (shippingAddress.SalesTax1 != null)
                {
                    invoiceLine.SalesTax2Name = shippingAddress.SalesTax1.Name;
                    invoiceLine.SalesTax2Rate = shippingAddress.SalesTax1.Rate;
                }

                if (shippingAddress.SalesTaxType1 != null)
                {
                    invoiceLine.SalesTaxType2Description = shippingAddress.SalesTaxType1.Description;
                }

                if (shippingAddress.SalesTax2 != null)
                {
                    invoiceLine.SalesTax3Name = shippingAddress.SalesTax2.Name;
                    invoiceLine.SalesTax3Rate = shippingAddress.SalesTax2.Rate;
                }

                if (shippingAddress.SalesTaxType2 != null)
                {
                    invoiceLine.SalesTaxType3Description = shippingAddress.SalesTaxType2.Description;
                }

                if (shippingAddress.SalesTax3 != null)
                {
                    invoiceLine.SalesTax4Name = shippingAddress.SalesTax3.Name;
                    invoiceLine.SalesTax4Rate = shippingAddress.SalesTax3.Rate;
                }

                if (shippingAddress.SalesTaxType3 != null)
                {
                    invoiceLine.SalesTaxType4Description = shippingAddress.SalesTaxType3.Description;
                }
            }

            // Certification fields and Priority are copied from the customer. With no customer,
            // only the four "required" flags are forced false, and the three certification fields
            // and Priority stay at their defaults.
            if (customer != null)
            {
                invoiceLine.HardwareCertification = customer.HardwareCertification;
                invoiceLine.MaterialCertification = customer.MaterialCertification;
                invoiceLine.OutsideProcessingCertification = customer.OutsideProcessingCertification;
                invoiceLine.CertificationOfPerformanceRequired = customer.CertificationOfPerformanceRequired;
                invoiceLine.HardwareApprovedSupplierRequired = customer.HardwareApprovedSupplierRequired;
                invoiceLine.MaterialApprovedSupplierRequired = customer.MaterialApprovedSupplierRequired;
                invoiceLine.OutsideProcessingApprovedSupplierRequired = customer.OutsideProcessingApprovedSupplierRequired;

                invoiceLine.Priority = customer.Priority;
            }
            else
            {
                invoiceLine.CertificationOfPerformanceRequired = false;
                invoiceLine.HardwareApprovedSupplierRequired = false;
                invoiceLine.MaterialApprovedSupplierRequired = false;
                invoiceLine.OutsideProcessingApprovedSupplierRequired = false;
            }

            // These three flags always start false on an item-based line, whatever the item or
            // customer says.
            invoiceLine.RequiresSource = false;

            invoiceLine.Taxable = false;

            invoiceLine.NonCommissionable = false;

            // Runs last so the extended amount sees the final Quantity and Price; decimalDigits
            // sets the rounding precision passed to the line.
            invoiceLine.CalculateExtendedAmount(decimalDigits);

            return invoiceLine;
        }

        /// <summary>
        /// Creates the Invoice Line.
        /// </summary>
        /// <param name="salesOrder">The SalesOrder.</param>
        /// <param name="salesOrderLine">The SalesOrderLine.</param>
        /// <param name="salesOrderLineLot">The SalesOrderLineLot.</param>
        /// <param name="quantityToShip">The Quantity To Ship.</param>
        /// <param name="price">The Item Price.</param>
        /// <param name="invoiceLineItemTypeCode">The InvoiceLineItemType Code.</param>
        /// <param name="lineNumber">The Line Number.</param>
        /// <param name="division">The Division.</param>
        /// <param name="decimalDigits">The Decimal Digits.</param>
        /// <param name="userContext">The LorraniaUserContext.</param>
        /// <returns>The InvoiceLine.</returns>
        public static Lorrania.BusinessObjects.InvoiceLine CreateInvoiceLine(Lorrania.BusinessObjects.SalesOrder salesOrder, Lorrania.BusinessObjects.SalesOrderLine salesOrderLine, Lorrania.BusinessObjects.SalesOrderLineLot salesOrderLineLot, decimal quantityToShip, decimal price, string invoiceLineItemTypeCode, int lineNumber, Lorrania.BusinessObjects.Division division, int decimalDigits, Lorrania.BusinessObjects.LorraniaUserContext userContext)
        {
            // All three managers are required; if any is unavailable the method returns null
            // before building anything.
            Lorrania.Services.Maintenance.Service.IItemManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();
            if (manager == null)
            {
                return null;
            }

            Lorrania.Services.SalesOrders.Service.ISalesOrderManager managerSalesOrder = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderManager>();
            if (managerSalesOrder == null)
            {
                return null;
            }

            Lorrania.Services.SalesOrders.Service.ISalesOrderLineLotManager managerSalesOrderLineLot = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderLineLotManager>();
            if (managerSalesOrderLineLot == null)
            {
                return null;
            }

            Lorrania.BusinessObjects.InvoiceLine invoiceLine = new Lorrania.BusinessObjects.InvoiceLine();

            invoiceLine.LineReferenceNumber = lineNumber;

            // The item is reloaded by the order line's item Id. If it is not found, Item stays
            // unset and later code copes with a null item.
            Lorrania.BusinessObjects.Item item = manager.FindById(salesOrderLine.Item.Id);
            if (item != null)
            {
                invoiceLine.Item = item;
            }

            // Only the purchase order number is taken from the sales order itself; a null order
            // skips it.
            if (salesOrder != null)
            {
                invoiceLine.PurchaseOrderNumber = salesOrder.PurchaseOrderNumber;
            }

            if (salesOrderLine != null)
            {
                invoiceLine.CustomDescription = salesOrderLine.CustomDescription;

                // The order line's UnitOfMessureSetFK is copied into UnitOfMeasureSetFK.
                invoiceLine.UnitOfMeasureSetFK = salesOrderLine.UnitOfMessureSetFK;


                // Account precedence: the order line's own ledger account, then the reloaded
                // item's account, then the division account chosen by item type code with the same
                // code mapping as the item-based overload. If the item is missing or has no type,
                // the account stays unset.
                if (salesOrderLine.GeneralLedgerAccount != null)
                {
                    invoiceLine.GeneralLedgerAccount = salesOrderLine.GeneralLedgerAccount;
                }
                else
                {
                    if (item != null)
                    {
                        if (item.GeneralLedgerAccount != null)
                        {
                            invoiceLine.GeneralLedgerAccount = item.GeneralLedgerAccount;
                        }
                        else
                        {
                            Lorrania.BusinessObjects.ItemType itemType = item.ItemType;
                            if (itemType != null)
                            {
                                if (itemType.Code == "003")
                                {
                                    invoiceLine.GeneralLedgerAccount = division.DivisionParameter.HardwareAccount;
                                }
                                else if (itemType.Code == "002")
                                {
                                    invoiceLine.GeneralLedgerAccount = division.DivisionParameter.MaterialAccount;
                                }
                                else if (itemType.Code == "005")
                                {
                                    invoiceLine.GeneralLedgerAccount = division.DivisionParameter.OutsideProcessingAccount;
                                }
                                else
                                {
                                    invoiceLine.GeneralLedgerAccount = division.DivisionParameter.StandardAccount;
                                }
                            }
                        }
                    }
                }

                invoiceLine.AlternativePrice = salesOrderLine.AlternativePrice;

                invoiceLine.AlternativeQuantity = salesOrderLine.AlternativeQuantity;

                invoiceLine.AlternativeUnitOfMeasureSetFK = salesOrderLine.AlternativeUnitOfMeasureSetFK;

                // The ShippingAddress reference and, further down, the flattened address and four
                // tax slots are copied from the order line as-is, not looked up again.
                invoiceLine.ShippingAddress = salesOrderLine.ShippingAddress;

                invoiceLine.Quote = salesOrderLine.Quote;

                invoiceLine.JobNumber = salesOrderLine.JobNumber;

                invoiceLine.SalesOrderLineReferenceNumber = salesOrderLine.LineReferenceNumber;

                invoiceLine.Priority = salesOrderLine.Priority;

                invoiceLine.PartNumber = salesOrderLine.PartNumber;
                invoiceLine.Revision = salesOrderLine.Revision;
                invoiceLine.StockLength = salesOrderLine.StockLength;
                invoiceLine.StockWidth = salesOrderLine.StockWidth;
                invoiceLine.PieceWeight = salesOrderLine.Item.Weight;
                invoiceLine.VendorUnit = salesOrderLine.VendorUnit;

                invoiceLine.LotPrice = salesOrderLine.LotPrice;
                // Quantity and Price come from the arguments rather than the order line, so a
                // partial shipment or repriced line can differ from the order. Cost, markup, MSRP
                // and lot price still come from the order line.
                invoiceLine.Quantity = quantityToShip;
                invoiceLine.Cost = salesOrderLine.Cost;
                invoiceLine.MarkupPercentage = salesOrderLine.MarkupPercentage;
                invoiceLine.MSRP = salesOrderLine.MSRP;
                invoiceLine.Price = price;
                invoiceLine.Taxable = salesOrderLine.Taxable;
                invoiceLine.NonCommissionable = salesOrderLine.NonCommissionable;

                invoiceLine.Quote = salesOrderLine.Quote;
                invoiceLine.ShippingAddressName = salesOrderLine.ShippingAddressName;
                invoiceLine.ShippingAddress1 = salesOrderLine.ShippingAddress1;
                invoiceLine.ShippingAddress2 = salesOrderLine.ShippingAddress2;
                invoiceLine.ShippingAddressAlt = salesOrderLine.ShippingAddressAlt;
                invoiceLine.ShippingAddressCity = salesOrderLine.ShippingAddressCity;
                invoiceLine.ShippingAddressZipCode = salesOrderLine.ShippingAddressZipCode;

                invoiceLine.SalesTax1Name = salesOrderLine.SalesTax1Name;
                invoiceLine.SalesTax1Rate = salesOrderLine.SalesTax1Rate;
                invoiceLine.SalesTaxType1Description = salesOrderLine.SalesTaxType1Description;
                invoiceLine.SalesTax2Name = salesOrderLine.SalesTax2Name;
                invoiceLine.SalesTax2Rate = salesOrderLine.SalesTax2Rate;
                invoiceLine.SalesTaxType2Description = salesOrderLine.SalesTaxType2Description;
                invoiceLine.SalesTax3Name = salesOrderLine.SalesTax3Name;
                invoiceLine.SalesTax3Rate = salesOrderLine.SalesTax3Rate;
                invoiceLine.SalesTaxType3Description = salesOrderLine.SalesTaxType3Description;
                invoiceLine.SalesTax4Name = salesOrderLine.SalesTax4Name;
                invoiceLine.SalesTax4Rate = salesOrderLine.SalesTax4Rate;
                invoiceLine.SalesTaxType4Description = salesOrderLine.SalesTaxType4Description;

                invoiceLine.HardwareCertification = salesOrderLine.HardwareCertification;
                invoiceLine.MaterialCertification = salesOrderLine.MaterialCertification;
                invoiceLine.OutsideProcessingCertification = salesOrderLine.OutsideProcessingCertification;
                invoiceLine.CertificationOfPerformanceRequired = salesOrderLine.CertificationOfPerformanceRequired;
                invoiceLine.HardwareApprovedSupplierRequired = salesOrderLine.HardwareApprovedSupplierRequired;
                invoiceLine.MaterialApprovedSupplierRequired = salesOrderLine.MaterialApprovedSupplierRequired;
                invoiceLine.OutsideProcessingApprovedSupplierRequired = salesOrderLine.OutsideProcessingApprovedSupplierRequired;
                invoiceLine.RequiresSource = salesOrderLine.RequiresSource;

                invoiceLine.Notes = salesOrderLine.Notes;

                invoiceLine.ShippingNotes = salesOrderLine.ShippingNotes;

                invoiceLine.RMANumber = salesOrderLine.RMANumber;

                // When the order line has kits, a new list replaces the invoice line's kits. A
                // null kit list leaves KitList untouched.
                if (salesOrderLine.KitList != null)
                {
                    invoiceLine.KitList = new System.Collections.ObjectModel.ObservableCollection<Lorrania.BusinessObjects.Kit>();
                    for (int i = 0, l = salesOrderLine.KitList.Count; i < l; i++)
                    {
                        Lorrania.BusinessObjects.Kit otherKit = salesOrderLine.KitList[i];

                        Lorrania.BusinessObjects.Kit kit = new Lorrania.BusinessObjects.Kit();
                        // Copies every kit field except the primary key, so saving creates new kit
                        // rows instead of reusing the order's.
                        kit.CopyWithOutPKFrom(otherKit);
                        // The copied kit type is overwritten with the cached type whose code is
                        // "003".
                        kit.KitType = Lorrania.Services.Cache.CachedData.KitTypeList.Where(kitType1 => kitType1.Code == "003").FirstOrDefault();

                        // The copy is unlinked from the sales order line and linked to this
                        // invoice line, then flagged as changed so it is saved with the line.
                        kit.SalesOrderLine = null;

                        kit.InvoiceLine = invoiceLine;
                        kit.IsChanged = true;
                        invoiceLine.AddKit(kit);
                    }
                }
            }

            Lorrania.BusinessObjects.SalesOrderLineLot currentSalesOrderLineLot = null;
            if (salesOrderLineLot != null)
            {
                // The lot is reloaded by Id. A null lot or an Id that is not found leaves
                // SalesOrderLineLot, DueDate, PromiseDate and QuantityOrdered unset.
                currentSalesOrderLineLot = managerSalesOrderLineLot.FindById(salesOrderLineLot.Id);
            }
            if (currentSalesOrderLineLot != null)
            {
                invoiceLine.SalesOrderLineLot = currentSalesOrderLineLot;
                invoiceLine.DueDate = currentSalesOrderLineLot.DueDate;
                invoiceLine.PromiseDate = currentSalesOrderLineLot.PromiseDate;
                // QuantityOrdered records the lot's quantity due, while Quantity above records
                // what is shipping now.
                invoiceLine.QuantityOrdered = currentSalesOrderLineLot.QuantityDue;
            }

            // The line item type is looked up for every line here, unlike the item overload, which
            // sets it only for a found item.
            invoiceLine.InvoiceLineItemType = Lorrania.Services.Cache.CachedData.InvoiceLineItemTypeList.Where(invoiceLineItemType1 => invoiceLineItemType1.Code == invoiceLineItemTypeCode).FirstOrDefault();

            invoiceLine.CreateDate = DateTime.Today;

            // Without an order line, nothing set NonCommissionable, so it is forced false.
            if (salesOrderLine == null)
            {
                invoiceLine.NonCommissionable = false;
            }

            // Runs after Quantity and Price are final, so the extended amount matches the shipped
            // quantity.
            invoiceLine.CalculateExtendedAmount(decimalDigits);

            return invoiceLine;
        }

        /// <summary>
        /// Copies from the ShippingAddress.
        /// </summary>
        /// <param name="invoiceLine">The InvoiceLine.</param>
        /// <param name="address">The Address.</param>
        public static void CopyFromShippingAddress(Lorrania.BusinessObjects.InvoiceLine invoiceLine, Lorrania.BusinessObjects.Address address)
        {
            // Unlike the tax copy in the item-based CreateInvoiceLine, each tax slot missing on
            // the address is explicitly nulled, so an earlier address's taxes do not carry over.
            if (invoiceLine != null)
            {
                if (address != null)
                {
                    invoiceLine.ShippingAddressName = address.Name;
                    invoiceLine.ShippingAddress1 = address.Address1;
                    invoiceLine.ShippingAddress2 = address.Address2;
                    invoiceLine.ShippingAddressAlt = address.AddressAlt;
                    invoiceLine.ShippingAddressCity = address.City;
                    invoiceLine.ShippingAddressZipCode = address.ZipCode;

                    if (address.SalesTax != null)
                    {
                        invoiceLine.SalesTax1Name = address.SalesTax.Name;
                        invoiceLine.SalesTax1Rate = address.SalesTax.Rate;
                        // The type description is read from the paired SalesTaxType whenever
                        // SalesTax is present, so the two are set or cleared together.
                        invoiceLine.SalesTaxType1Description = address.SalesTaxType.Description;
                    }
                    else
                    {
                        invoiceLine.SalesTax1Name = null;
                        invoiceLine.SalesTax1Rate = null;
                        invoiceLine.SalesTaxType1Description = null;
                    }

                    if (address.SalesTax1 != null)
                    {
                        invoiceLine.SalesTax2Name = address.SalesTax1.Name;
                        invoiceLine.SalesTax2Rate = address.SalesTax1.Rate;
                        invoiceLine.SalesTaxType2Description = address.SalesTaxType1.Description;
                    }
                    else
                    {
                        invoiceLine.SalesTax2Name = null;
                        invoiceLine.SalesTax2Rate = null;
                        invoiceLine.SalesTaxType2Description = null;
                    }

                    if (address.SalesTax2 != null)
                    {
                        invoiceLine.SalesTax3Name = address.SalesTax2.Name;
                        invoiceLine.SalesTax3Rate = address.SalesTax2.Rate;
                        invoiceLine.SalesTaxType3Description = address.SalesTaxType2.Description;
                    }
                    else
                    {
                        invoiceLine.SalesTax3Name = null;
                        invoiceLine.SalesTax3Rate = null;
                        invoiceLine.SalesTaxType3Description = null;
                    }

                    if (address.SalesTax3 != null)
                    {
                        invoiceLine.SalesTax4Name = address.SalesTax3.Name;
                        invoiceLine.SalesTax4Rate = address.SalesTax3.Rate;
                        invoiceLine.SalesTaxType4Description = address.SalesTaxType3.Description;
                    }
                    else
                    {
                        invoiceLine.SalesTax4Name = null;
                        invoiceLine.SalesTax4Rate = null;
                        invoiceLine.SalesTaxType4Description = null;
                    }
                }
                else
                {
                    // A null address clears all eighteen flattened address and tax fields. The
                    // line's ShippingAddress reference is not touched by this method.
                    invoiceLine.ShippingAddressName = null;
                    invoiceLine.ShippingAddress1 = null;
                    invoiceLine.ShippingAddress2 = null;
                    invoiceLine.ShippingAddressAlt = null;
                    invoiceLine.ShippingAddressCity = null;
                    invoiceLine.ShippingAddressZipCode = null;
                    invoiceLine.SalesTax1Name = null;
                    invoiceLine.SalesTax1Rate = null;
                    invoiceLine.SalesTax2Name = null;
                    invoiceLine.SalesTax2Rate = null;
                    invoiceLine.SalesTax3Name = null;
                    invoiceLine.SalesTax3Rate = null;
                    invoiceLine.SalesTax4Name = null;
                    invoiceLine.SalesTax4Rate = null;
                    invoiceLine.SalesTaxType1Description = null;
                    invoiceLine.SalesTaxType2Description = null;
                    invoiceLine.SalesTaxType3Description = null;
                    invoiceLine.SalesTaxType4Description = null;
                }
            }
        }

        /// <summary>
        /// Saves the Invoice.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        /// <returns>true if the invoice is saved.</returns>
        public static bool SaveInvoice(Lorrania.BusinessObjects.Invoice invoice)
        {
            // Returns false only when the invoice manager is unavailable; otherwise true after the
            // transaction block finishes.
            Lorrania.Services.Invoices.Service.IInvoiceManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Invoices.Service.IInvoiceManager>();
            if (manager == null)
            {
                return false;
            }

            // The save runs inside a LorraniaTransaction. Complete is called only after Save
            // returns, and if Save throws, the exception leaves the using block before Complete.
            using (Lorrania.Persistence.LorraniaTransaction lorraniaTransaction = new Lorrania.Persistence.LorraniaTransaction())
            {
                manager.Save(invoice);
                lorraniaTransaction.Complete();
            }

            return true;
        }

        /// <summary>
        /// Saves the Invoice Line.
        /// </summary>
        /// <param name="invoiceLine">The Invoice Line.</param>
        /// <returns>true if the invoice line is saved.</returns>
        public static bool SaveInvoiceLine(Lorrania.BusinessObjects.InvoiceLine invoiceLine)
        {
            // Same pattern as SaveInvoice: false only when the line manager is missing, true once
            // Save and Complete both finish.
            Lorrania.Services.Invoices.Service.IInvoiceLineManager manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Invoices.Service.IInvoiceLineManager>();
            if (manager == null)
            {
                return false;
            }

            using (Lorrania.Persistence.LorraniaTransaction lorraniaTransaction = new Lorrania.Persistence.LorraniaTransaction())
            {
                // Saves the line on its own; the shown code does not save the parent invoice here.
                manager.Save(invoiceLine);
                lorraniaTransaction.Complete();
            }

            return true;
        }

        #endregion Public Methods

        #endregion Methods
    }
}
