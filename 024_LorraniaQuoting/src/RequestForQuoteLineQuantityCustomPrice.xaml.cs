/*
 * Collects up to ten quantity rows (quantity, delivery, cost, markup percentage) for one
 * request-for-quote line and adds each filled row to it as a new RequestForQuoteLineQuantity when
 * the dialog saves. The constructor keeps the line, item, item vendor, quote and a freight rate
 * per pound, which SaveData and Recalculate read later. SaveData builds each row from its text
 * boxes, derives a freight surcharge from the item weight, picks a price type, and runs
 * Recalculate so the price type can replace the typed cost and markup before the extended price is
 * computed. QuantityTextBox_KeyDown handles Enter and Tab in a quantity box: it fills that row's
 * delivery with 1 and moves focus to it, or jumps to the OK button when the quantity is blank.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input; //Keys

using System.Collections; //IList
using System.Collections.Generic; 
using System.Collections.ObjectModel; //ObservableCollection
using System.Linq; 
using System.Data;

using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteLineQuantityCustomPrice
    {
        /// <summary>
        /// Source of vendor unit, weight and price type for the new rows; when null, SaveData falls
        /// back to the quote's item for weight only.
        /// </summary>
        private Item _item;
        /// <summary>
        /// Passed to CopyFromParty on each row when its price type code is "004"; may be null.
        /// </summary>
        private ItemVendor _itemVendor;
        /// <summary>
        /// Passed to CopyFromQuote when the price type code is "003", and used in SaveData for
        /// weight when _item is null.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _quote;
        /// <summary>
        /// Line that receives every row SaveData builds, through AddRequestForQuoteLineQuantity.
        /// </summary>
        private RequestForQuoteLine _requestForQuoteLine;

        #region Freight

        /// <summary>
        /// Rate multiplied by the item weight to give each row's Surcharge; the same value goes to
        /// every row, whatever its quantity.
        /// </summary>
        private decimal _freightPerPound;

        #endregion

        /// <summary>
        /// Stores the context objects first so they are set before any dialog callback (SaveData,
        /// Recalculate) can read them; none of the arguments is checked for null here.
        /// </summary>
        public RequestForQuoteLineQuantityCustomPrice(RequestForQuoteLine requestForQuoteLine, Item item, ItemVendor itemVendor, Lorrania.BusinessObjects.Quote quote, decimal freightPerPound)
        {
            _requestForQuoteLine = requestForQuoteLine;
            _item = item;
            _itemVendor = itemVendor;
            _quote = quote;
            _freightPerPound = freightPerPound;
            // Builds the ten rows of quantity, delivery, cost and markup boxes plus okButton that
            // the handlers below address by name.
            InitializeComponent();
                     
        }
        #region LorraniaMaintenanceDialogUserControl Members

        /// <summary>
        /// After the base setup for a new entry, puts the cursor in the first quantity box so
        /// typing can start at row 1.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
            line1QuantityTextBox.Focus();
        }

        /// <summary>
        /// Walks rows 1 to 10 in order and, for each row whose quantity box has a value, creates a
        /// new quantity object, fills it from that row's boxes, recalculates it and adds it to
        /// _requestForQuoteLine. Rows with a blank quantity are skipped even if other boxes in the
        /// row hold values, and gaps are allowed, for example rows 1 and 4 filled give two new
        /// quantities. Nothing already on the line is removed or updated here.
        /// </summary>
        protected override bool SaveData()
        {
            #region Prepare data

            // Both flags start false and become true only when the current division has parameters
            // with the matching option set to true.
            bool UseMarkup = false;
            bool SetupChargeInclusiveOfMinimum = false;

            if ((UserContext.CurrentDivision.DivisionParameter != null))
            {
                if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
                    UseMarkup = true;
                if (UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true)
                    SetupChargeInclusiveOfMinimum = true;
            }

            // Both default to 0, so a missing item, missing quote item or null property gives a
            // zero surcharge and a zero vendor unit.
            decimal vendorUnit;
            vendorUnit = 0;
            decimal weight;
            weight = 0;
            // Copy vendorUnit from Item or Quote.Item
            if (_item != null)
            {
                if (_item.VendorUnit != null)
                    vendorUnit = _item.VendorUnit.Value;
                if (_item.Weight != null)
                    weight = _item.Weight.Value;
            }
            else if (_quote != null)
            {
                // Only weight comes from the quote's item; vendorUnit stays 0 on this path.
                Item item = _quote.Item;
                if (item != null)
                {
                    if (item.Weight != null)
                        weight = item.Weight.Value;
                }
            }

            // Reused by every row block; each block reassigns both before use, so nothing carries
            // over from a previous row.
            decimal quantity;
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity;
            quantity = 0;
            requestForQuoteLineQuantity = null;

            #endregion

            #region Line1

            // Row 1. The same sequence repeats for rows 2 to 10 with that row's boxes: fill
            // fields, choose price type, set vendor unit, recalculate, mark changed, add.
            if (line1QuantityTextBox.Value != null)
            {
                // The cast cannot fail on null because the check above already ruled it out.
                quantity = (decimal)line1QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                // Every row made here has a cut quantity of 1 and is never the primary price.
                requestForQuoteLineQuantity.CutQuantity = 1;
                // Delivery may stay null; Recalculate reads a null delivery as 0 when it prices
                // from the quote.
                requestForQuoteLineQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                // Example: weight 2.5 and _freightPerPound 0.40 give a surcharge of 1.00 for this
                // row.
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                // Cost and markup are taken as typed, but Recalculate overwrites them when the
                // price type code is "004", "001" or "003".
                requestForQuoteLineQuantity.Cost = (decimal?)line1CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line1MarkUpPercentageTextBox.Value;

                // The item's price type wins when an item is present and has one.
                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                // Falls back to the cached price type with code "002"; if the cache has none,
                // FirstOrDefault leaves PriceType null and Recalculate skips every price-type
                // branch.
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                // Runs before IsChanged and the add, so the row joins the line with its final
                // cost, markup and extended price.
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                // Every filled row adds a separate object, so saving twice with the same entries
                // would add the rows again.
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line2

            // Row 2, identical in steps to row 1.
            if (line2QuantityTextBox.Value != null)
            {
                quantity = (decimal)line2QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line2CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line2MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line3

            // Row 3, identical in steps to row 1.
            if (line3QuantityTextBox.Value != null)
            {
                quantity = (decimal)line3QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line3CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line3MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line4

            // Row 4, identical in steps to row 1.
            if (line4QuantityTextBox.Value != null)
            {
                quantity = (decimal)line4QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line4CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line4MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line5

            // Row 5 creates the object before reading the quantity; the order has no effect since
            // nothing reads the object in between.
            if (line5QuantityTextBox.Value != null)
            {
                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                quantity = (decimal)line5QuantityTextBox.Value;

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line5CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line5MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line6

            // Row 6, identical in steps to row 1.
            if (line6QuantityTextBox.Value != null)
            {
                quantity = (decimal)line6QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line6DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line6CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line6MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line7

            // Row 7, identical in steps to row 1.
            if (line7QuantityTextBox.Value != null)
            {
                quantity = (decimal)line7QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line7DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line7CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line7MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line8

            // Row 8, identical in steps to row 1.
            if (line8QuantityTextBox.Value != null)
            {
                quantity = (decimal)line8QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line8DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line8CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line8MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line9

            // Row 9, identical in steps to row 1.
            if (line9QuantityTextBox.Value != null)
            {
                quantity = (decimal)line9QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line9DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line9CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line9MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            #region Line10

            // Row 10, the last row the dialog offers.
            if (line10QuantityTextBox.Value != null)
            {
                quantity = (decimal)line10QuantityTextBox.Value;

                requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                requestForQuoteLineQuantity.Quantity = quantity;
                requestForQuoteLineQuantity.CutQuantity = 1;
                requestForQuoteLineQuantity.Delivery = (decimal?)line10DeliveryTextBox.Value;
                requestForQuoteLineQuantity.Surcharge = weight * _freightPerPound;
                requestForQuoteLineQuantity.PrimaryPrice = false;
                requestForQuoteLineQuantity.Cost = (decimal?)line10CostTextBox.Value;
                requestForQuoteLineQuantity.MarkupPercentage = (decimal?)line10MarkUpPercentageTextBox.Value;

                if (_item != null)
                {
                    requestForQuoteLineQuantity.PriceType = _item.PriceType;
                }
                if (requestForQuoteLineQuantity.PriceType == null)
                {
                    // Default Catalog
                    requestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => (priceType1.Code.Equals("002"))).FirstOrDefault();
                }

                requestForQuoteLineQuantity.VendorUnit = vendorUnit;
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
            }

            #endregion

            // Saving succeeds even when every quantity was blank, in which case nothing is added
            // to the line.
            IsEdit = false;

            return true;
        }

        /// <summary>
        /// Prices one row according to its price type code, then always computes its extended
        /// price. Codes "004", "001" and "003" copy pricing from the item vendor, the item or the
        /// quote through the quantity object's own methods; any other code, or a null price type,
        /// keeps the cost and markup typed in the dialog.
        /// </summary>
        private void Recalculate(Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity)
        {
            // Raised for the length of the recalculation and lowered at the end.
            IsProcessing = true;

            // Read again from the current division so the quote branch gets the same options
            // SaveData sees.
            bool UseMarkup = false;
            bool SetupChargeInclusiveOfMinimum = false;

            if ((UserContext.CurrentDivision.DivisionParameter != null))
            {
                if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
                    UseMarkup = true;
                if (UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true)
                    SetupChargeInclusiveOfMinimum = true;
            }

            // A null quantity is priced as 0.
            decimal quantity = 0;
            if (requestForQuoteLineQuantity.Quantity != null)
                quantity = requestForQuoteLineQuantity.Quantity.Value;

            PriceType priceType = requestForQuoteLineQuantity.PriceType;
            if (priceType != null)
            {
                if (priceType.Code == "004") // XREF    
                {
                    // Hands the item vendor and item to the quantity object, which replaces the
                    // typed cost and markup with its own values.
                    requestForQuoteLineQuantity.CopyFromParty(_itemVendor, _item, quantity);
                    requestForQuoteLineQuantity.IsChanged = true;
                }
                else if (priceType.Code == "001") // Catalog
                {
                    // Prices from the item for this quantity; the typed values do not survive this
                    // branch either.
                    requestForQuoteLineQuantity.CopyFromItem(_item, quantity);
                    requestForQuoteLineQuantity.IsChanged = true;
                }
                else if (priceType.Code == "003") // Quote
                {
                    // A null delivery is passed to CopyFromQuote as 0.
                    decimal delivery;
                    delivery = 0;
                    if (requestForQuoteLineQuantity.Delivery != null)
                        delivery = requestForQuoteLineQuantity.Delivery.Value;

                    // The quote branch is the only one that gets the lookup table list and the two
                    // division flags.
                    requestForQuoteLineQuantity.CopyFromQuote(_quote, quantity, delivery, CachedData.LookupTableValueList, UseMarkup, SetupChargeInclusiveOfMinimum);
                    requestForQuoteLineQuantity.IsChanged = true;
                }
            }

            // Reached on every path, including when no branch ran, so the extended price always
            // reflects whatever cost, markup and price the row holds now.
            requestForQuoteLineQuantity.CalculateExtendedPrice();
            IsProcessing = false;
        }

        /// <summary>
        /// Picks one of eight price tiers of an item vendor for a quantity and copies that tier's
        /// cost, markup percentage and sell price onto the row.
        /// </summary>
        private void CopyFromParty(Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity, ItemVendor itemVendor, decimal quantity)
        {
            if (itemVendor != null)
            {
                // Tiers are tested from 8 down to 2, so the highest break the quantity reaches
                // wins. Example: Quantity2 = 100, Quantity3 = 500 and higher tiers null, quantity
                // 250: tiers 8 to 4 are null, 250 < 500 fails tier 3, 250 >= 100 matches tier 2.
                if ((quantity >= itemVendor.Quantity8) && (itemVendor.Quantity8 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price8;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage8;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice8;
                }
                else if ((quantity >= itemVendor.Quantity7) && (itemVendor.Quantity7 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price7;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage7;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice7;
                }
                else if ((quantity >= itemVendor.Quantity6) && (itemVendor.Quantity6 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price6;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage6;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice6;
                }
                else if ((quantity >= itemVendor.Quantity5) && (itemVendor.Quantity5 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price5;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage5;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice5;
                }
                else if ((quantity >= itemVendor.Quantity4) && (itemVendor.Quantity4 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price4;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage4;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice4;
                }
                else if ((quantity >= itemVendor.Quantity3) && (itemVendor.Quantity3 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price3;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage3;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice3;
                }
                else if ((quantity >= itemVendor.Quantity2) && (itemVendor.Quantity2 != null))
                {
                    requestForQuoteLineQuantity.Cost = itemVendor.Price2;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage2;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice2;
                }
                else
                {
                    // Any quantity below every set break, or a vendor with tiers 2 to 8 all null,
                    // gets tier 1, whatever Quantity1 holds.
                    requestForQuoteLineQuantity.Cost = itemVendor.Price1;
                    requestForQuoteLineQuantity.MarkupPercentage = itemVendor.MarkupPercentage1;
                    requestForQuoteLineQuantity.Price = itemVendor.SellPrice1;
                }
            }
            else
            {
                // With no item vendor all three values are cleared, not left as typed.
                requestForQuoteLineQuantity.Cost = null;
                requestForQuoteLineQuantity.MarkupPercentage = null;
                requestForQuoteLineQuantity.Price = null;
            }
        }
           
        #endregion

        #region "Once"

        /// <summary>
        /// Keyboard flow for the quantity boxes: Enter or Tab on a filled box moves to that row's
        /// delivery box with a default of 1, and on an empty box moves to OK.
        /// </summary>
        private void QuantityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab is left alone and the event is not marked handled.
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
            {
                // Do NOTHING
            }
            else if ((e.Key == Key.Enter) || (e.Key == Key.Return) || (e.Key == Key.Tab))
            {
                // The handler assumes it is attached only to quantity boxes of this type; any
                // other sender makes the cast throw.
                LorraniaQuantityTextBox quantityTextBox = (LorraniaQuantityTextBox)sender;

                // A blank quantity takes the user straight to OK, so leaving a quantity empty
                // finishes entry.
                if (quantityTextBox.Value == null)
                {
                    okButton.Focus();
                }
                else
                {
                    // Takes the two characters after the "line" prefix. Example:
                    // "line10QuantityTextBox" gives "10"; "line1QuantityTextBox" gives "1Q".
                    string suffix = quantityTextBox.Name.Substring(4, 2);

                    int lineNumber = 0;
                    try
                    {
                        // Two digits parse directly, giving rows 10 and up.
                        lineNumber = Convert.ToInt32(suffix);
                    }
                    catch
                    {
                        // For a one-digit row the parse above throws, so only the first character
                        // is parsed: "1Q" becomes 1.
                        lineNumber = Convert.ToInt32(suffix.Substring(0, 1));
                    }

                    // Picks the delivery box in the same row as the quantity box that fired.
                    switch (lineNumber)
                    {
                        case 1:
                            if (line1QuantityTextBox.Value != null)
                            {
                                // Delivery defaults to 1 whenever the row has a quantity, which
                                // overwrites any delivery already typed in that row.
                                line1DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line1DeliveryTextBox.Value = null;
                            }

                            // Focus goes to the delivery box so entry continues along the same
                            // row.
                            line1DeliveryTextBox.Focus();
                            break;

                        case 2:
                            if (line2QuantityTextBox.Value != null)
                            {
                                line2DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line2DeliveryTextBox.Value = null;
                            }

                            line2DeliveryTextBox.Focus();
                            break;

                        case 3:
                            if (line3QuantityTextBox.Value != null)
                            {
                                line3DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line3DeliveryTextBox.Value = null;
                            }

                            line3DeliveryTextBox.Focus();
                            break;

                        case 4:
                            if (line4QuantityTextBox.Value != null)
                            {
                                line4DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line4DeliveryTextBox.Value = null;
                            }

                            line4DeliveryTextBox.Focus();
                            break;

                        case 5:
                            if (line5QuantityTextBox.Value != null)
                            {
                                line5DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line5DeliveryTextBox.Value = null;
                            }

                            line5DeliveryTextBox.Focus();
                            break;

                        case 6:
                            if (line6QuantityTextBox.Value != null)
                            {
                                line6DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line6DeliveryTextBox.Value = null;
                            }

                            line6DeliveryTextBox.Focus();
                            break;

                        case 7:
                            if (line7QuantityTextBox.Value != null)
                            {
                                line7DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line7DeliveryTextBox.Value = null;
                            }

                            line7DeliveryTextBox.Focus();
                            break;

                        case 8:
                            if (line8QuantityTextBox.Value != null)
                            {
                                line8DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line8DeliveryTextBox.Value = null;
                            }

                            line8DeliveryTextBox.Focus();
                            break;

                        case 9:
                            if (line9QuantityTextBox.Value != null)
                            {
                                line9DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line9DeliveryTextBox.Value = null;
                            }

                            line9DeliveryTextBox.Focus();
                            break;

                        case 10:
                            if (line10QuantityTextBox.Value != null)
                            {
                                line10DeliveryTextBox.Value = 1;
                            }
                            else
                            {
                                line10DeliveryTextBox.Value = null;
                            }

                            line10DeliveryTextBox.Focus();
                            break;

                        // Any other parsed number matches no row, and the key press changes
                        // nothing.
                        default:
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
