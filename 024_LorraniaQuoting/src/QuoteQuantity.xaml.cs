/*
 * A dialog where the user keys up to ten quantity lines for an existing quote, and each filled
 * line becomes a priced quote quantity attached to that quote. The quote is passed to the
 * constructor and kept for the life of the dialog. SaveData reads the current division's
 * parameters once. Then, for every line whose quantity box has a value, it builds a new quote
 * quantity, runs the quote's other, cost and price calculations on it, and adds it to the quote.
 * The key handler speeds up entry: Return or Tab in a quantity box finds the line number from the
 * box name, defaults or clears that line's delivery value, and moves focus to the delivery box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using System.Windows.Input;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Services.Cache;

namespace Lorrania.Quoting
{
    public partial class QuoteQuantity : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The quote that saved lines are added to. It is set once in the constructor, and SaveData
        /// calls its calculation methods and AddQuoteQuantity.
        /// </summary>
        private BusinessObjects.Quote _quote;

        /// <summary>
        /// Takes the quote the new quantities will belong to. This dialog only adds quantities to
        /// it and does not replace the quote object.
        /// </summary>
        public QuoteQuantity(BusinessObjects.Quote quote)
        {
            _quote = quote;
            InitializeComponent(); 
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
            line1QuantityTextBox.Focus();
        }

        /// <summary>
        /// Always returns true, because nothing here rejects input. Lines are read in order from 1
        /// to 10, so quantities reach the quote in line order. A line with an empty quantity is
        /// skipped even if its delivery or markup boxes hold values. Each call only adds quantities
        /// and never removes ones the quote already has.
        /// </summary>
        protected override bool SaveData()
        {
            bool useMarkup = false;
            bool setupChargeInclusiveOfMinimum = false;
            // Reused for every line, but each line assigns a fresh object before using it.
            BusinessObjects.QuoteQuantity quoteQuantity;

            // Get the Division parameters as to how the quote should be processed
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                // Use Markup Percentage parameter
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;
                // Both flags stay false when the division has no parameter record. Comparing with
                // true turns a null value into false, so only an explicit true turns an option on.
                setupChargeInclusiveOfMinimum = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true;
            }

            // Create QuoteQuantity objects for each non-empty line

            quoteQuantity = null;
            if (line1QuantityTextBox.Value != null)
            {
                // A new object for each line, so each quantity added to the quote is a separate
                // instance even though the variable is reused.
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                // The cast is only reached after the null check, so Quantity is always set.
                // Delivery and MarkupPercentage stay nullable and may be left empty.
                quoteQuantity.Quantity = (decimal)line1QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line1MarkupPercentageTextBox.Value;

                // The same three calculations run in the same order for every line. CalculateOther
                // gets the cached lookup values and the setup-charge flag, CalculateCost runs
                // next, and CalculatePrice runs last with the markup flag.
                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                // Marked as changed before it is handed to the quote.
                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line2QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line2QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line2MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line3QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line3QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line3MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line4QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line4QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line4MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line5QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line5QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line5MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line6QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line6QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line6DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line6MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line7QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line7QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line7DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line7MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line8QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line8QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line8DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line8MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line9QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line9QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line9DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line9MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line10QuantityTextBox.Value != null)
            {
                quoteQuantity = new BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = (decimal)line10QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line10DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line10MarkupPercentageTextBox.Value;

                _quote.CalculateOther(quoteQuantity, CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum);
                _quote.CalculateCost(quoteQuantity);
                _quote.CalculatePrice(quoteQuantity, useMarkup);

                quoteQuantity.IsChanged = true;
                _quote.AddQuoteQuantity(quoteQuantity);
            }

            // Handle general data save stuff
            IsEdit = false;
            // Clears the edit flag and reports success whatever number of lines was added,
            // including none when every quantity box is empty.
            return true;
        }

        /// <summary>
        /// Event handler - fill in Delivery TextBox with 1 if none already keyed in
        /// </summary>
        private void QuantityTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Lorrania.Controls.LorraniaQuantityTextBox textBox;
            string lineNumber;
            Int32 number;

            // Shift+Tab is left alone so the user can move backward without the delivery default
            // being applied. The test needs Shift alone, so Shift combined with another modifier
            // falls through to the Tab check below.
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                return;
            }
            // Only Return and Tab continue. Every other key returns at once, so typing digits into
            // the box is unaffected.
            if (e.Key != Key.Return & e.Key != Key.Return & e.Key != Key.Tab)
            {
                return;
            }
            
            // Determine which instance of the line items is being used - 1 thru 10
            textBox = (LorraniaQuantityTextBox)sender;
            // Takes the two characters after the four-character prefix. "line10QuantityTextBox"
            // gives "10", while "line3QuantityTextBox" gives "3Q". A name shorter than six
            // characters would make Substring throw.
            lineNumber = textBox.Name.Substring(4,2);
            try
            {
                // Succeeds only for two-digit lines such as "10".
                number = Convert.ToInt32(lineNumber);
            }
            catch
            {
                // For one-digit lines the pair, for example "3Q", fails to convert, so only its
                // first character is used, giving 3.
                number = Convert.ToInt32(lineNumber.Substring(0, 1));
            }

            // Any number outside 1 to 10 reaches the default case, and nothing changes.
            switch (number)
            {
                case 1:
                    if (line1QuantityTextBox.Value != null)
                    {
                        // With a quantity present, an empty delivery becomes 1 and a delivery
                        // already keyed is kept. For example, quantity 500 with an empty delivery
                        // gives delivery 1, and quantity 500 with delivery 3 keeps 3.
                        line1DeliveryTextBox.Value = line1DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        // Without a quantity the delivery is cleared, so the row stays blank.
                        // SaveData skips such a row in any case.
                        line1DeliveryTextBox.Value = null;
                    }
                    // Focus moves to the same line's delivery box whether or not a quantity was
                    // entered.
                    line1DeliveryTextBox.Focus();
                    break;
                // Cases 2 to 10 repeat case 1 exactly, each with its own line's boxes, and must
                // stay in step with it.
                case 2:
                    if (line2QuantityTextBox.Value != null)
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
                    if (line3QuantityTextBox.Value != null)
                    {
                        line3DeliveryTextBox.Value = line3DeliveryTextBox.Value ?? 1m;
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
                        line4DeliveryTextBox.Value = line4DeliveryTextBox.Value ?? 1m;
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
                        line5DeliveryTextBox.Value = line5DeliveryTextBox.Value ?? 1m;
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
                        line6DeliveryTextBox.Value = line6DeliveryTextBox.Value ?? 1m;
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
                        line7DeliveryTextBox.Value = line7DeliveryTextBox.Value ?? 1m;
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
                        line8DeliveryTextBox.Value = line8DeliveryTextBox.Value ?? 1m;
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
                        line9DeliveryTextBox.Value = line9DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line9DeliveryTextBox.Value = null;
                    }
                    line9DeliveryTextBox.Focus();
                    break;
                // Reached only through the two-digit parse succeeding in the try block, since "10"
                // converts directly.
                case 10:
                    if (line10QuantityTextBox.Value != null)
                    {
                        line10DeliveryTextBox.Value = line10DeliveryTextBox.Value ?? 1m;
                    }
                    else
                    {
                        line10DeliveryTextBox.Value = null;
                    }
                    line10DeliveryTextBox.Focus();
                    break;
                // Unreachable for the ten named lines. It covers any other box wired to this
                // handler whose name yields a different number.
                default:
                    break;
            }
        }
    }
}
