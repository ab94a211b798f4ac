/*
 * Builds, fills and saves purchase orders, their lines, receivings and receiving lines. Create
 * methods return new unsaved objects dated today, with most flags false and a status taken from
 * CachedData by code. The CopyFrom methods then pull values onto them from a supplier, customer,
 * division, address, item or purchase order, and passing null clears the same fields. Save and
 * Delete methods get a manager from ManagerFactory and run one call inside a LorraniaTransaction.
 * Copying a supplier or division also starts address or salesperson lookups through their
 * managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.Cache;
using Lorrania.Persistence;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Holds an order and a user as plain instance properties. All the work is done by static
    /// helpers that take their targets as arguments, and none of them reads these two properties,
    /// so setting them does not change any order passed to a helper.
    /// </summary>
    public class PurchaseOrderParameter
    {
        private PurchaseOrder _purchaseOrder;

        public PurchaseOrder PurchaseOrder
        {
            get { return _purchaseOrder; }
            set { _purchaseOrder = value; }
        }

        private User _user;

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public PurchaseOrderParameter()
        {
        }

        #region PurchaseOrder methods

        /// <summary>
        /// Saves one purchase order through the purchase-order manager. It returns false only when
        /// ManagerFactory gives no manager. True means Save returned and the transaction was
        /// completed. If Save throws, the exception reaches the caller instead of a false result.
        /// </summary>
        public static Boolean SavePurchaseOrder(PurchaseOrder purchaseOrder)
        {
            // The manager is requested from ManagerFactory on every call; this class keeps no
            // manager of its own.
            IPurchaseOrderManager purchaseOrderManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderManager>();
            // Case this manager could not be retrieved.
            if (purchaseOrderManager == null)
            {
                return false;
            }

            // The using block disposes the transaction on every path. Complete is reached only
            // after Save returns, so a save that throws never completes it.
            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderManager.Save(purchaseOrder);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Returns a new, unsaved order tied to the user's current division and to the current
        /// user. userContext must not be null, because its CurrentDivision and CurrentUser are read
        /// directly. A null CurrentDivision is allowed and leaves the shipping fields null.
        /// Supplier, billing and tax fields are not set here; CopyFromSupplier fills them.
        /// blanketPurchaseOrder sets only the order's own flag.
        /// </summary>
        public static PurchaseOrder CreatePurchaseOrder(LorraniaUserContext userContext, Boolean blanketPurchaseOrder)
        {
            PurchaseOrder order = new PurchaseOrder();

            order = new PurchaseOrder();

            // Sets Division and, through GetDefaultShippingAddress, fills the shipping address and
            // its text fields. This means creating an order already calls the address manager.
            CopyFromDivision(order, userContext.CurrentDivision);

            order.OrderBy = userContext.CurrentUser;

            // DateTime.Today is the local date with a zero time part, so orders created on the
            // same day share the same CreateDate.
            order.CreateDate = DateTime.Today;
            order.PurchaseOrderPrinted = false;
            order.ReceivingHold = false;
            order.PurchaseOrderRejected = false;
            // ShowByHomeCurrency starts as true. CopyFromPurchaseOrder later carries this flag
            // over to a receiving.
            order.ShowByHomeCurrency = true;
            order.ShipToCustomer = false;
            order.UserDefinedBit1 = false;
            order.UserDefinedBit2 = false;
            order.UserDefinedBit3 = false;
            order.PopupNotifyComment = false;
            order.BlanketPurchaseOrder = blanketPurchaseOrder;

            // Picks the first cached status whose Code is "002". FirstOrDefault gives null if the
            // cached list holds no such entry, and the order is then returned with no status
            // rather than failing.
            order.PurchaseOrderStatus = CachedData.PurchaseOrderStatusList.Where(
                purchaseOrderStatus1 => purchaseOrderStatus1.Code == "002").FirstOrDefault();

            return order;
        }

        /// <summary>
        /// Deletes one order using the same flow as SavePurchaseOrder. It returns false only when
        /// no manager is available and true once Delete returns and the transaction is completed;
        /// any exception from Delete passes to the caller.
        /// </summary>
        public static Boolean DeletePurchaseOrder(PurchaseOrder purchaseOrder)
        {
            IPurchaseOrderManager purchaseOrderManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderManager>();

            // Case this manager could not be retrieved.
            if (purchaseOrderManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderManager.Delete(purchaseOrder);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Each call opens its own LorraniaTransaction around a single Save of one line. It returns
        /// false only when no line manager is available.
        /// </summary>
        public static Boolean SavePurchaseOrderLine(PurchaseOrderLine purchaseOrderLine)
        {
            IPurchaseOrderLineManager purchaseOrderLineManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderLineManager>();
            // Case this manager could not be retrieved.
            if (purchaseOrderLineManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderLineManager.Save(purchaseOrderLine);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Returns a new line whose create and required dates are today. lineReferenceNumber is
        /// stored as given, with no check against other lines of the order. taxable is the only
        /// flag taken from the caller. BlanketPurchaseOrder is set to false whatever the order's
        /// own flag is, and the other flags are false.
        /// </summary>
        public static PurchaseOrderLine CreatePurchaseOrderLine(int lineReferenceNumber, bool emptyPromiseDate, bool taxable)
        {
            PurchaseOrderLine purchaseOrderLine = new PurchaseOrderLine();

            purchaseOrderLine.LineReferenceNumber = lineReferenceNumber;

            purchaseOrderLine.CreateDate = DateTime.Today;
            purchaseOrderLine.RequiredDate = DateTime.Today;
            // When emptyPromiseDate is true, PromiseDate is not assigned and keeps the value a new
            // PurchaseOrderLine starts with.
            if (!emptyPromiseDate)
            {
                purchaseOrderLine.PromiseDate = DateTime.Today;
            }
            purchaseOrderLine.Taxable = taxable;
            purchaseOrderLine.LotPrice = false;
            purchaseOrderLine.ReceivingHold = false;
            purchaseOrderLine.Rejected = false;
            purchaseOrderLine.CertificationsRequired = false;
            purchaseOrderLine.RestrictionOfHazardousSubstancesCompliant = false;
            purchaseOrderLine.PopUpNotifyComment = false;
            purchaseOrderLine.BlanketPurchaseOrder = false;
            purchaseOrderLine.PurchaseToJob = false;
            // QuantityReceived starts at 0. Item, quantity and price are left for CopyFromItem and
            // the caller.
            purchaseOrderLine.QuantityReceived = 0;

            // Same "002" lookup as in CreatePurchaseOrder, but against the line status list; the
            // result is null if no entry matches.
            purchaseOrderLine.PurchaseOrderLineStatus = CachedData.PurchaseOrderLineStatusList.Where(
                purchaseOrderLineStatus1 => purchaseOrderLineStatus1.Code == "002").FirstOrDefault();

            return purchaseOrderLine;
        }

        /// <summary>
        /// Deletes one line using the same manager check and transaction pattern as
        /// DeletePurchaseOrder.
        /// </summary>
        public static Boolean DeletePurchaseOrderLine(PurchaseOrderLine purchaseOrderLine)
        {
            IPurchaseOrderLineManager purchaseOrderLineManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderLineManager>();

            // Case this manager could not be retrieved.
            if (purchaseOrderLineManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderLineManager.Delete(purchaseOrderLine);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Points the order at a supplier and refreshes everything that depends on it: the
        /// supplier's first billing address, the billing and tax snapshot fields, currency,
        /// ship-via, terms and the default salesperson. A null order is ignored. A null supplier
        /// clears billing, tax, currency, ship-via and terms, but leaves SalesPersonFK as it was.
        /// </summary>
        public static void CopyFromSupplier(PurchaseOrder purchaseOrder, Party supplier)
        {
            if (purchaseOrder != null)
            {
                purchaseOrder.Supplier = supplier;
                if (supplier != null)
                {
                    // GetDefaultBillingAddress returns null when no address manager is available.
                    // CopyFromBillingAddress then clears the billing and tax fields instead of
                    // copying them.
                    Address defaultBillingAddress = GetDefaultBillingAddress(supplier);
                    purchaseOrder.BillingAddress = defaultBillingAddress;
                    CopyFromBillingAddress(purchaseOrder, defaultBillingAddress);
                    purchaseOrder.CurrencyCode = supplier.CurrencyCode;
                    purchaseOrder.ShipVia = supplier.ShipVia;
                    purchaseOrder.Term = supplier.Term;
                    IPartySalespersonManager partySalespersonManager =
                        ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
                    List<PartySalesperson> defaultPartySalespersonList =
                        partySalespersonManager.FindDefaultByPartyId(supplier.Id);
                    // Only the first entry of the supplier's default salesperson list is used.
                    // When that list is null or empty, SalesPersonFK keeps its previous value, so
                    // moving to a supplier with no default salesperson leaves the earlier one in
                    // place.
                    if (defaultPartySalespersonList != null && defaultPartySalespersonList.Count > 0)
                    {
                        purchaseOrder.SalesPersonFK = defaultPartySalespersonList[0].SalespersonFK;
                    }
                }
                else
                {
                    // With no supplier, the billing reference and every billing and tax snapshot
                    // field are cleared through the same copy method, so the reference and its
                    // text stay in step.
                    Address defaultBillingAddress = null;
                    purchaseOrder.BillingAddress = defaultBillingAddress;
                    CopyFromBillingAddress(purchaseOrder, defaultBillingAddress);
                    purchaseOrder.CurrencyCode = null;
                    purchaseOrder.ShipVia = null;
                    purchaseOrder.Term = null;
                }
            }
        }

        /// <summary>
        /// Returns the supplier's first billing address from the address manager. It returns null
        /// when supplier is null or no manager is available; otherwise it returns whatever the
        /// manager gives.
        /// </summary>
        public static Address GetDefaultBillingAddress(Party supplier)
        {
            Address result = null;
            if (supplier != null)
            {
                IAddressManager addressManager = ManagerFactory.GetInstance().
                    GetManager<IAddressManager>();
                // Case this manager could not be retrieved.
                if (addressManager != null)
                {
                    result = addressManager.FindFirstBillingAddressByPartyId(supplier.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the billing address text and up to four sales taxes onto the order as values, so
        /// the order keeps them until this method runs again. The address's SalesTax, SalesTax1,
        /// SalesTax2 and SalesTax3 go into the order's slots 1 to 4, each paired with the matching
        /// SalesTaxType. A null order is ignored, and a null address clears all eighteen fields.
        /// </summary>
        public static void CopyFromBillingAddress(PurchaseOrder purchaseOrder, Address address)
        {
            if (purchaseOrder != null)
            {
                if (address != null)
                {
                    purchaseOrder.BillingAddressName = address.Name;
                    purchaseOrder.BillingAddress1 = address.Address1;
                    purchaseOrder.BillingAddress2 = address.Address2;
                    purchaseOrder.BillingAddressAlt = address.AddressAlt;
                    purchaseOrder.BillingAddressCity = address.City;
                    purchaseOrder.BillingAddressZipCode = address.ZipCode;
                    // A tax slot is filled only when both the tax and its type are non-null.
                    // Otherwise the slot's name, rate and description are all set to null. For
                    // example, a SalesTax with a null SalesTaxType leaves slot 1 empty.
                    if (address.SalesTax != null && address.SalesTaxType != null)
                    {
                        purchaseOrder.SalesTax1Name = address.SalesTax.Name;
                        purchaseOrder.SalesTax1Rate = address.SalesTax.Rate;
                        purchaseOrder.SalesTaxType1Description = address.SalesTaxType.Description;
                    }
                    else
                    {
                        purchaseOrder.SalesTax1Name = null;
                        purchaseOrder.SalesTax1Rate = null;
                        purchaseOrder.SalesTaxType1Description = null;
                    }
                    // The second slot reads SalesTax1 and SalesTaxType1, one index below the slot
                    // number. The third and fourth slots follow the same offset.
                    if (address.SalesTax1 != null && address.SalesTaxType1 != null)
                    {
                        purchaseOrder.SalesTax2Name = address.SalesTax1.Name;
                        purchaseOrder.SalesTax2Rate = address.SalesTax1.Rate;
                        purchaseOrder.SalesTaxType2Description = address.SalesTaxType1.Description;
                    }
                    else
                    {
                        purchaseOrder.SalesTax2Name = null;
                        purchaseOrder.SalesTax2Rate = null;
                        purchaseOrder.SalesTaxType2Description = null;
                    }
                    if (address.SalesTax2 != null && address.SalesTaxType2 != null)
                    {
                        purchaseOrder.SalesTax3Name = address.SalesTax2.Name;
                        purchaseOrder.SalesTax3Rate = address.SalesTax2.Rate;
                        purchaseOrder.SalesTaxType3Description = address.SalesTaxType2.Description;
                    }
                    else
                    {
                        purchaseOrder.SalesTax3Name = null;
                        purchaseOrder.SalesTax3Rate = null;
                        purchaseOrder.SalesTaxType3Description = null;
                    }
                    if (address.SalesTax3 != null && address.SalesTaxType3 != null)
                    {
                        purchaseOrder.SalesTax4Name = address.SalesTax3.Name;
                        purchaseOrder.SalesTax4Rate = address.SalesTax3.Rate;
                        purchaseOrder.SalesTaxType4Description = address.SalesTaxType3.Description;
                    }
                    else
                    {
                        purchaseOrder.SalesTax4Name = null;
                        purchaseOrder.SalesTax4Rate = null;
                        purchaseOrder.SalesTaxType4Description = null;
                    }
                }
                else
                {
                    // With no address, every billing text field and all four tax slots are
                    // emptied.
                    purchaseOrder.BillingAddressName = null;
                    purchaseOrder.BillingAddress1 = null;
                    purchaseOrder.BillingAddress2 = null;
                    purchaseOrder.BillingAddressAlt = null;
                    purchaseOrder.BillingAddressCity = null;
                    purchaseOrder.BillingAddressZipCode = null;
                    purchaseOrder.SalesTax1Name = null;
                    purchaseOrder.SalesTax1Rate = null;
                    purchaseOrder.SalesTaxType1Description = null;
                    purchaseOrder.SalesTax2Name = null;
                    purchaseOrder.SalesTax2Rate = null;
                    purchaseOrder.SalesTaxType2Description = null;
                    purchaseOrder.SalesTax3Name = null;
                    purchaseOrder.SalesTax3Rate = null;
                    purchaseOrder.SalesTaxType3Description = null;
                    purchaseOrder.SalesTax4Name = null;
                    purchaseOrder.SalesTax4Rate = null;
                    purchaseOrder.SalesTaxType4Description = null;
                }
            }
        }

        /// <summary>
        /// Receiving version of the billing copy, with the same field mapping and null handling
        /// except inside a tax slot. Name and rate are copied whenever the tax is present, and the
        /// type description is written only when the type is also present. If the type is null,
        /// that slot's description keeps its previous value instead of being cleared. For example,
        /// SalesTax present with SalesTaxType null gives slot 1 a new name and rate but leaves its
        /// description unchanged.
        /// </summary>
        public static void CopyFromBillingAddress(PurchaseOrderReceiving purchaseOrderReceiving, Address address)
        {
            if (purchaseOrderReceiving != null)
            {
                if (address != null)
                {
                    purchaseOrderReceiving.BillingAddressName = address.Name;
                    purchaseOrderReceiving.BillingAddress1 = address.Address1;
                    purchaseOrderReceiving.BillingAddress2 = address.Address2;
                    purchaseOrderReceiving.BillingAddressAlt = address.AddressAlt;
                    purchaseOrderReceiving.BillingAddressCity = address.City;
                    purchaseOrderReceiving.BillingAddressZipCode = address.ZipCode;
                    if (address.SalesTax != null)
                    {
                        purchaseOrderReceiving.SalesTax1Name = address.SalesTax.Name;
                        purchaseOrderReceiving.SalesTax1Rate = address.SalesTax.Rate;
                        if (address.SalesTaxType != null)
                        {
                            purchaseOrderReceiving.SalesTaxType1Description = address.SalesTaxType.Description;
                        }
                    }
                    else
                    {
                        // A null tax clears the whole slot, description included.
                        purchaseOrderReceiving.SalesTax1Name = null;
                        purchaseOrderReceiving.SalesTax1Rate = null;
                        purchaseOrderReceiving.SalesTaxType1Description = null;
                    }
                    if (address.SalesTax1 != null)
                    {
                        purchaseOrderReceiving.SalesTax2Name = address.SalesTax1.Name;
                        purchaseOrderReceiving.SalesTax2Rate = address.SalesTax1.Rate;
                        if (address.SalesTaxType1 != null)
                        {
                            purchaseOrderReceiving.SalesTaxType2Description = address.SalesTaxType1.Description;
                        }
                    }
                    else
                    {
                        purchaseOrderReceiving.SalesTax2Name = null;
                        purchaseOrderReceiving.SalesTax2Rate = null;
                        purchaseOrderReceiving.SalesTaxType2Description = null;
                    }
                    if (address.SalesTax2 != null)
                    {
                        purchaseOrderReceiving.SalesTax3Name = address.SalesTax2.Name;
                        purchaseOrderReceiving.SalesTax3Rate = address.SalesTax2.Rate;
                        if (address.SalesTaxType2 != null)
                        {
                            purchaseOrderReceiving.SalesTaxType3Description = address.SalesTaxType2.Description;
                        }
                    }
                    else
                    {
                        purchaseOrderReceiving.SalesTax3Name = null;
                        purchaseOrderReceiving.SalesTax3Rate = null;
                        purchaseOrderReceiving.SalesTaxType3Description = null;
                    }
                    if (address.SalesTax3 != null)
                    {
                        purchaseOrderReceiving.SalesTax4Name = address.SalesTax3.Name;
                        purchaseOrderReceiving.SalesTax4Rate = address.SalesTax3.Rate;
                        if (address.SalesTaxType3 != null)
                        {
                            purchaseOrderReceiving.SalesTaxType4Description = address.SalesTaxType3.Description;
                        }
                    }
                    else
                    {
                        purchaseOrderReceiving.SalesTax4Name = null;
                        purchaseOrderReceiving.SalesTax4Rate = null;
                        purchaseOrderReceiving.SalesTaxType4Description = null;
                    }
                }
                else
                {
                    purchaseOrderReceiving.BillingAddressName = null;
                    purchaseOrderReceiving.BillingAddress1 = null;
                    purchaseOrderReceiving.BillingAddress2 = null;
                    purchaseOrderReceiving.BillingAddressAlt = null;
                    purchaseOrderReceiving.BillingAddressCity = null;
                    purchaseOrderReceiving.BillingAddressZipCode = null;
                    purchaseOrderReceiving.SalesTax1Name = null;
                    purchaseOrderReceiving.SalesTax1Rate = null;
                    purchaseOrderReceiving.SalesTaxType1Description = null;
                    purchaseOrderReceiving.SalesTax2Name = null;
                    purchaseOrderReceiving.SalesTax2Rate = null;
                    purchaseOrderReceiving.SalesTaxType2Description = null;
                    purchaseOrderReceiving.SalesTax3Name = null;
                    purchaseOrderReceiving.SalesTax3Rate = null;
                    purchaseOrderReceiving.SalesTaxType3Description = null;
                    purchaseOrderReceiving.SalesTax4Name = null;
                    purchaseOrderReceiving.SalesTax4Rate = null;
                    purchaseOrderReceiving.SalesTaxType4Description = null;
                }
            }
        }

        /// <summary>
        /// Sets the order's division and replaces its shipping address with the division's first
        /// shipping address. A null division clears both the reference and the six shipping text
        /// fields. A null order is ignored.
        /// </summary>
        public static void CopyFromDivision(PurchaseOrder purchaseOrder, Division division)
        {
            if (purchaseOrder != null)
            {
                purchaseOrder.Division = division;
                if (division != null)
                {
                    // This overwrites any shipping address set earlier. Whichever of
                    // CopyFromDivision and CopyFromCustomer runs last decides the order's shipping
                    // address.
                    Address defaultShippingAddress = GetDefaultShippingAddress(division);
                    purchaseOrder.ShippingAddress = defaultShippingAddress;
                    CopyFromShippingAddress(purchaseOrder, defaultShippingAddress);
                }
                else
                {
                    Address defaultShippingAddress = null;
                    purchaseOrder.ShippingAddress = defaultShippingAddress;
                    CopyFromShippingAddress(purchaseOrder, defaultShippingAddress);
                }
            }
        }

        /// <summary>
        /// Looks up the division's first shipping address. It returns null when division is null or
        /// no address manager is available; otherwise it returns whatever the manager gives.
        /// </summary>
        public static Address GetDefaultShippingAddress(Division division)
        {
            Address result = null;
            if (division != null)
            {
                IAddressManager addressManager = ManagerFactory.GetInstance().
                    GetManager<IAddressManager>();
                // Case this manager could not be retrieved.
                if (addressManager != null)
                {
                    result = addressManager.FindFirstShippingAddressByDivisionId(division.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the six shipping text fields from the address, or clears all six when address is
        /// null. Tax fields are not touched here; on orders they come only from the billing
        /// address.
        /// </summary>
        public static void CopyFromShippingAddress(PurchaseOrder purchaseOrder, Address address)
        {
            if (purchaseOrder != null)
            {
                if (address != null)
                {
                    purchaseOrder.ShippingAddressName = address.Name;
                    purchaseOrder.ShippingAddress1 = address.Address1;
                    purchaseOrder.ShippingAddress2 = address.Address2;
                    purchaseOrder.ShippingAddressAlt = address.AddressAlt;
                    purchaseOrder.ShippingAddressCity = address.City;
                    purchaseOrder.ShippingAddressZipCode = address.ZipCode;
                }
                else
                {
                    purchaseOrder.ShippingAddressName = null;
                    purchaseOrder.ShippingAddress1 = null;
                    purchaseOrder.ShippingAddress2 = null;
                    purchaseOrder.ShippingAddressAlt = null;
                    purchaseOrder.ShippingAddressCity = null;
                    purchaseOrder.ShippingAddressZipCode = null;
                }
            }
        }

        /// <summary>
        /// Sets the customer and replaces the shipping address with the customer's first shipping
        /// address. A null customer clears the shipping fields instead of restoring the division's
        /// address; calling CopyFromDivision again brings that address back. ShipToCustomer is not
        /// changed here.
        /// </summary>
        public static void CopyFromCustomer(PurchaseOrder purchaseOrder, Party customer)
        {
            if (purchaseOrder != null)
            {
                purchaseOrder.Customer = customer;
                if (customer != null)
                {
                    Address defaultShippingAddress = GetDefaultShippingAddress(customer);
                    purchaseOrder.ShippingAddress = defaultShippingAddress;
                    CopyFromShippingAddress(purchaseOrder, defaultShippingAddress);
                }
                else
                {
                    Address defaultShippingAddress = null;
                    purchaseOrder.ShippingAddress = defaultShippingAddress;
                    CopyFromShippingAddress(purchaseOrder, defaultShippingAddress);
                }
            }
        }

        /// <summary>
        /// Party overload of GetDefaultShippingAddress. It searches by party id rather than
        /// division id and returns null in the same cases.
        /// </summary>
        public static Address GetDefaultShippingAddress(Party customer)
        {
            Address result = null;
            if (customer != null)
            {
                IAddressManager addressManager = ManagerFactory.GetInstance().
                    GetManager<IAddressManager>();
                // Case this manager could not be retrieved.
                if (addressManager != null)
                {
                    result = addressManager.FindFirstShippingAddressByPartyId(customer.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets only the requisitioner reference, and a null order is ignored. Unlike the other
        /// CopyFrom helpers, it fills or clears no related fields.
        /// </summary>
        public static void CopyFromRequisitioner(PurchaseOrder purchaseOrder, User requisitioner)
        {
            if (purchaseOrder != null)
            {
                purchaseOrder.Requisitioner = requisitioner;
            }
        }

        /// <summary>
        /// Same as CopyFromRequisitioner, but for the OrderBy user, which CreatePurchaseOrder sets
        /// to the current user.
        /// </summary>
        public static void CopyFromOrderBy(PurchaseOrder purchaseOrder, User orderBy)
        {
            if (purchaseOrder != null)
            {
                purchaseOrder.OrderBy = orderBy;
            }
        }

        /// <summary>
        /// Copies the item's identity, vendor data, stock sizes, unit set, purchase account and
        /// weight onto the line. Quantity and price are not touched, so ExtendedWeight is worked
        /// out only if Quantity was set before this call. Set the quantity first, or compute the
        /// weight again afterwards. A null line is ignored. A null item clears these fields and
        /// also resets PurchaseToJob to false.
        /// </summary>
        public static void CopyFromItem(PurchaseOrderLine purchaseOrderLine, Item item)
        {
            if (purchaseOrderLine != null)
            {
                purchaseOrderLine.Item = item;
                if (item != null)
                {
                    purchaseOrderLine.PartNumber = item.PartNumber;
                    purchaseOrderLine.Revision = item.Revision;
                    purchaseOrderLine.Description = item.Description;
                    purchaseOrderLine.SerialNumber = item.SerialNumber;
                    purchaseOrderLine.VendorPartNumber = item.VendorPartNumber;
                    // After this step VendorUnit is always positive: null, zero or negative item
                    // values become 1. For example, 0 gives 1, -2 gives 1 and 12 stays 12.
                    if (item.VendorUnit != null)
                    {
                        purchaseOrderLine.VendorUnit = (item.VendorUnit > 0) ? item.VendorUnit : 1;
                    }
                    else
                    {
                        purchaseOrderLine.VendorUnit = 1;
                    }
                    purchaseOrderLine.StockLength = item.StockLength;
                    purchaseOrderLine.StockWidth = item.StockWidth;
                    purchaseOrderLine.UnitOfMeasureSet = item.UnitOfMeasureSet;
                    // The line takes the item's PurchaseGeneralLedgerAccount, the same account the
                    // receiving-line CopyFromItem uses.
                    purchaseOrderLine.GeneralLedgerAccount = item.PurchaseGeneralLedgerAccount;
                    purchaseOrderLine.WeightPerPiece = item.Weight;
                    // For example, WeightPerPiece 2.5 and Quantity 4 give ExtendedWeight 10. If
                    // either value is null, ExtendedWeight keeps its previous value.
                    if (purchaseOrderLine.WeightPerPiece != null && purchaseOrderLine.Quantity != null)
                    {
                        purchaseOrderLine.ExtendedWeight = purchaseOrderLine.WeightPerPiece.Value * purchaseOrderLine.Quantity.Value;
                    }
                }
                else
                {
                    // With no item, the copied fields and ExtendedWeight are cleared and
                    // PurchaseToJob is set to false, while Quantity and Price stay as they were.
                    purchaseOrderLine.PartNumber = null;
                    purchaseOrderLine.PurchaseToJob = false;
                    purchaseOrderLine.Revision = null;
                    purchaseOrderLine.Description = null;
                    purchaseOrderLine.SerialNumber = null;
                    purchaseOrderLine.VendorPartNumber = null;
                    purchaseOrderLine.VendorUnit = null;
                    purchaseOrderLine.StockLength = null;
                    purchaseOrderLine.StockWidth = null;
                    purchaseOrderLine.UnitOfMeasureSet = null;
                    purchaseOrderLine.GeneralLedgerAccount = null;
                    purchaseOrderLine.WeightPerPiece = null;
                    purchaseOrderLine.ExtendedWeight = null;
                }
            }
        }

        #endregion PurchaseOrder methods

        #region PurchaseOrderReceiving methods

        /// <summary>
        /// Saves one receiving, using the same manager check and transaction pattern as
        /// SavePurchaseOrder.
        /// </summary>
        public static Boolean SavePurchaseOrderReceiving(PurchaseOrderReceiving purchaseOrderReceiving)
        {
            IPurchaseOrderReceivingManager purchaseOrderReceivingManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderReceivingManager>();
            // Case this manager could not be retrieved.
            if (purchaseOrderReceivingManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderReceivingManager.Save(purchaseOrderReceiving);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Returns a new receiving for the given supplier in the context's current division, with
        /// CreateDate and ReceiveDate both today. Approved, Exported, PaidInFull, Posted and
        /// CertificationsReceived are false, and ShowByHomeCurrency is true. context must not be
        /// null; supplier may be null. Billing, tax and purchase-order fields are not set here;
        /// CopyFromPurchaseOrder or CopyFromBillingAddress fills them.
        /// </summary>
        public static PurchaseOrderReceiving CreatePurchaseOrderReceiving(Party supplier, LorraniaUserContext context)
        {
            PurchaseOrderReceiving purchaseOrderReceiving = new PurchaseOrderReceiving();

            purchaseOrderReceiving = new PurchaseOrderReceiving();
            // Only the supplier reference is set. Unlike CopyFromSupplier for orders, no billing
            // address or tax lookup runs here.
            purchaseOrderReceiving.Supplier = supplier;
            purchaseOrderReceiving.Division = context.CurrentDivision;

            purchaseOrderReceiving.CreateDate = DateTime.Today;
            purchaseOrderReceiving.ReceiveDate = DateTime.Today;
            purchaseOrderReceiving.ShowByHomeCurrency = true;
            purchaseOrderReceiving.Approved = false;
            purchaseOrderReceiving.Exported = false;
            purchaseOrderReceiving.PaidInFull = false;
            purchaseOrderReceiving.Posted = false;
            purchaseOrderReceiving.CertificationsReceived = false;

            // The status is the cached receiving status with code "002", or null when the list
            // holds no such entry.
            purchaseOrderReceiving.PurchaseOrderReceivingStatus = CachedData.PurchaseOrderReceivingStatusList.Where(
                purchaseOrderReceivingStatus1 => purchaseOrderReceivingStatus1.Code == "002").FirstOrDefault();

            return purchaseOrderReceiving;
        }

        /// <summary>
        /// Deletes one receiving, using the same pattern as the other Delete methods.
        /// </summary>
        public static Boolean DeletePurchaseOrderReceiving(PurchaseOrderReceiving purchaseOrderReceiving)
        {
            IPurchaseOrderReceivingManager purchaseOrderReceivingManager = ManagerFactory.GetInstance().
                GetManager<IPurchaseOrderReceivingManager>();

            // Case this manager could not be retrieved.
            if (purchaseOrderReceivingManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderReceivingManager.Delete(purchaseOrderReceiving);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Makes a receiving mirror an order: division, supplier, billing address reference, terms,
        /// currency, the billing and tax snapshot fields, order number and the currency display
        /// flag. Values are read from the order's stored snapshot, not looked up again from the
        /// address, so the receiving matches the order as it stands. A null receiving is ignored. A
        /// null order clears all of these fields and sets ShowByHomeCurrency to false.
        /// </summary>
        public static void CopyFromPurchaseOrder(PurchaseOrderReceiving purchaseOrderReceiving, PurchaseOrder purchaseOrder)
        {
            if (purchaseOrderReceiving != null)
            {
                if (purchaseOrder != null)
                {
                    purchaseOrderReceiving.Division = purchaseOrder.Division;
                    purchaseOrderReceiving.Supplier = purchaseOrder.Supplier;
                    // The billing reference and its text fields are copied separately. The
                    // reference is not followed, so the text is exactly what the order holds.
                    purchaseOrderReceiving.BillingAddress = purchaseOrder.BillingAddress;
                    purchaseOrderReceiving.Term = purchaseOrder.Term;
                    purchaseOrderReceiving.CurrencyCode = purchaseOrder.CurrencyCode;
                    purchaseOrderReceiving.BillingAddressName = purchaseOrder.BillingAddressName;
                    purchaseOrderReceiving.BillingAddress1 = purchaseOrder.BillingAddress1;
                    purchaseOrderReceiving.BillingAddress2 = purchaseOrder.BillingAddress2;
                    purchaseOrderReceiving.BillingAddressAlt = purchaseOrder.BillingAddressAlt;
                    purchaseOrderReceiving.BillingAddressCity = purchaseOrder.BillingAddressCity;
                    purchaseOrderReceiving.BillingAddressZipCode = purchaseOrder.BillingAddressZipCode;
                    purchaseOrderReceiving.SalesTax1Name = purchaseOrder.SalesTax1Name;
                    purchaseOrderReceiving.SalesTax1Rate = purchaseOrder.SalesTax1Rate;
                    purchaseOrderReceiving.SalesTaxType1Description = purchaseOrder.SalesTaxType1Description;
                    purchaseOrderReceiving.SalesTax2Name = purchaseOrder.SalesTax2Name;
                    purchaseOrderReceiving.SalesTax2Rate = purchaseOrder.SalesTax2Rate;
                    purchaseOrderReceiving.SalesTaxType2Description = purchaseOrder.SalesTaxType2Description;
                    purchaseOrderReceiving.SalesTax3Name = purchaseOrder.SalesTax3Name;
                    purchaseOrderReceiving.SalesTax3Rate = purchaseOrder.SalesTax3Rate;
                    purchaseOrderReceiving.SalesTaxType3Description = purchaseOrder.SalesTaxType3Description;
                    purchaseOrderReceiving.SalesTax4Name = purchaseOrder.SalesTax4Name;
                    purchaseOrderReceiving.SalesTax4Rate = purchaseOrder.SalesTax4Rate;
                    purchaseOrderReceiving.SalesTaxType4Description = purchaseOrder.SalesTaxType4Description;
                    // The order number is copied as a value; this method stores no reference to
                    // the order object itself.
                    purchaseOrderReceiving.PurchaseOrderNumber = purchaseOrder.PurchaseOrderNumber;
                    purchaseOrderReceiving.ShowByHomeCurrency = purchaseOrder.ShowByHomeCurrency;
                }
                else
                {
                    purchaseOrderReceiving.Division = null;
                    purchaseOrderReceiving.Supplier = null;
                    purchaseOrderReceiving.BillingAddress = null;
                    purchaseOrderReceiving.Term = null;
                    purchaseOrderReceiving.CurrencyCode = null;
                    purchaseOrderReceiving.BillingAddressName = null;
                    purchaseOrderReceiving.BillingAddress1 = null;
                    purchaseOrderReceiving.BillingAddress2 = null;
                    purchaseOrderReceiving.BillingAddressAlt = null;
                    purchaseOrderReceiving.BillingAddressCity = null;
                    purchaseOrderReceiving.BillingAddressZipCode = null;
                    purchaseOrderReceiving.SalesTax1Name = null;
                    purchaseOrderReceiving.SalesTax1Rate = null;
                    purchaseOrderReceiving.SalesTaxType1Description = null;
                    purchaseOrderReceiving.SalesTax2Name = null;
                    purchaseOrderReceiving.SalesTax2Rate = null;
                    purchaseOrderReceiving.SalesTaxType2Description = null;
                    purchaseOrderReceiving.SalesTax3Name = null;
                    purchaseOrderReceiving.SalesTax3Rate = null;
                    purchaseOrderReceiving.SalesTaxType3Description = null;
                    purchaseOrderReceiving.SalesTax4Name = null;
                    purchaseOrderReceiving.SalesTax4Rate = null;
                    purchaseOrderReceiving.SalesTaxType4Description = null;
                    purchaseOrderReceiving.PurchaseOrderNumber = null;
                    // Clearing sets this flag to false, whereas CreatePurchaseOrderReceiving
                    // starts it as true.
                    purchaseOrderReceiving.ShowByHomeCurrency = false;
                }
            }
        }

        /// <summary>
        /// Sets only the supplier reference. Billing and tax fields are left as they are, so the
        /// receiving keeps its earlier billing snapshot until CopyFromBillingAddress or
        /// CopyFromPurchaseOrder runs.
        /// </summary>
        public static void CopyFromSupplier(PurchaseOrderReceiving purchaseOrderReceiving, Party supplier)
        {
            if (purchaseOrderReceiving != null)
            {
                purchaseOrderReceiving.Supplier = supplier;
            }
        }

        #endregion PurchaseOrderReceiving methods

        #region PurchaseOrderReceivingLine methods

        /// <summary>
        /// Builds an unsaved receiving line for a quantity received against one purchase order
        /// line. It copies identity, prices, amounts and flags from that line and splits the
        /// quantity over the line's requirements. It returns null when no inventory location
        /// manager is available. purchaseOrder is used only for its number and may be null. A
        /// non-null purchaseOrderLine must carry an Item, because the item's Id is read for the
        /// default receiving location lookup.
        /// </summary>
        public static PurchaseOrderReceivingLine CreatePurchaseOrderReceivingLine(PurchaseOrder purchaseOrder, PurchaseOrderLine purchaseOrderLine, decimal quantityToReceive, string lotNumber)
        {
            IItemInventoryLocationManager itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            // This check runs before anything is built, so an absent manager gives null rather
            // than a half-filled line. Callers have to handle a null result.
            if (itemInventoryLocationManager == null)
            {
                return null;
            }
            PurchaseOrderReceivingLine result = new PurchaseOrderReceivingLine();

            // DateTime.Now.Date is the same local date as DateTime.Today, which the other Create
            // methods use.
            result.ReceiveDate = DateTime.Now.Date;
            result.LotNumber = lotNumber;
            if (purchaseOrder != null)
            {
                result.PurchaseOrderNumber = purchaseOrder.PurchaseOrderNumber;
            }
            if (purchaseOrderLine != null)
            {
                Item item = purchaseOrderLine.Item;
                result.Item = item;
                result.UnitOfMeasureSet = purchaseOrderLine.UnitOfMeasureSet;
                result.GeneralLedgerAccount = purchaseOrderLine.GeneralLedgerAccount;
                // The default receiving location is looked up for each item. If the manager
                // returns null, the line has no location.
                ItemInventoryLocation defaultReceivingItemInventoryLocation =
                    itemInventoryLocationManager.FindDefaultReceivingByItemId(item.Id);
                result.ItemInventoryLocation = defaultReceivingItemInventoryLocation;
                result.PurchaseOrderLine = purchaseOrderLine;
                // The status is the cached receiving line status with code "002", or null when no
                // entry matches.
                result.PurchaseOrderReceivingLineStatus = CachedData.PurchaseOrderReceivingLineStatusList.Where(
                    purchaseOrderReceivingLineStatus1 => purchaseOrderReceivingLineStatus1.Code == "002").FirstOrDefault();
                result.DueDate = purchaseOrderLine.RequiredDate;
                result.LineReferenceNumber = purchaseOrderLine.LineReferenceNumber;
                result.PartNumber = purchaseOrderLine.PartNumber;
                result.Revision = purchaseOrderLine.Revision;
                result.Description = purchaseOrderLine.Description;
                result.VendorPartNumber = purchaseOrderLine.VendorPartNumber;
                result.SerialNumber = purchaseOrderLine.SerialNumber;
                result.StockWidth = purchaseOrderLine.StockWidth;
                result.StockLength = purchaseOrderLine.StockLength;
                result.VendorUnit = purchaseOrderLine.VendorUnit;
                result.DueDate = purchaseOrderLine.RequiredDate;
                // QuantityOrdered holds the line's ordered quantity, and Quantity holds the amount
                // received now. The method does not compare the two.
                result.QuantityOrdered = purchaseOrderLine.Quantity;
                result.Quantity = quantityToReceive;
                result.Price = purchaseOrderLine.Price;
                result.MiscellaneousAmount1 = purchaseOrderLine.MiscellaneousAmount1;
                result.MiscellaneousAmount2 = purchaseOrderLine.MiscellaneousAmount2;
                result.MiscellaneousAmount3 = purchaseOrderLine.MiscellaneousAmount3;
                result.TotalMiscellaneousAmount = purchaseOrderLine.TotalMiscellaneousAmount;
                result.ForeignCurrencyPrice = purchaseOrderLine.ForeignCurrencyPrice;
                result.ForeignCurrencyMiscellaneousAmount1 = purchaseOrderLine.ForeignCurrencyMiscellaneousAmount1;
                result.ForeignCurrencyMiscellaneousAmount2 = purchaseOrderLine.ForeignCurrencyMiscellaneousAmount2;
                result.ForeignCurrencyMiscellaneousAmount3 = purchaseOrderLine.ForeignCurrencyMiscellaneousAmount3;
                result.ForeignCurrencyTotalMiscellaneousAmount = purchaseOrderLine.ForeignCurrencyTotalMiscellaneousAmount;
                result.RejectedQuantity = 0;
                // The line's nullable flags are turned into plain values, with null read as false.
                result.CertificationsRequired = purchaseOrderLine.CertificationsRequired ?? false;
                result.LotPrice = purchaseOrderLine.LotPrice ?? false;
                result.PurchaseToJob = purchaseOrderLine.PurchaseToJob ?? false;
                result.Taxable = purchaseOrderLine.Taxable ?? false;
                result.GotCertificate = false;
                result.Inspected = false;
                result.Posted = false;
                result.Rejected = false;

                #region PurchaseOrderReceivingLineRequirement methods

                // The requirement split runs only when the line has at least one requirement;
                // otherwise this method never assigns PurchaseOrderReceivingLineRequirementList.
                // Each requirement gets a receiving requirement linked back to this line and to
                // the requirement's Id.
                if (purchaseOrderLine.PurchaseOrderLineRequirementList != null && purchaseOrderLine.PurchaseOrderLineRequirementList.Count > 0)
                {
                    result.PurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();
                    int purchaseOrderLineRequirementList_Count = purchaseOrderLine.PurchaseOrderLineRequirementList.Count;
                    // The quantity still to hand out. It shrinks as earlier requirements take
                    // their pending share.
                    decimal quantityToReceiveTotal = quantityToReceive;
                    for (int i = 0; i < purchaseOrderLineRequirementList_Count; i++)
                    {
                        PurchaseOrderLineRequirement purchaseOrderLineRequirement1 =
                            purchaseOrderLine.PurchaseOrderLineRequirementList[i];
                        PurchaseOrderReceivingLineRequirement purchaseOrderReceivingLineRequirement =
                            new PurchaseOrderReceivingLineRequirement();
                        purchaseOrderReceivingLineRequirement.Description = purchaseOrderLineRequirement1.Description;
                        purchaseOrderReceivingLineRequirement.ItemFK = purchaseOrderLineRequirement1.ItemFK;
                        purchaseOrderReceivingLineRequirement.PartNumber = purchaseOrderLineRequirement1.PartNumber;
                        purchaseOrderReceivingLineRequirement.PurchaseOrderLineRequirementFK = purchaseOrderLineRequirement1.Id;
                        purchaseOrderReceivingLineRequirement.PurchaseOrderReceivingLine = result;
                        // A null requirement quantity becomes 0, so the pending amount below is
                        // never computed from null.
                        if (purchaseOrderLineRequirement1.Quantity == null)
                        {
                            purchaseOrderReceivingLineRequirement.Quantity = 0;
                        }
                        else
                        {
                            purchaseOrderReceivingLineRequirement.Quantity = purchaseOrderLineRequirement1.Quantity;
                        }
                        purchaseOrderReceivingLineRequirement.Revision = purchaseOrderLineRequirement1.Revision;
                        purchaseOrderReceivingLineRequirement.WorkOrderAssemblyFK = purchaseOrderLineRequirement1.WorkOrderAssemblyFK;
                        purchaseOrderReceivingLineRequirement.WorkOrderNumber = purchaseOrderLineRequirement1.WorkOrderNumber;
                        // Pending is the quantity minus what was already received, with a null
                        // received value read as 0. For example, Quantity 6 and Received 2 give a
                        // pending amount of 4.
                        decimal received = purchaseOrderLineRequirement1.Received == null ? 0 : purchaseOrderLineRequirement1.Received.Value;
                        decimal quantityPending = (purchaseOrderReceivingLineRequirement.Quantity - received).Value;
                        // Once the remaining quantity reaches 0, every later requirement records 0
                        // received.
                        if (quantityToReceiveTotal == 0)
                        {
                            purchaseOrderReceivingLineRequirement.Received = quantityToReceiveTotal;
                        }
                        else if (purchaseOrderLineRequirementList_Count == i + 1)
                        {
                            // The last requirement takes everything still left, even beyond its
                            // pending amount. For example, receiving 10 over pending amounts 2 and
                            // 3 gives 2 to the first requirement and 8 to the last.
                            purchaseOrderReceivingLineRequirement.Received = quantityToReceiveTotal;
                        }
                        else if (quantityPending > quantityToReceiveTotal)
                        {
                            // The remaining quantity fits inside this requirement's pending
                            // amount, so this requirement takes all of it and the ones after it
                            // get 0.
                            purchaseOrderReceivingLineRequirement.Received = quantityToReceiveTotal;
                            quantityToReceiveTotal = 0;
                        }
                        else 
                        {
                            // Otherwise the requirement is filled up to its pending amount and the
                            // rest carries on. For example, receiving 10 over pending amounts 4, 5
                            // and 3 gives 4, then 5, then the last takes the remaining 1. When the
                            // pending amount exactly equals the remainder, this branch runs and
                            // leaves 0 for the rest.
                            purchaseOrderReceivingLineRequirement.Received = quantityPending;
                            quantityToReceiveTotal = quantityToReceiveTotal - quantityPending;
                        }
                        // Requirements are added in the same order as the purchase order line's
                        // list, which is the order the split above follows.
                        result.AddPurchaseOrderReceivingLineRequirementList(purchaseOrderReceivingLineRequirement);
                    }
                }

                #endregion PurchaseOrderReceivingLineRequirement methods
            }
            else
            {
                // Without a purchase order line, the result keeps only its receive date, lot
                // number and, if an order was given, the order number. quantityToReceive is
                // dropped because Quantity is set to null, and no status or location is assigned.
                result.Item = null;
                result.UnitOfMeasureSet = null;
                result.GeneralLedgerAccount = null;
                result.ItemInventoryLocation = null;
                result.PurchaseOrderLine = null;
                result.PurchaseOrderReceivingLineStatus = null;
                result.LineReferenceNumber = null;
                result.PartNumber = null;
                result.Revision = null;
                result.Description = null;
                result.VendorPartNumber = null;
                result.SerialNumber = null;
                result.StockWidth = null;
                result.StockLength = null;
                result.VendorUnit = null;
                result.DueDate = null;
                result.Quantity = null;
                result.Price = null;
                result.MiscellaneousAmount1 = null;
                result.MiscellaneousAmount2 = null;
                result.MiscellaneousAmount3 = null;
                result.TotalMiscellaneousAmount = null;
                result.ForeignCurrencyPrice = null;
                result.ForeignCurrencyMiscellaneousAmount1 = null;
                result.ForeignCurrencyMiscellaneousAmount2 = null;
                result.ForeignCurrencyMiscellaneousAmount3 = null;
                result.ForeignCurrencyTotalMiscellaneousAmount = null;
                result.Taxable = false;
                result.LotPrice = false;
                result.GotCertificate = false;
                result.CertificationsRequired = false;
                result.Inspected = false;
                result.Rejected = false;
                result.RejectedQuantity = null;
                result.Posted = false;
            }

            return result;
        }

        /// <summary>
        /// Builds an unsaved receiving line straight from an item, with no purchase order line and
        /// no order number. It returns null when no inventory location manager is available. A null
        /// item gives a line with its fields cleared and a null quantity.
        /// </summary>
        public static PurchaseOrderReceivingLine CreatePurchaseOrderReceivingLine(Item item, decimal quantityToReceive, string lotNumber)
        {
            IItemInventoryLocationManager itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (itemInventoryLocationManager == null)
            {
                return null;
            }
            PurchaseOrderReceivingLine result = new PurchaseOrderReceivingLine();

            result.ReceiveDate = DateTime.Now.Date;
            result.LotNumber = lotNumber;
            if (item != null)
            {
                result.Item = item;
                result.UnitOfMeasureSet = item.UnitOfMeasureSet;
                // This uses the item's GeneralLedgerAccount1, not the purchase account the
                // CopyFromItem helpers use. A line built here and later updated by CopyFromItem
                // can therefore end up with a different account.
                result.GeneralLedgerAccount = item.GeneralLedgerAccount1;
                ItemInventoryLocation defaultReceivingItemInventoryLocation =
                    itemInventoryLocationManager.FindDefaultReceivingByItemId(item.Id);
                result.ItemInventoryLocation = defaultReceivingItemInventoryLocation;
                result.PurchaseOrderReceivingLineStatus = CachedData.PurchaseOrderReceivingLineStatusList.Where(
                    purchaseOrderReceivingLineStatus1 => purchaseOrderReceivingLineStatus1.Code == "002").FirstOrDefault();
                result.PartNumber = item.PartNumber;
                // PurchaseToJob comes from the item, with null read as false. The line-based
                // overload takes it from the purchase order line instead.
                result.PurchaseToJob = item.PurchaseToJob ?? false;
                result.Revision = item.Revision;
                result.Description = item.Description;
                result.VendorPartNumber = item.VendorPartNumber;
                result.SerialNumber = item.SerialNumber;
                result.StockWidth = item.StockWidth;
                result.StockLength = item.StockLength;
                // Same VendorUnit rule as CopyFromItem: a null, zero or negative value becomes 1.
                if (item.VendorUnit != null)
                {
                    result.VendorUnit = (item.VendorUnit > 0) ? item.VendorUnit : 1;
                }
                else
                {
                    result.VendorUnit = 1;
                }
                result.Quantity = quantityToReceive;
                // Price and RejectedQuantity start at 0. There is no order line to copy
                // miscellaneous or foreign-currency amounts from, so those are not assigned in
                // this branch.
                result.Price = 0;
                result.RejectedQuantity = 0;
                result.CertificationsRequired = false;
                result.GotCertificate = false;
                result.Inspected = false;
                result.LotPrice = false;
                result.Posted = false;
                result.Rejected = false;
                result.Taxable = false;
            }
            else
            {
                // With no item, every copied field is cleared, Quantity is null and all flags are
                // false, so quantityToReceive is dropped.
                result.Item = null;
                result.UnitOfMeasureSet = null;
                result.GeneralLedgerAccount = null;
                result.ItemInventoryLocation = null;
                result.PurchaseOrderLine = null;
                result.PurchaseOrderReceivingLineStatus = null;
                result.PartNumber = null;
                result.Revision = null;
                result.Description = null;
                result.VendorPartNumber = null;
                result.SerialNumber = null;
                result.StockWidth = null;
                result.StockLength = null;
                result.VendorUnit = null;
                result.Quantity = null;
                result.Price = null;
                result.MiscellaneousAmount1 = null;
                result.MiscellaneousAmount2 = null;
                result.MiscellaneousAmount3 = null;
                result.TotalMiscellaneousAmount = null;
                result.ForeignCurrencyPrice = null;
                result.ForeignCurrencyMiscellaneousAmount1 = null;
                result.ForeignCurrencyMiscellaneousAmount2 = null;
                result.ForeignCurrencyMiscellaneousAmount3 = null;
                result.ForeignCurrencyTotalMiscellaneousAmount = null;
                result.CertificationsRequired = false;
                result.GotCertificate = false;
                result.Inspected = false;
                result.LotPrice = false;
                result.Posted = false;
                result.PurchaseToJob = false;
                result.Rejected = false;
                result.Taxable = false;
            }

            return result;
        }

        /// <summary>
        /// Saves one receiving line, using the same manager check and transaction pattern as
        /// SavePurchaseOrder.
        /// </summary>
        public static Boolean SavePurchaseOrderReceivingLine(PurchaseOrderReceivingLine purchaseOrderReceivingLine)
        {
            IPurchaseOrderReceivingLineManager purchaseOrderReceivingLineManager =
                ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();
            // Case this manager could not be retrieved.
            if (purchaseOrderReceivingLineManager == null)
            {
                return false;
            }

            using (LorraniaTransaction tx = new LorraniaTransaction())
            {
                purchaseOrderReceivingLineManager.Save(purchaseOrderReceivingLine);
                tx.Complete();
            }

            return true;
        }

        /// <summary>
        /// Receiving-line version of the purchase order line CopyFromItem. It copies the same item
        /// fields and uses the same VendorUnit rule, but does no weight calculation. Quantity,
        /// Price and PurchaseToJob are never touched, even when item is null. A null line is
        /// ignored.
        /// </summary>
        public static void CopyFromItem(PurchaseOrderReceivingLine purchaseOrderReceivingLine, Item item)
        {
            if (purchaseOrderReceivingLine != null)
            {
                purchaseOrderReceivingLine.Item = item;
                if (item != null)
                {
                    purchaseOrderReceivingLine.PartNumber = item.PartNumber;
                    purchaseOrderReceivingLine.Revision = item.Revision;
                    purchaseOrderReceivingLine.Description = item.Description;
                    purchaseOrderReceivingLine.SerialNumber = item.SerialNumber;
                    purchaseOrderReceivingLine.VendorPartNumber = item.VendorPartNumber;
                    if (item.VendorUnit != null)
                    {
                        purchaseOrderReceivingLine.VendorUnit = (item.VendorUnit > 0) ? item.VendorUnit : 1;
                    }
                    else
                    {
                        purchaseOrderReceivingLine.VendorUnit = 1;
                    }
                    purchaseOrderReceivingLine.StockLength = item.StockLength;
                    purchaseOrderReceivingLine.StockWidth = item.StockWidth;
                    purchaseOrderReceivingLine.UnitOfMeasureSet = item.UnitOfMeasureSet;
                    // Uses the item's purchase account, which differs from the
                    // GeneralLedgerAccount1 chosen by the item-based
                    // CreatePurchaseOrderReceivingLine.
                    purchaseOrderReceivingLine.GeneralLedgerAccount = item.PurchaseGeneralLedgerAccount;
                }
                else
                {
                    // With no item, the identity, vendor, size, unit set and account fields are
                    // cleared. Flags, quantity and the link to any purchase order line stay as
                    // they were.
                    purchaseOrderReceivingLine.PartNumber = null;
                    purchaseOrderReceivingLine.Revision = null;
                    purchaseOrderReceivingLine.Description = null;
                    purchaseOrderReceivingLine.SerialNumber = null;
                    purchaseOrderReceivingLine.VendorPartNumber = null;
                    purchaseOrderReceivingLine.VendorUnit = null;
                    purchaseOrderReceivingLine.StockLength = null;
                    purchaseOrderReceivingLine.StockWidth = null;
                    purchaseOrderReceivingLine.UnitOfMeasureSet = null;
                    purchaseOrderReceivingLine.GeneralLedgerAccount = null;
                }
            }
        }

        #endregion PurchaseOrderReceivingLine methods
    }
}
