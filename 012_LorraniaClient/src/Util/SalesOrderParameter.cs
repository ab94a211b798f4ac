/*
 * Builds sales orders, sales order lines and line lots with default values and fills them with
 * customer, address, tax and item data. It also recalculates line totals, saves records inside
 * LorraniaTransaction scopes, and explodes kit lines into component lines. Managers come from
 * ManagerFactory, and lookups by code come from the CachedData lists. The usual path is
 * CreateSalesOrder, then CopyFromCustomer, then SaveSalesOrder; CreateSalesOrderLine runs
 * CopyFromItem and then the line overload of CopyFromCustomer, which uses
 * GetDefaultShippingAddress and CopyFromShippingAddress. The static operations never read the
 * instance's SalesOrder or User properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using CysaVio.Utilities;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Instances only carry a SalesOrder and a User through their properties; every operation below
    /// is static and takes its inputs as parameters.
    /// </summary>
    public class SalesOrderParameter {
        #region Fields

        /// <summary>
        /// Backing fields for the two properties; they start null and nothing in this class assigns
        /// them except the property setters.
        /// </summary>
        private SalesOrder _salesOrder;
        private User _user;

        #endregion Fields

        #region Properties

        public SalesOrder SalesOrder {
            get { return _salesOrder; }
            set { _salesOrder = value; }
        }

        public User User {
            get { return _user; }
            set { _user = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves both properties null; callers assign them after construction.
        /// </summary>
        public SalesOrderParameter()
        {}

        #endregion Constructors

        #region Operations

        #region SalesOrder

        #region Creation & Copy

        /// <summary>
        /// Create sales order.
        /// </summary>
        /// <param name="user">Lorrania user context.</param>
        /// <param name="isRMA">Returns a RMA or not.</param>
        /// <returns>SalesOrder instance.</returns>
        public static SalesOrder CreateSalesOrder(LorraniaUserContext user, bool isRMA)
        {
            // The discount and the status are found by code in the cached lists; FirstOrDefault
            // yields null when no entry matches, so Discount or SalesOrderStatus can be null. user
            // must be non-null because CurrentDivision is read from it. CreateDate uses
            // DateTime.Today (time at midnight), while lines use DateTime.Now. Customer, addresses
            // and buyer are left unset; CopyFromCustomer fills them.
            var salesOrder = new SalesOrder
            {
                ChangeNo = 0,
                ChargeFreight = false,
                CodPrepayedFlag = false,
                Comment = string.Empty,
                CreateDate = DateTime.Today,
                DepositAmount = 0m,
                DepositAmountApplied = 0m,
                Discount = CachedData.DiscountList.Where(discount1 => discount1.Code == "Default").FirstOrDefault(),
                DiscountPercentage = 0m,
                Division = user.CurrentDivision,
                EdiOrder = false,
                ExpediterNumber = 0,
                FreightOnBoard = string.Empty,
                ManufacturingNotes = string.Empty,
                LORRANIAExchangeOrder = false,
                ReceivedPurchaseOrder = false,
                RMA = isRMA,
                PurchaseOrderNumber = string.Empty,
                SalesOrderStatus = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "002").FirstOrDefault(),
                ShippingNotes = string.Empty,
                Text = string.Empty,
                UserDefinedPO = string.Empty
            };

            return salesOrder;
        }
        
        /// <summary>
        /// Copy from customer to sales order.
        /// </summary>
        /// <param name="salesOrder">Sales order instance.</param>
        /// <param name="customer">Customer instance.</param>
        /// <param name="division">Division instance.</param>
        public static SalesOrder CopyFromCustomer(SalesOrder salesOrder, Party customer, Division division) {
            // A null order is handed back as is, so callers may chain the result without a null
            // check of their own.
            if (salesOrder == null)
                return salesOrder;

            // The customer reference is assigned before branching, so passing null also detaches
            // any earlier customer.
            salesOrder.Customer = customer;

            // With no customer, every customer-derived field is cleared, including the Discount
            // that CreateSalesOrder picked from the cache.
            if (customer == null) {
                salesOrder.CurrencyCode = null;
                salesOrder.Discount = null;
                salesOrder.ShipVia = null;
                salesOrder.Term = null;

                // default(Address) is null, so this sets the reference to null and
                // CopyFromBillingAddress clears all flattened billing fields.
                var address = default(Address);
                salesOrder.BillingAddress = address;
                CopyFromBillingAddress(salesOrder, address);

                var shippingAddress = default(Address);
                salesOrder.ShippingAddress = shippingAddress;
                CopyFromShippingAddress(salesOrder, shippingAddress);

                // A null buyer makes CopyFromBuyer clear Buyer.
                var defaultBuyer = default(Party);
                CopyFromBuyer(salesOrder, defaultBuyer);
            }
            else {
                // Values are copied as they are, so a customer without a discount replaces the
                // cached "Default" discount with null.
                salesOrder.CurrencyCode = customer.CurrencyCode;
                salesOrder.Discount = customer.Discount;
                salesOrder.ShipVia = customer.ShipVia;
                salesOrder.Term = customer.Term;

                // The reference and the flattened copy are set together; when the manager finds no
                // billing address, both end up null.
                var address = GetDefaultBillingAddress(customer);
                salesOrder.BillingAddress = address;
                CopyFromBillingAddress(salesOrder, address);

                // The shipping address also carries the four tax slots, which
                // CopyFromShippingAddress copies onto the order.
                var shippingAddress = GetDefaultShippingAddress(customer);
                salesOrder.ShippingAddress = shippingAddress;
                CopyFromShippingAddress(salesOrder, shippingAddress);

                // GetDefaultBuyer returns null when division is null, so a missing division clears
                // Buyer even when a customer is given.
                var defaultBuyer = GetDefaultBuyer(customer, division);
                CopyFromBuyer(salesOrder, defaultBuyer);
            }

            return salesOrder;
        }

        /// <summary>
        /// Returns null when customer is null or no IAddressManager is available; otherwise returns
        /// whatever FindFirstBillingAddressByPartyId gives for customer.Id, which may also be null.
        /// </summary>
        public static Address GetDefaultBillingAddress(Party customer) {
            Address address = null;

            if (customer != null) {
                var addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();

                if (addressManager != null)
                    address = addressManager.FindFirstBillingAddressByPartyId(customer.Id);
            }

            return address;
        }

        /// <summary>
        /// Copies six address fields onto the order's billing columns, or sets all six to null when
        /// address is null; a null order is ignored. The BillingAddress reference itself is not set
        /// here, so callers assign it first, as CopyFromCustomer does.
        /// </summary>
        public static void CopyFromBillingAddress(SalesOrder salesOrder, Address address) {
            if (salesOrder != null) {
                if (address != null) {
                    salesOrder.BillingAddressName = address.Name;
                    salesOrder.BillingAddress1 = address.Address1;
                    salesOrder.BillingAddress2 = address.Address2;
                    salesOrder.BillingAddressAlt = address.AddressAlt;
                    salesOrder.BillingAddressCity = address.City;
                    salesOrder.BillingAddressZipCode = address.ZipCode;
                }
                else {
                    salesOrder.BillingAddressName = null;
                    salesOrder.BillingAddress1 = null;
                    salesOrder.BillingAddress2 = null;
                    salesOrder.BillingAddressAlt = null;
                    salesOrder.BillingAddressCity = null;
                    salesOrder.BillingAddressZipCode = null;
                }
            }
        }

        /// <summary>
        /// Same pattern as GetDefaultBillingAddress, but using FindDefaultShippingAddressByPartyId;
        /// the order and the line overloads of CopyFromCustomer both use it.
        /// </summary>
        public static Address GetDefaultShippingAddress(Party customer) {
            Address address = null;

            if (customer != null) {
                var addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();

                if (addressManager != null)
                    address = addressManager.FindDefaultShippingAddressByPartyId(customer.Id);
            }

            return address;
        }

        /// <summary>
        /// Flattens the address and up to four tax entries onto the order. Address tax references
        /// SalesTax, SalesTax1, SalesTax2 and SalesTax3 fill order slots 1 to 4. Each slot takes
        /// its type description from the SalesTaxType of the same suffix: a tax without a type gets
        /// string.Empty, while a missing tax leaves the whole slot null. For example, an address
        /// whose SalesTax is set with SalesTaxType null gives SalesTax1Name and SalesTax1Rate
        /// values and an empty SalesTaxType1Description.
        /// </summary>
        public static void CopyFromShippingAddress(SalesOrder salesOrder, Address address) {
            if (salesOrder != null) {
                if (address != null) {
                    salesOrder.ShippingAddressName = address.Name;
                    salesOrder.ShippingAddress1 = address.Address1;
                    salesOrder.ShippingAddress2 = address.Address2;
                    salesOrder.ShippingAddressAlt = address.AddressAlt;
                    salesOrder.ShippingAddressCity = address.City;
                    salesOrder.ShippingAddressZipCode = address.ZipCode;

                    // Slot 1 on the order comes from the unsuffixed SalesTax and SalesTaxType.
                    if (address.SalesTax != null) {
                        salesOrder.SalesTax1Name = address.SalesTax.Name;
                        salesOrder.SalesTax1Rate = address.SalesTax.Rate;
                        salesOrder.SalesTaxType1Description = address.SalesTaxType != null ? address.SalesTaxType.Description : string.Empty;
                    }
                    else {
                        salesOrder.SalesTax1Name = null;
                        salesOrder.SalesTax1Rate = null;
                        salesOrder.SalesTaxType1Description = null;
                    }
                    // The address's SalesTax1 fills slot 2, so the suffixes are offset by one
                    // between address and order.
                    if (address.SalesTax1 != null) {
                        salesOrder.SalesTax2Name = address.SalesTax1.Name;
                        salesOrder.SalesTax2Rate = address.SalesTax1.Rate;
                        salesOrder.SalesTaxType2Description = address.SalesTaxType1 != null ? address.SalesTaxType1.Description : string.Empty;
                    }
                    else {
                        salesOrder.SalesTax2Name = null;
                        salesOrder.SalesTax2Rate = null;
                        salesOrder.SalesTaxType2Description = null;
                    }
                    // SalesTax2 on the address fills slot 3.
                    if (address.SalesTax2 != null) {
                        salesOrder.SalesTax3Name = address.SalesTax2.Name;
                        salesOrder.SalesTax3Rate = address.SalesTax2.Rate;
                        salesOrder.SalesTaxType3Description = address.SalesTaxType2 != null ? address.SalesTaxType2.Description : string.Empty;
                    }
                    else {
                        salesOrder.SalesTax3Name = null;
                        salesOrder.SalesTax3Rate = null;
                        salesOrder.SalesTaxType3Description = null;
                    }
                    // SalesTax3 on the address fills slot 4.
                    if (address.SalesTax3 != null) {
                        salesOrder.SalesTax4Name = address.SalesTax3.Name;
                        salesOrder.SalesTax4Rate = address.SalesTax3.Rate;
                        salesOrder.SalesTaxType4Description = address.SalesTaxType3 != null ? address.SalesTaxType3.Description : string.Empty;
                    }
                    else {
                        salesOrder.SalesTax4Name = null;
                        salesOrder.SalesTax4Rate = null;
                        salesOrder.SalesTaxType4Description = null;
                    }
                }
                else {
                    // Without an address, all six address fields and all twelve tax fields are set
                    // to null, so no tax from an earlier address is left behind.
                    salesOrder.ShippingAddressName = null;
                    salesOrder.ShippingAddress1 = null;
                    salesOrder.ShippingAddress2 = null;
                    salesOrder.ShippingAddressAlt = null;
                    salesOrder.ShippingAddressCity = null;
                    salesOrder.ShippingAddressZipCode = null;
                    salesOrder.SalesTax1Name = null;
                    salesOrder.SalesTax1Rate = null;
                    salesOrder.SalesTaxType1Description = null;
                    salesOrder.SalesTax2Name = null;
                    salesOrder.SalesTax2Rate = null;
                    salesOrder.SalesTaxType2Description = null;
                    salesOrder.SalesTax3Name = null;
                    salesOrder.SalesTax3Rate = null;
                    salesOrder.SalesTaxType3Description = null;
                    salesOrder.SalesTax4Name = null;
                    salesOrder.SalesTax4Rate = null;
                    salesOrder.SalesTaxType4Description = null;
                }
            }
        }

        /// <summary>
        /// Returns null unless customer and division are both non-null and an IPartyManager is
        /// available. The lookup is keyed only by customer.Id; division only gates whether a lookup
        /// happens.
        /// </summary>
        public static Party GetDefaultSalesperson(Party customer, Division division) {
            Party defaultSalesPerson = null;

            if (customer != null && division != null) {
                var partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

                if (partyManager != null)
                    if (customer != null)
                        defaultSalesPerson = partyManager.FindDefaultSalespersonByPartyId(customer.Id);
            }

            return defaultSalesPerson;
        }

        /// <summary>
        /// Same gating as GetDefaultSalesperson: customer and division must both be non-null, and
        /// only customer.Id goes to FindDefaultBuyerByPartyId.
        /// </summary>
        public static Party GetDefaultBuyer(Party customer, Division division) {
            Party defaultBuyer = null;

            if (customer != null && division != null) {
                var partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

                if (partyManager != null)
                    defaultBuyer = partyManager.FindDefaultBuyerByPartyId(customer.Id);
            }

            return defaultBuyer;
        }

        /// <summary>
        /// A null buyer clears Buyer; a null order is ignored.
        /// </summary>
        public static void CopyFromBuyer(SalesOrder salesOrder, Party buyer) {
            if (salesOrder != null)
                salesOrder.Buyer = buyer;
        }

        #endregion Creation & Copy

        #region Save

        /// <summary>
        /// Returns without saving anything if any of the three managers is unavailable. salesOrder
        /// must be non-null because its Customer is read right away. For a new order with a
        /// customer, salesperson links are built from the customer's defaults before the
        /// transaction opens, and then the order and the links are saved together.
        /// </summary>
        public static void SaveSalesOrder(SalesOrder salesOrder) {
            var salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            var salesOrderSalespersonManager = ManagerFactory.GetInstance().GetManager<ISalesOrderSalespersonManager>();
            var partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
            if (salesOrderManager == null || salesOrderSalespersonManager == null || partySalespersonManager == null)
                return;

            #region SalesOrderSalesperson

            // The list stays empty for existing orders or orders without a customer, so saving
            // such an order adds no salesperson links.
            var salesOrderSalespersonList = new List<SalesOrderSalesperson>();
            var customer = salesOrder.Customer;
            // IsNew is read here, before the order is saved below.
            if (salesOrder.IsNew && customer != null) {
                var defaultPartySalespersonList = partySalespersonManager.FindDefaultByPartyId(customer.Id);
                if (defaultPartySalespersonList != null) {
                    for (int i = 0; i < defaultPartySalespersonList.Count; i++) {
                        var salesperson = defaultPartySalespersonList[i];
                        // Each link takes the salesperson party and the commission percentage from
                        // the customer's default entry. SalesOrderFK stays unset until the order
                        // has been saved.
                        var salesOrderSalesperson = new SalesOrderSalesperson {
                            Party = salesperson.SalesPerson,
                            CommisionPercentage = defaultPartySalespersonList[i].CommissionPercentage
                        };
                        salesOrderSalespersonList.Add(salesOrderSalesperson);
                    }
                }
            }

            #endregion SalesOrderSalesperson

            #region Transaction

            // The order is saved first so that salesOrder.Id is read after its own save when the
            // links are stamped. Complete is reached only if every Save returns normally; an
            // exception leaves the using block without calling it.
            using (var transaction = new LorraniaTransaction()) {
                salesOrderManager.Save(salesOrder);

                for (int i = 0; i < salesOrderSalespersonList.Count; i++) {
                    var salesOrderSalesperson = salesOrderSalespersonList[i];
                    // Only links without a foreign key receive the order's Id, so a key already
                    // present is kept.
                    if (!salesOrderSalesperson.SalesOrderFK.HasValue)
                        salesOrderSalesperson.SalesOrderFK = salesOrder.Id;
                    salesOrderSalespersonManager.Save(salesOrderSalesperson);
                }

                transaction.Complete();
            }

            #endregion Transaction
        }

        #endregion SaveSalesOrder

        #endregion SalesOrder

        #region SalesOrderLine

        #region Creation & Copy

        /// <summary>
        /// Create sales order line.
        /// </summary>
        /// <param name="customer">Customer instance.</param>
        /// <param name="item">Item instance.</param>
        /// <param name="lineReferenceNumber">Line reference number.</param>
        /// <param name="code">SlaesOrderLineItemType code.</param>
        /// <param name="userContext">LorraniaUserContext instance.</param>
        public static SalesOrderLine CreateSalesOrderLine(Party customer, Item item, int lineReferenceNumber, string code, LorraniaUserContext userContext)
        {
            // CreateDate uses DateTime.Now. CopyFromItem runs before CopyFromCustomer, so the
            // customer's Taxable (or false when there is no customer) overwrites the item's. If
            // CopyFromItem returns early because a kit manager is missing, the line is still
            // returned, but without item data.
            var salesOrderLine = new SalesOrderLine();

            salesOrderLine.CreateDate = DateTime.Now;

            CopyFromItem(salesOrderLine, item, userContext);
            // The reference number is taken as given; DeleteSalesOrderLine later renumbers lines
            // from 1.
            salesOrderLine.LineReferenceNumber = lineReferenceNumber;

            CopyFromCustomer(salesOrderLine, customer);            
            
            // The item type is matched against the code argument and becomes null when no cached
            // entry has that code; the line status uses the same "002" lookup as CreateSalesOrder.
            salesOrderLine.SalesOrderLineItemType = CachedData.SalesOrderLineItemTypeList.Where(salesOrderLineItemType1 => salesOrderLineItemType1.Code == code).FirstOrDefault();
            salesOrderLine.SalesOrderStatus = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "002").FirstOrDefault();

            // The remaining flags and quantities get explicit false and zero values, so no
            // nullable field on a new line starts as null.
            salesOrderLine.NonCommissionable = false;
            salesOrderLine.QuantityShipped = 0m;
            salesOrderLine.ReadyToShipFlag = false;
            salesOrderLine.ReleasedQuantity = 0m;
            salesOrderLine.ShippedAmount = 0m;
            salesOrderLine.BlanketOrderFlag = false;
            salesOrderLine.LotPrice = false;
            salesOrderLine.NewOrderFlag = false;
            salesOrderLine.PurchaseOrderReceivedFlag = false;
            salesOrderLine.ReadyToShipFlag = false;
            salesOrderLine.ShipOnEveryShipmentOneItemFlag = false;
            salesOrderLine.ShipOnFirstSalesOrderShipmentOnly = false;
            salesOrderLine.TimeAndMaterialJob = false;
            salesOrderLine.UserDefinedFlag = false;
            salesOrderLine.MaterialApprovedSupplierRequired = false;
            salesOrderLine.HardwareApprovedSupplierRequired = false;
            salesOrderLine.OutsideProcessingApprovedSupplierRequired = false;
            salesOrderLine.RequiresSource = false;
            salesOrderLine.CertificationOfPerformanceRequired = false;
            salesOrderLine.Exploded = false;

            return salesOrderLine;
        }

        /// <summary>
        /// Copy from item to sales order line.
        /// </summary>
        /// <param name="salesOrderLine">Sales order line instance.</param>
        /// <param name="item">Item instance.</param>
        /// <param name="userContext">LorraniaUserContext instance.</param>
        public static void CopyFromItem(SalesOrderLine salesOrderLine, Item item, LorraniaUserContext userContext) {
            // Both kit managers are fetched before anything else. If either is unavailable, the
            // method returns before even assigning Item, so the line keeps whatever it had. Items
            // whose type code is "006" get their KitList rebuilt from the item's ItemKit records.
            // Other non-null items leave any existing KitList untouched, and a null item clears
            // the fields and kits.
            var kitTypeManager = ManagerFactory.GetInstance().GetManager<IKitTypeManager>();
            if (kitTypeManager == null)
                return;

            var itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            if (itemKitManager == null)
                return;

            // This counter is shared by the two backward deletion loops below.
            int i = 0;

            salesOrderLine.Item = item;
            if (item != null) {
                salesOrderLine.PartNumber = item.PartNumber;
                salesOrderLine.Revision = item.Revision;
                salesOrderLine.StockLength = item.StockLength;
                salesOrderLine.StockWidth = item.StockWidth;
                salesOrderLine.Thickness = item.Thickness;
                
                salesOrderLine.MainUnitOfMeasureSet = item.UnitOfMeasureSet;

                salesOrderLine.VendorUnit = item.VendorUnit;
                // For lines made by CreateSalesOrderLine, this value is overwritten afterwards by
                // the customer's Taxable.
                salesOrderLine.Taxable = item.Taxable;

                var itemType = item.ItemType;
                // Existing kits are deleted from the last index down to 0, so the loop stays valid
                // if DeleteKit removes the entry from KitList.
                if (itemType != null && itemType.Code == "006") {
                    if (salesOrderLine.KitList != null) {
                        for (i = salesOrderLine.KitList.Count - 1; i >= 0; i--) {
                            var kitItem = salesOrderLine.KitList[i];
                            salesOrderLine.DeleteKit(kitItem);
                        }
                    }

                    var kitList = new ObservableCollection<Kit>();
                    // The kit type with code "001" is looked up once and shared by every new kit.
                    // itemKitList must be non-null because its Count is read directly.
                    var kitType = kitTypeManager.FindByCode("001");
                    var itemKitList = itemKitManager.FindByItemId(item.Id);
                    var count = itemKitList.Count;
                    var markupFlag = false;
                    // UseMarkup == true maps both null and false to false. userContext and its
                    // CurrentDivision must be non-null, but a missing DivisionParameter just
                    // leaves markup off.
                    if (userContext.CurrentDivision.DivisionParameter != null)
                        markupFlag = userContext.CurrentDivision.DivisionParameter.UseMarkup == true ? true : false;
                    for (int j = 0; j < count; j++) {
                        var itemKit = itemKitList[j];
                        
                        var kit = new Kit();
                        kit.KitType = kitType;
                        kit.Component = itemKit.Component;
                        kit.ComponentOptional = itemKit.ComponentOptional;
                        // Each component is priced for a quantity of 1.0, using the division's
                        // markup setting.
                        kit.ComponentPrice = ItemPrices.GetItemPrices(itemKit.Component, 1.0m, markupFlag);
                        kit.ComponentQuantity = itemKit.ComponentQuantity;
                        kit.ComponentSubstitutable = itemKit.ComponentSubstitutable;
                        // ItemKit on each kit refers back to the parent item, not to the ItemKit
                        // record.
                        kit.ItemKit = item;
                        kit.IncludeComponent = true;
                        kit.ComponentSubstituted = false;
                        kit.OriginalComponent = null;
                        // Every new kit is included, not substituted, and marked changed so it is
                        // picked up when saved.
                        kit.IsChanged = true;

                        kitList.Add(kit);
                    }

                    // A new collection replaces KitList rather than the old one being refilled.
                    salesOrderLine.KitList = kitList;
                }
            
            }
            else {
                // A null item clears every item-derived field and deletes all kits from the line.
                salesOrderLine.PartNumber = null;
                salesOrderLine.Revision = null;
                salesOrderLine.StockLength = null;
                salesOrderLine.StockWidth = null;
                salesOrderLine.Thickness = null;
                salesOrderLine.MainUnitOfMeasureSet = null;
                salesOrderLine.VendorUnit = null;
                salesOrderLine.Taxable = null;

                if (salesOrderLine.KitList != null) {
                    for (i = salesOrderLine.KitList.Count - 1; i >= 0; i--) {
                        var kitItem = salesOrderLine.KitList[i];
                        salesOrderLine.DeleteKit(kitItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Copy from customer to sales order line.
        /// </summary>
        /// <param name="salesOrderLine">Sales order line instance.</param>
        /// <param name="customer">Customer instance.</param>
        public static void CopyFromCustomer(SalesOrderLine salesOrderLine, Party customer) {
            // salesOrderLine must be non-null. Priority is only copied when a customer is given,
            // so a null customer keeps the previous Priority while everything else is cleared.
            salesOrderLine.Customer = customer;
            if (customer != null)
                salesOrderLine.Priority = customer.Priority;

            if (customer != null)
            {
                // The line gets the customer's default shipping address and its four tax slots,
                // the same as the order does in the order overload.
                var address = GetDefaultShippingAddress(customer);
                salesOrderLine.ShippingAddress = address;
                CopyFromShippingAddress(salesOrderLine, address);

                salesOrderLine.Taxable = customer.Taxable;
            }
            else
            {
                var address = default(Address);
                salesOrderLine.ShippingAddress = address;
                CopyFromShippingAddress(salesOrderLine, address);

                // Without a customer the line is explicitly not taxable, rather than keeping the
                // item's Taxable.
                salesOrderLine.Taxable = false;
            }
        }

        /// <summary>
        /// Copy from address to sales order line.
        /// </summary>
        /// <param name="salesOrderLine">Sales order line instance.</param>
        /// <param name="address">Address instance.</param>
        public static void CopyFromShippingAddress(SalesOrderLine salesOrderLine, Address address)
        {
            // Same mapping as the order overload: address taxes SalesTax to SalesTax3 fill line
            // slots 1 to 4, a tax without a type gets an empty description, and a null address
            // clears all eighteen fields. Unlike the order overload, salesOrderLine is not checked
            // for null.
            if (address != null)
            {
                salesOrderLine.ShippingAddressName = address.Name;
                salesOrderLine.ShippingAddress1 = address.Address1;
                salesOrderLine.ShippingAddress2 = address.Address2;
                salesOrderLine.ShippingAddressAlt = address.AddressAlt;
                salesOrderLine.ShippingAddressCity = address.City;
                salesOrderLine.ShippingAddressZipCode = address.ZipCode;

                if (address.SalesTax != null)
                {
                    salesOrderLine.SalesTax1Name = address.SalesTax.Name;
                    salesOrderLine.SalesTax1Rate = address.SalesTax.Rate;
                    salesOrderLine.SalesTaxType1Description = address.SalesTaxType != null ? address.SalesTaxType.Description : string.Empty;
                }
                else
                {
                    salesOrderLine.SalesTax1Name = null;
                    salesOrderLine.SalesTax1Rate = null;
                    salesOrderLine.SalesTaxType1Description = null;
                }

                if (address.SalesTax1 != null)
                {
                    salesOrderLine.SalesTax2Name = address.SalesTax1.Name;
                    salesOrderLine.SalesTax2Rate = address.SalesTax1.Rate;
                    salesOrderLine.SalesTaxType2Description = address.SalesTaxType1 != null ? address.SalesTaxType1.Description : string.Empty;
                }
                else
                {
                    salesOrderLine.SalesTax2Name = null;
                    salesOrderLine.SalesTax2Rate = null;
                    salesOrderLine.SalesTaxType2Description = null;
                }

                if (address.SalesTax2 != null)
                {
                    salesOrderLine.SalesTax3Name = address.SalesTax2.Name;
                    salesOrderLine.SalesTax3Rate = address.SalesTax2.Rate;
                    salesOrderLine.SalesTaxType3Description = address.SalesTaxType2 != null ? address.SalesTaxType2.Description : string.Empty;
                }
                else
                {
                    salesOrderLine.SalesTax3Name = null;
                    salesOrderLine.SalesTax3Rate = null;
                    salesOrderLine.SalesTaxType3Description = null;
                }

                if (address.SalesTax3 != null)
                {
                    salesOrderLine.SalesTax4Name = address.SalesTax3.Name;
                    salesOrderLine.SalesTax4Rate = address.SalesTax3.Rate;
                    salesOrderLine.SalesTaxType4Description = address.SalesTaxType3 != null ? address.SalesTaxType3.Description : string.Empty;
                }
                else
                {
                    salesOrderLine.SalesTax4Name = null;
                    salesOrderLine.SalesTax4Rate = null;
                    salesOrderLine.SalesTaxType4Description = null;
                }
            }
            else
            {
                salesOrderLine.ShippingAddressName = null;
                salesOrderLine.ShippingAddress1 = null;
                salesOrderLine.ShippingAddress2 = null;
                salesOrderLine.ShippingAddressAlt = null;
                salesOrderLine.ShippingAddressCity = null;
                salesOrderLine.ShippingAddressZipCode = null;
                salesOrderLine.SalesTax1Name = null;
                salesOrderLine.SalesTax1Rate = null;
                salesOrderLine.SalesTaxType1Description = null;
                salesOrderLine.SalesTax2Name = null;
                salesOrderLine.SalesTax2Rate = null;
                salesOrderLine.SalesTaxType2Description = null;
                salesOrderLine.SalesTax3Name = null;
                salesOrderLine.SalesTax3Rate = null;
                salesOrderLine.SalesTaxType3Description = null;
                salesOrderLine.SalesTax4Name = null;
                salesOrderLine.SalesTax4Rate = null;
                salesOrderLine.SalesTaxType4Description = null;
            }
        }

        #endregion Creation & Copy

        #region Save

        /// <summary>
        /// Save sales order line.
        /// </summary>
        /// <param name="salesOrderLine">SalesOrderLine instance.</param>
        public static void SaveSalesOrderLine(SalesOrderLine salesOrderLine) {
            // Returns silently when no line manager is available; an exception from Save goes to
            // the caller, unlike SaveSalesOrderLineLot, which returns it.
            var salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            if (salesOrderLineManager == null)
                return;

            using (var transaction = new LorraniaTransaction()) {                
                salesOrderLineManager.Save(salesOrderLine);
                
                transaction.Complete();
            }
        }

        /// <summary>
        /// Recalculate sales order line.
        /// </summary>
        /// <param name="salesOrderLine">SalesOrderLine instance.</param>
        public static void RecalculateSalesOrderLine(SalesOrderLine salesOrderLine)
        {
            // QuantityOrdered becomes the sum of QuantityDue over lots whose status code is "003"
            // or "002". Lots with no status or another code are skipped, and a null QuantityDue
            // counts as 0. For example, lots of 10 ("003"), 5 ("002") and 4 (other code) give 15;
            // with VendorUnit 2 and Price 3, ExtendedAmount is 15 * 2 * 3 = 90, and with 6
            // shipped, OpenAmount is (15 - 6) * 2 * 3 = 54. SalesOrderLineLotList must be
            // non-null.
            decimal quantity = 0m;
            int count = salesOrderLine.SalesOrderLineLotList.Count;
            for (int i = 0; i < count; i++)
            {
                var salesOrderLineLot = salesOrderLine.SalesOrderLineLotList[i];
                var salesOrderLineLotStatus = salesOrderLineLot.SalesOrderLineLotStatus;
                if (salesOrderLineLotStatus != null)
                {
                    if (salesOrderLineLotStatus.Code == "003"
                    || salesOrderLineLotStatus.Code == "002")
                    {
                        decimal actualQuantity = 0m;
                        if (salesOrderLineLot.QuantityDue != null)
                        {
                            actualQuantity = (decimal)salesOrderLineLot.QuantityDue;
                        }

                        quantity = quantity + actualQuantity;
                    }
                }
            }
            // Any QuantityOrdered set earlier is replaced by the lot total.
            salesOrderLine.QuantityOrdered = quantity;

            // VendorUnit acts as a multiplier next to Price; if either is null, both amounts come
            // out 0.
            decimal unitPrice = 0m;
            if (salesOrderLine.VendorUnit != null)
            {
                unitPrice = (decimal)salesOrderLine.VendorUnit;
            }

            decimal price = 0m;
            if (salesOrderLine.Price != null)
            {
                price = (decimal)salesOrderLine.Price;
            }

            salesOrderLine.ExtendedAmount = quantity * unitPrice * price;

            decimal shippedQuantity = 0m;
            if (salesOrderLine.QuantityShipped != null)
            {
                shippedQuantity = (decimal)salesOrderLine.QuantityShipped;
            }

            // Nothing clamps the result, so shipping more than ordered yields a negative
            // OpenAmount.
            salesOrderLine.OpenAmount = (quantity - shippedQuantity) * unitPrice * price;
        }

        #endregion Save

        #region Delete

        /// <summary>
        /// Delete sales order line.
        /// </summary>
        /// <param name="salesOrderLineList">SalesOrderLine list instance.</param>
        /// <param name="index">Current selected row index.</param>
        public static void DeleteSalesOrderLine(ObservableCollection<SalesOrderLine> salesOrderLineList, int index)
        {
            // Marks the line at index as status "006" instead of removing it from the collection.
            // Then it renumbers every line and saves all of them in one transaction. index must be
            // within the list's bounds. For example, deleting index 1 of four lines gives the rest
            // numbers 1, 2, 3 in list order, and the deleted line gets 0. Every line's
            // SalesOrderStatus is read while renumbering.
            var salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            if (salesOrderLineManager == null)
                return;

            var salesOrderLine = salesOrderLineList[index];
            salesOrderLine.SalesOrderStatus = CachedData.SalesOrderStatusList.Where(salesOrderStatus1 => salesOrderStatus1.Code == "006").FirstOrDefault();
            salesOrderLine.IsChanged = true;

            // The parameter is reused as the running reference number, starting at 1.
            index = 1;
            int count = salesOrderLineList.Count;
            for (int i = 0; i < count; i++)
            {
                var salesOrderLineItem = salesOrderLineList[i];
                if (salesOrderLineItem.SalesOrderStatus.Code != "006")
                {
                    salesOrderLineItem.IsChanged = true;
                    salesOrderLineItem.LineReferenceNumber = index;
                    index++;
                }
                else
                {
                    // Lines with status "006", including ones deleted earlier, keep reference
                    // number 0 and are still marked changed.
                    salesOrderLineItem.IsChanged = true;
                    salesOrderLineItem.LineReferenceNumber = 0;
                }
            }

            // Every line in the list is saved, not only the one deleted, because renumbering may
            // have changed any of them.
            using (var transaction = new LorraniaTransaction())
            {
                count = salesOrderLineList.Count;
                for (int i = 0; i < count; i++)
                {
                    var salesOrderLineItem = salesOrderLineList[i];
                    salesOrderLineManager.Save(salesOrderLineItem);  
                }

                transaction.Complete();
            }
        }

        #endregion Delete

        #endregion SalesOrderLine

        #region SalesOrderLineLot

        #region Create & Copy

        /// <summary>
        /// Create sales order line lot.
        /// </summary>
        /// <param name="quantity">Quantity to insert by default.</param>
        /// <param name="date">Date to insert by default.</param>
        /// <param name="item">Item instance.</param>
        /// <param name="userContext">LorraniaUserContext instance.</param>
        public static SalesOrderLineLot CreateSalesOrderLineLot(decimal quantity, string date, Item item, LorraniaUserContext userContext)
        {
            // expectedReleaseDays defaults to 0 when the item or its ExpectReleaseDays is missing.
            var cachedSalesOrderLineLotStatusList = CachedData.SalesOrderLineLotStatusList;
            var dateFormat = DateTimeUtil.GetGloblizationShortDatePattern();

            int expectedReleaseDays = 0;
            if (item != null)
            {
                if (item.ExpectReleaseDays != null)
                {
                     expectedReleaseDays = (int)item.ExpectReleaseDays;
                }
            }

            var salesOrderLineLot = new SalesOrderLineLot();

            salesOrderLineLot.DateStamp = DateTime.Now;

            // An empty date string leaves DueDate, PromiseDate, OriginalDueDate and
            // ExpectedReleaseDate unset. Otherwise the string is parsed with Convert.ToDateTime,
            // which uses the current culture. The release date comes from
            // CalculateDate.GetPastDate applied to the due date with the item's day count; when
            // the count is 0 it is DateTime.Now.
            if (date != string.Empty)
            {
                salesOrderLineLot.DueDate = Convert.ToDateTime(date);
                salesOrderLineLot.PromiseDate = Convert.ToDateTime(date);
                salesOrderLineLot.OriginalDueDate = Convert.ToDateTime(date);
                salesOrderLineLot.ExpectedReleaseDate = expectedReleaseDays != 0 ?
                    CalculateDate.GetPastDate((DateTime)salesOrderLineLot.DueDate, expectedReleaseDays, userContext) : DateTime.Now;
            }

            // The one quantity seeds the original, due and to-fabricate quantities, while shipped
            // and to-pull start at zero.
            salesOrderLineLot.OriginalQuantity = Convert.ToDecimal(quantity);
            salesOrderLineLot.PlannedFlag = false;
            salesOrderLineLot.QuantityDue = quantity;
            salesOrderLineLot.QuantityShipped = 0m;
            salesOrderLineLot.QuantityToFabricate = quantity;
            salesOrderLineLot.QuantityToPull = 0m;
            // Status "003" is one of the two codes RecalculateSalesOrderLine adds up, so a new
            // lot's QuantityDue counts towards the line's ordered quantity.
            salesOrderLineLot.SalesOrderLineLotStatus = CachedData.SalesOrderLineLotStatusList.Where(
                salesOrderLineLotStatus1 => salesOrderLineLotStatus1.Code == "003").FirstOrDefault();

            return salesOrderLineLot;
        }

        #endregion Create & Copy

        #region Save

        /// <summary>
        /// Save sales order line lot.
        /// </summary>
        /// <param name="salesOrderLineLot">SalesOrderLineLot instance.</param>
        /// <returns>Returns a Exception object.</returns>
        public static Exception SaveSalesOrderLineLot(SalesOrderLineLot salesOrderLineLot)
        {
            // Returns the caught exception instead of throwing it, and null on success, so callers
            // must check the result. The manager is not checked for null; if it is null, the
            // NullReferenceException is caught and returned like any other failure.
            var salesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();

            try
            {
                using (var transaction = new LorraniaTransaction())
                {
                    salesOrderLineLotManager.Save(salesOrderLineLot);

                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                return ex;
            }
            return null;
        }

        #endregion Save

        #endregion SalesOrderLineLot

        #region Explode Sales Order Line Item

        /// <summary>
        /// Builds one unsaved component line for each ItemKit of line.Item. It first reloads
        /// line.KitList from the kits stored for line.Id. Each component line copies the parent
        /// line without its key, is refilled from the component item, and has its quantities scaled
        /// by ComponentQuantity. It also gets a tiered cost and a link back through
        /// ExplodedFromSOLineFK. line.Item and its ItemKitList must be non-null.
        /// </summary>
        public static List<SalesOrderLine> ExplodeLineItem(SalesOrderLine line, LorraniaUserContext userContext) {
            var kitManager = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IKitManager>();
            var itemMananger = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();

            var list = new List<SalesOrderLine>();
            line.KitList = new ObservableCollection<Kit>(kitManager.FindBySalesOrderLineId(line.Id));
            int kitCount = line.Item.ItemKitList.Count;
            for (int i = 0; i < kitCount; i++) {
                var itemKit = line.Item.ItemKitList[i];
                Kit kit = null;
                // A stored kit is only looked for when the ItemKit has a KitFK; the first kit with
                // the same ComponentFK is used.
                if (itemKit.KitFK != null)
                    kit = line.KitList.Where(k => k.ComponentFK == itemKit.ComponentFK).FirstOrDefault();
                // Components whose kit explicitly has IncludeComponent false are skipped; a
                // missing kit or a null flag still produces a line.
                if (kit != null)
                    if (kit.IncludeComponent != null)
                        if (kit.IncludeComponent.Value == false)
                            continue;
                // ComponentFK is cast to int, so it must be set on every ItemKit that reaches this
                // point.
                var kitItem = itemMananger.FindById((int)itemKit.ComponentFK);
                var solData = new SalesOrderLine();
                solData.CopyWithOutPKFrom(line);
                // CopyFromItem overwrites the copied item fields with the component's, and
                // rebuilds the copy's KitList when the component itself is a type "006" item.
                CopyFromItem(solData, kitItem, userContext);
                // A null ComponentQuantity becomes 0, and 0 means no scaling at all. For example,
                // a parent QuantityOrdered of 10 with ComponentQuantity 2.5 gives 25 on the
                // component line.
                decimal percent = itemKit.ComponentQuantity == null ? 0m : (decimal)itemKit.ComponentQuantity;
                if (percent != 0m)
                    solData.QuantityOrdered = solData.QuantityOrdered * (itemKit.ComponentQuantity);

                // The cost tier is chosen against the parent line's QuantityOrdered and customer,
                // not the scaled quantity on the copy.
                solData.Cost = SetExplodedCost(kitItem, line);
                solData.ExplodedFromSOLineFK = line.Id;
                // Component lines carry cost only; price and both amounts are zeroed.
                solData.Price = 0m;
                solData.ExtendedAmount = 0m;
                solData.OpenAmount = 0m;

                // The copy's lots are scaled by the same factor, so a QuantityDue of 4 becomes 10
                // at 2.5. Every lot is marked changed, whether or not it was scaled.
                int lotCount = solData.SalesOrderLineLotList.Count;
                for (int j = 0; j < lotCount; j++) {
                    var salesOrderLotLine = solData.SalesOrderLineLotList[j];
                    if (percent != 0m) {
                        salesOrderLotLine.QuantityDue = salesOrderLotLine.QuantityDue * percent;
                        salesOrderLotLine.OriginalQuantity = salesOrderLotLine.OriginalQuantity * percent;
                    }
                    salesOrderLotLine.IsChanged = true;
                }
                list.Add(solData);
            }
            return list;
        }

        /// <summary>
        /// Picks a cost from up to eight quantity tiers. The vendor price record for the item and
        /// the line's customer, valid at the line's CreateDate, is tried first, then the item's own
        /// tiers. Tiers are tested from 8 down to 1, and the first one whose threshold is set and
        /// not above QuantityOrdered wins. For example, thresholds 1, 50 and 100 with prices 3, 2.5
        /// and 2, and an order of 60, give 2.5. A matched tier returns its SellPrice even if that
        /// is null.
        /// </summary>
        private static decimal? SetExplodedCost(Item item, SalesOrderLine line) {
            var itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            var itemVendor = default(ItemVendor);
            // The vendor lookup needs the item, CustomerFK and CreateDate all set; if any is
            // missing, only the item's tiers are tried.
            if (item != null && line.CustomerFK != null && line.CreateDate != null)
                itemVendor = itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(item.Id, (int)line.CustomerFK, (DateTime)line.CreateDate);
            if (itemVendor != null) {
                if (itemVendor.Quantity8 != null && line.QuantityOrdered >= itemVendor.Quantity8)
                    return itemVendor.SellPrice8;
                if (itemVendor.Quantity7 != null && line.QuantityOrdered >= itemVendor.Quantity7)
                    return itemVendor.SellPrice7;
                if (itemVendor.Quantity6 != null && line.QuantityOrdered >= itemVendor.Quantity6)
                    return itemVendor.SellPrice6;
                if (itemVendor.Quantity5 != null && line.QuantityOrdered >= itemVendor.Quantity5)
                    return itemVendor.SellPrice5;
                if (itemVendor.Quantity4 != null && line.QuantityOrdered >= itemVendor.Quantity4)
                    return itemVendor.SellPrice4;
                if (itemVendor.Quantity3 != null && line.QuantityOrdered >= itemVendor.Quantity3)
                    return itemVendor.SellPrice3;
                if (itemVendor.Quantity2 != null && line.QuantityOrdered >= itemVendor.Quantity2)
                    return itemVendor.SellPrice2;
                if (itemVendor.Quantity1 != null && line.QuantityOrdered >= itemVendor.Quantity1)
                    return itemVendor.SellPrice1;
            }

            // Reached when there is no vendor record or none of its tiers matched; a null
            // QuantityOrdered fails every comparison.
            if (item != null) {
                if (item.Quantity8 != null && line.QuantityOrdered >= item.Quantity8)
                    return item.SellPrice8;
                if (item.Quantity7 != null && line.QuantityOrdered >= item.Quantity7)
                    return item.SellPrice7;
                if (item.Quantity6 != null && line.QuantityOrdered >= item.Quantity6)
                    return item.SellPrice6;
                if (item.Quantity5 != null && line.QuantityOrdered >= item.Quantity5)
                    return item.SellPrice5;
                if (item.Quantity4 != null && line.QuantityOrdered >= item.Quantity4)
                    return item.SellPrice4;
                if (item.Quantity3 != null && line.QuantityOrdered >= item.Quantity3)
                    return item.SellPrice3;
                if (item.Quantity2 != null && line.QuantityOrdered >= item.Quantity2)
                    return item.SellPrice2;
                if (item.Quantity1 != null && line.QuantityOrdered >= item.Quantity1)
                    return item.SellPrice1;
            }

            // 0 is returned when the item is null or no tier threshold is reached.
            return 0m;
        }

        #endregion
        #endregion Operations
    }
}
