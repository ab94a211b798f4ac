/*
 * Collects up to ten quantity-and-delivery pairs in a dialog and turns each filled row into a new
 * quote-line quantity object appended to the request-for-quote line given to the constructor. The
 * constructor stores the line, item, item vendor, quote and freight-per-pound rate. SaveData then
 * uses them for every filled row and hands each new object to Recalculate. Recalculate picks a
 * pricing source from the price type's code and finally asks the object for its extended price.
 * Pressing Return or Tab in a quantity box moves focus to the matching delivery box and fills in a
 * default delivery of 1, or jumps to the OK button when the quantity is empty. CopyFromParty holds
 * a tiered vendor price lookup over up to eight quantity breaks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Persistence;

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteLineQuantity : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Class Accessibility
        /// </summary>
        #region ClassAccessibility

        private RequestForQuoteLine _requestForQuoteLine = null;
        /// <summary>
        /// Source of the vendor unit, weight and price type for every new row. When null, the
        /// weight comes from the quote's item instead and the vendor unit stays 0.
        /// </summary>
        private Item _item = null;
        /// <summary>
        /// Vendor record passed through to the object's own vendor copy for rows whose price type
        /// code is "004"; nothing here checks it for null.
        /// </summary>
        private ItemVendor _itemVendor = null;
        /// <summary>
        /// Used twice: as the weight fallback when _item is null, and as the copy source for rows
        /// whose price type code is "003".
        /// </summary>
        private Lorrania.BusinessObjects.Quote _quote = null;
        /// <summary>
        /// Rate multiplied by the resolved weight to give the Surcharge stored on every new row.
        /// </summary>
        private decimal _freightPerPound = 0;

        #endregion ClassAccessibility

        /// <summary>
        /// Class Constructor
        /// </summary>
        #region ClassConstructor

        /// <summary>
        /// Class constructor
        /// </summary>
        public RequestForQuoteLineQuantity(RequestForQuoteLine requestForQuoteLine, Item item, ItemVendor itemVendor, Lorrania.BusinessObjects.Quote quote, decimal freightPerPound)
        {
            // All five values are stored before InitializeComponent and read later by SaveData and
            // Recalculate. _requestForQuoteLine is dereferenced without a null check, so it must
            // be non-null whenever any quantity row is filled.
            _requestForQuoteLine = requestForQuoteLine;
            _item = item;
            _itemVendor = itemVendor;
            _quote = quote;
            _freightPerPound = freightPerPound;
            InitializeComponent();
        }

        #endregion ClassConstructor

        /// <summary>
        /// Runs the base create-new setup first, then puts the cursor in the row 1 quantity box, so
        /// entry starts at the top of the ten rows.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
            line1QuantityTextBox.Focus();
        }

        /// <summary>
        /// Builds one new quantity object per filled quantity box, in row order 1 to 10, and
        /// appends each to the request-for-quote line. Rows with an empty quantity are skipped, so
        /// gaps between rows are allowed. Each call creates fresh objects, so saving the same
        /// entries twice appends them twice.
        /// </summary>
        protected override bool SaveData()
        {
            decimal vendorUnit = 0;
            decimal weight = 0;
            bool useMarkUp = false;
            bool setupChargeInclusiveOfMinimum = false;

            // A nullable division flag counts as set only when it is explicitly true; a missing
            // parameter object, null or false all leave it false.
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if ((UserContext.CurrentDivision.DivisionParameter.UseMarkup != null) &&
                    (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true))
                {
                    useMarkUp = true;
                }

                if ((UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum != null) &&
                    (UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true))
                {
                    setupChargeInclusiveOfMinimum = true;
                }
            }

            // Weight and vendor unit are resolved once and shared by all rows. Example: _item with
            // VendorUnit 12 and Weight 2.5 gives vendorUnit 12 and weight 2.5, and a null property
            // leaves its value at 0.
            vendorUnit = 0;
            weight = 0;
            if (_item != null)
            {
                if (_item.VendorUnit != null)
                {
                    vendorUnit = (decimal)_item.VendorUnit;
                }

                if (_item.Weight != null)
                {
                    weight = (decimal)_item.Weight;
                }
            }
            else if (_quote != null)
            {
                // Fallback when no item was passed: only the weight is read from the quote's item,
                // and vendorUnit stays 0. If both _item and _quote are null, both values stay 0.
                Item item1 = _quote.Item;

                if (item1 != null)
                {
                    if (item1.Weight != null)
                    {
                        weight = (decimal)item1.Weight;
                    }
                }
            }

            // Both locals are reused by all ten row blocks, and each block overwrites them before
            // use, so no value carries over from one row to the next.
            decimal quantity = 0;
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = null;

            // Row 1. The ten blocks differ only in which quantity and delivery boxes they read, so
            // a change to one block must be repeated in all ten.
            if (line1QuantityTextBox.Value != null)
            {
                quantity = (decimal)line1QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                // CutQuantity is fixed at 1 for every row created here.
                requestForQuoteLineQuantity.CutQuantity = 1;
                // An empty delivery box leaves Delivery null; Recalculate treats null as 0 when it
                // passes the delivery to the quote copy.
                requestForQuoteLineQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                // The surcharge does not depend on the row's quantity. Example: weight 2.5 and
                // rate 0.40 give 1.00 on every row, and with no item or quote the weight is 0, so
                // the surcharge is 0.
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                // New rows never start as the primary price.
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                // If the item has no price type, or there is no item, the cached type with code
                // "002" is used. FirstOrDefault leaves PriceType null when no cached entry
                // matches, and Recalculate then copies no pricing fields.
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                // VendorUnit is assigned before Recalculate, so every field set here is already on
                // the object when the copy and extended-price calls run.
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                // May overwrite cost, markup and price from the vendor, item or quote, depending
                // on the price type code, and always recomputes the extended price.
                Recalculate(requestForQuoteLineQuantity);
                // Marks the new object as changed before it is attached to the line.
                requestForQuoteLineQuantity.IsChanged = true;

                // Appended to the line; SaveData never merges the new object with quantities the
                // line already holds.
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 2: same steps as row 1, reading the line2 boxes.
            if (line2QuantityTextBox.Value != null)
            {
                quantity = (decimal)line2QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 3: same steps as row 1, reading the line3 boxes.
            if (line3QuantityTextBox.Value != null)
            {
                quantity = (decimal)line3QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 4: same steps as row 1, reading the line4 boxes.
            if (line4QuantityTextBox.Value != null)
            {
                quantity = (decimal)line4QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 5: here the object is created before the quantity is read. The result is the
            // same as in the other rows because neither step depends on the other.
            if (line5QuantityTextBox.Value != null)
            {
                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                quantity = (decimal)line5QuantityTextBox.Value;
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 6: same steps as row 1, reading the line6 boxes.
            if (line6QuantityTextBox.Value != null)
            {
                quantity = (decimal)line6QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line6DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 7: same steps as row 1, reading the line7 boxes.
            if (line7QuantityTextBox.Value != null)
            {
                quantity = (decimal)line7QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line7DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 8: same steps as row 1, reading the line8 boxes.
            if (line8QuantityTextBox.Value != null)
            {
                quantity = (decimal)line8QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line8DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 9: same steps as row 1, reading the line9 boxes.
            if (line9QuantityTextBox.Value != null)
            {
                quantity = (decimal)line9QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line9DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Row 10, the last row: same steps as row 1, reading the line10 boxes.
            if (line10QuantityTextBox.Value != null)
            {
                quantity = (decimal)line10QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line10DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where
                        (priceType1 => priceType1.Code.Equals("002")).FirstOrDefault();
                }
                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;

                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            // Processing completed
            this.IsEdit = false;

            // This is the only return, so the method reports success whenever it finishes;
            // failures in the steps above surface as exceptions rather than as false.
            return true;
        }

        /// <summary>
        /// Refreshes one quantity object's pricing. It first copies from a source chosen by the
        /// price type code ("004" vendor, "001" item, "003" quote), then always computes the
        /// extended price. For any other code, or no price type, the pricing fields are left as
        /// they were.
        /// </summary>
        private void Recalculate(Lorrania.BusinessObjects.RequestForQuoteLineQuantity PRequestForQuoteLineQuantity)
        {
            bool useMarkUp = false;
            bool setupChargeInclusiveOfMinimum = false;
            decimal quantity = 0;
            decimal delivery = 0;

            // IsProcessing is raised for the length of the recalculation and cleared at the end.
            IsProcessing = true;

            // The division flags are derived the same way as in SaveData. Here they are only
            // passed on for the "003" quote copy.
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if ((UserContext.CurrentDivision.DivisionParameter.UseMarkup != null) &&
                    (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true))
                {
                    useMarkUp = true;
                }

                if ((UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum != null) &&
                    (UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true))
                {
                    setupChargeInclusiveOfMinimum = true;
                }
            }

            // A null quantity is priced as 0.
            quantity = 0;
            if (PRequestForQuoteLineQuantity.Quantity != null)
            {
                quantity = (decimal)PRequestForQuoteLineQuantity.Quantity;
            }

            // With no price type, no copy branch runs and only CalculateExtendedPrice executes.
            PriceType priceType1 = PRequestForQuoteLineQuantity.PriceType;
            if (priceType1 != null)
            {
                // Calls the object's own CopyFromParty with the vendor, the item and the quantity,
                // not the private CopyFromParty method further down.
                if (priceType1.Code == "004")
                {
                    // Copy details from vendor
                    PRequestForQuoteLineQuantity.CopyFromParty(_itemVendor, _item, quantity);
                    // Each copy branch marks the object as changed after it overwrites the pricing
                    // fields.
                    PRequestForQuoteLineQuantity.IsChanged = true;
                }
                else if (priceType1.Code == "001")
                {
                    // Copy details from item
                    PRequestForQuoteLineQuantity.CopyFromItem(_item, quantity);
                    PRequestForQuoteLineQuantity.IsChanged = true;
                }
                else if (priceType1.Code == "003")
                {
                    // Copy details from quote item
                    delivery = 0;
                    // A null delivery is passed as 0, so a row saved with an empty delivery box is
                    // priced with delivery 0.
                    if (PRequestForQuoteLineQuantity.Delivery != null)
                    {
                        delivery = (decimal)PRequestForQuoteLineQuantity.Delivery;
                    }
                    // The quote copy receives the quantity, the delivery, the cached lookup table
                    // values and both division flags.
                    PRequestForQuoteLineQuantity.CopyFromQuote(_quote, quantity, delivery,
                        CachedData.LookupTableValueList, useMarkUp, setupChargeInclusiveOfMinimum);
                    PRequestForQuoteLineQuantity.IsChanged = true;
                }
            }

            // Runs for every price type, including "002" and unknown codes, so the extended price
            // reflects whatever cost and price the object already holds.
            PRequestForQuoteLineQuantity.CalculateExtendedPrice();

            IsProcessing = false;
        }

        /// <summary>
        /// Picks one vendor price tier for a quantity: the thresholds are checked from tier 8 down
        /// to tier 2, the first one met wins, and tier 1 is the fallback. The chosen tier's cost,
        /// markup percentage and sell price are written to the object.
        /// </summary>
        private void CopyFromParty(Lorrania.BusinessObjects.RequestForQuoteLineQuantity PRequestForQuoteLineQuantity,
            ItemVendor itemVendor, decimal quantity)
        {
            if (itemVendor != null)
            {
                // Comparing against a null threshold gives false, so an unset tier is skipped.
                // Example: Quantity2 100, Quantity3 500, higher tiers null and quantity 250 fails
                // tiers 8 to 3, then matches tier 2. The order means a higher-numbered tier wins
                // when its threshold is met, even if its threshold is lower than a lower tier's.
                if ((quantity >= itemVendor.Quantity8) && (itemVendor.Quantity8 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price8;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage8;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice8;
                }
                else if ((quantity >= itemVendor.Quantity7) && (itemVendor.Quantity7 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price7;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage7;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice7;
                }
                else if ((quantity >= itemVendor.Quantity6) && (itemVendor.Quantity6 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price6;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage6;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice6;
                }
                else if ((quantity >= itemVendor.Quantity5) && (itemVendor.Quantity5 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price5;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage5;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice5;
                }
                else if ((quantity >= itemVendor.Quantity4) && (itemVendor.Quantity4 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price4;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage4;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice4;
                }
                else if ((quantity >= itemVendor.Quantity3) && (itemVendor.Quantity3 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price3;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage3;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice3;
                }
                else if ((quantity >= itemVendor.Quantity2) && (itemVendor.Quantity2 != null))
                {
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price2;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage2;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice2;
                }
                else
                {
                    // Tier 1 applies when no threshold from 2 to 8 is met or set, with no check
                    // against Quantity1. For example, a quantity of 0 always lands here.
                    PRequestForQuoteLineQuantity.Cost = itemVendor.Price1;
                    PRequestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage1;
                    PRequestForQuoteLineQuantity.Price = itemVendor.SellPrice1;
                }
            }
            else
            {
                // With no vendor, the three pricing fields are cleared to null rather than left at
                // their earlier values.
                PRequestForQuoteLineQuantity.Cost = null;
                PRequestForQuoteLineQuantity.MarkupPercentage = null;
                PRequestForQuoteLineQuantity.Price = null;
            }
        }

        /// <summary>
        /// Keyboard step for the ten quantity boxes. Return or Tab on a filled box moves focus to
        /// that row's delivery box and gives it a default of 1. On an empty box, focus moves to the
        /// OK button.
        /// </summary>
        private void QuantityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab returns at once, so moving backward through the boxes is not redirected.
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
                return;

            // Keys other than Return and Tab return without any effect.
            if ((e.Key != Key.Return) && (e.Key != Key.Return) && (e.Key != Key.Tab))
                return;

            // The handler only works on the quantity boxes; any other sender type fails this cast.
            LorraniaQuantityTextBox quantityTextBox = (LorraniaQuantityTextBox)sender;

            // An empty quantity means data entry is finished, so focus skips ahead to the OK
            // button and no delivery box is touched.
            if (quantityTextBox.Value == null)
            {
                okButton.Focus();
                return;
            }

            // The row number is read from the two characters after "line" in the control's name.
            // Example: "line10QuantityTextBox" yields "10", while "line1QuantityTextBox" yields
            // "1Q". A name shorter than six characters makes Substring throw.
            string controlNumberString = quantityTextBox.Name.Substring(4, 2);
            int controlNumber = 0;
            try
            {
                controlNumber = Convert.ToInt32(controlNumberString);
            }
            catch
            {
                // When the two characters are not a number, as with "1Q", only the first digit is
                // parsed, so "1Q" gives row 1.
                controlNumber = Convert.ToInt32(controlNumberString.Substring(0, 1));
            }

            // Row numbers 1 to 10 each map to their own delivery box; any other number falls
            // through the switch with no effect.
            switch (controlNumber)
            {
                case 1:
                    if (quantityTextBox.Value != null)
                    {
                        // A delivery the user already entered is kept; an empty delivery box is
                        // filled with 1.
                        line1DeliveryTextBox.Value = line1DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line1DeliveryTextBox.Value = null;
                    }
                    // Focus moves to the same row's delivery box, so entry alternates between
                    // quantity and delivery within a row.
                    line1DeliveryTextBox.Focus();
                    break;
                // Row 2: same handling as row 1, on the line2 delivery box.
                case 2:
                    if (quantityTextBox.Value != null)
                    {
                        line2DeliveryTextBox.Value = line2DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line2DeliveryTextBox.Value = null;
                    }
                    line2DeliveryTextBox.Focus();
                    break;
                case 3:
                    if (quantityTextBox.Value != null)
                    {
                        line3DeliveryTextBox.Value = line3DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line3DeliveryTextBox.Value = null;
                    }
                    line3DeliveryTextBox.Focus();
                    break;
                // Row 4: same handling as row 1, on the line4 delivery box.
                case 4:
                    if (quantityTextBox.Value != null)
                    {
                        line4DeliveryTextBox.Value = line4DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line4DeliveryTextBox.Value = null;
                    }
                    line4DeliveryTextBox.Focus();
                    break;
                case 5:
                    if (quantityTextBox.Value != null)
                    {
                        line5DeliveryTextBox.Value = line5DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line5DeliveryTextBox.Value = null;
                    }
                    line5DeliveryTextBox.Focus();
                    break;
                // Row 6: same handling as row 1, on the line6 delivery box.
                case 6:
                    if (quantityTextBox.Value != null)
                    {
                        line6DeliveryTextBox.Value = line6DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line6DeliveryTextBox.Value = null;
                    }
                    line6DeliveryTextBox.Focus();
                    break;
                case 7:
                    if (quantityTextBox.Value != null)
                    {
                        line7DeliveryTextBox.Value = line7DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line7DeliveryTextBox.Value = null;
                    }
                    line7DeliveryTextBox.Focus();
                    break;
                // Row 8: same handling as row 1, on the line8 delivery box.
                case 8:
                    if (quantityTextBox.Value != null)
                    {
                        line8DeliveryTextBox.Value = line8DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line8DeliveryTextBox.Value = null;
                    }
                    line8DeliveryTextBox.Focus();
                    break;
                case 9:
                    if (quantityTextBox.Value != null)
                    {
                        line9DeliveryTextBox.Value = line9DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line9DeliveryTextBox.Value = null;
                    }
                    line9DeliveryTextBox.Focus();
                    break;
                // Row 10: only reached when the name parses as "10", which the two-character read
                // allows for this one row.
                case 10:
                    if (quantityTextBox.Value != null)
                    {
                        line10DeliveryTextBox.Value = line10DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line10DeliveryTextBox.Value = null;
                    }
                    line10DeliveryTextBox.Focus();
                    break;
            }
        }
    }
}
