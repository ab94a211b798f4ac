/*
 * Lets the user split a sales order line into up to ten lots, each a quantity box paired with a
 * date box, and set the line's unit price. Keyboard handlers drive entry: Return or Tab in a
 * quantity box moves to that lot's date box and reprices, and accepting a date moves to the next
 * lot's quantity box. After the tenth date the save button handler is called. Pricing adds every
 * lot quantity to the line's ordered quantity and tries a vendor price for that total before the
 * item's own price. For saving, ValidateSaveData rechecks raw digit dates through ValidateDate
 * using the shared _dateTemp field, CorrectSaveData reconciles the price with the item price, and
 * SaveData appends one lot per filled quantity box to the line.
 */
using DevComponents.WpfDock;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Services;
using Lorrania.Services.Maintenance;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderLot.xaml
    /// </summary>
    public partial class SalesOrderLot : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Obtained from the manager factory in Initialize and used by CalculatePrice to look for a
        /// vendor-specific price, so pricing before Initialize has run would hit a null reference.
        /// </summary>
        private IItemVendorManager _itemVendorManager;
        /// <summary>
        /// With the two-argument constructor this is the caller's own list object, so entries
        /// SaveData adds are visible to the caller. It stays null with the one-argument
        /// constructor, and SaveData then logs nothing.
        /// </summary>
        private List<ActivityLog> _activityLogs;

        /// <summary>
        /// Gets or sets the sales order line.
        /// </summary>
        public SalesOrderLine SalesOrderLine
        {
            // The as cast yields null rather than throwing when the working data is some other
            // entity type, and the methods below dereference the result directly.
            get { return WorkingData as SalesOrderLine; }
            set { WorkingData = value; }
        }

        #region Private Variables

        private DateTime _date = DateTime.MinValue;
        /// <summary>
        /// Date pattern without separators, set in Initialize. Its length is the exact number of
        /// digits a typed date must have before it is converted, and SetupControlsForOpenExist
        /// shows it in the date label.
        /// </summary>
        private string _dateFormatNoSeperators = string.Empty;
        /// <summary>
        /// Scratch value passed between ValidateSaveData and ValidateDate. The caller stores the
        /// raw date text here, ValidateDate pads and reformats it in place, and the caller copies
        /// it back into the text box only when validation succeeds.
        /// </summary>
        private string _dateTemp = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesOrderLot"/> class.
        /// </summary>
        /// <param name="salesOrderLine">The sales order line.</param>
        /// <param name="activityLogs">The activity logs.</param>
        public SalesOrderLot(SalesOrderLine salesOrderLine, ref List<ActivityLog> activityLogs)
        {
            // Hands the line to the base dialog as its edit data and stores the activity log list
            // so SaveData can append to it.
            EditData = salesOrderLine;
            _activityLogs = activityLogs;
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesOrderLot"/> class.
        /// </summary>
        /// <param name="salesOrderLine">The sales order line.</param>
        public SalesOrderLot(SalesOrderLine salesOrderLine)
        {
            // No activity log list is kept with this constructor, so SaveData adds lots without
            // recording any log entries.
            EditData = salesOrderLine;
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The separator-free pattern is what digit-only input is measured against; the date
            // handlers later call the same method with true to get the pattern they display.
            _dateFormatNoSeperators = DateTimeUtil.SetDateFormatting(false);

            // Resolved once here and reused for every later vendor price lookup.
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();

            // Both fields are assigned before the base initialization runs, so they are already in
            // place for anything it sets off.
            base.Initialize();
        }

        #endregion        

        #region IDialogUserControl Members

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns the passed entity unchanged; this dialog writes its changes straight onto
            // the line in CorrectSaveData, SaveData and SearchPrice rather than building a new
            // object.
            return existData;
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;
      
            // The label appends the separator-free pattern in lower case, so a pattern such as
            // MMddyyyy would show as (mmddyyyy), telling the user how many digits to type and in
            // what order.
            dateLabel.Content = LorraniaGUILanguage.GetGUIText("SalesOrderLot", "DateLabel") + " (" + _dateFormatNoSeperators.ToLower() + ")";
            // Item is dereferenced directly, so the line must already carry an item when the
            // controls are set up.
            itemNameTextBox.Text = SalesOrderLine.Item.PartNumber;
            // Quantity and price are copied only when set, leaving the boxes at their defaults
            // otherwise. CalculatePrice later adds the lot quantities on top of this ordered
            // quantity.
            if (SalesOrderLine.QuantityOrdered != null)
            {
                quantityTextBox.Value = SalesOrderLine.QuantityOrdered;
            }

            // Setup the Price
            if (SalesOrderLine.Price != null)
            {
                priceTextBox.Value = SalesOrderLine.Price;
            }
            // IsProcessing is cleared only after every programmatic fill, so the quantity and
            // price assignments above all happen while it is set.
            IsProcessing = false;
            // Entry starts at the first lot's quantity, the one lot whose empty quantity is always
            // refused.
            lineLotOneQuanityTextBox.Focus();
        }

        /// <summary>
        /// Shared KeyDown handler for all ten lot quantity boxes. It tells the boxes apart only by
        /// control name, so a box whose name is not in the switch below never moves focus or
        /// reprices.
        /// </summary>
        private void QuanityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The cast requires every control wired to this handler to be a
            // LorraniaQuantityTextBox.
            LorraniaQuantityTextBox entry = (LorraniaQuantityTextBox)sender;

            // Shift+Tab returns before any check, so the user can move backward past an empty or
            // partly typed quantity.
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                return;
            }

            //  If the user starts entering any key, delete the contents of the text box.
            if (e.Key != Key.Return && e.Key != Key.Return && e.Key != Key.Tab && entry.SelectedText != string.Empty)
            {
                //  A value has been selected:  if the key is alphanumeric, delete the text in the entry box and start entering new text.
                try
                {
                    // Convert.ToChar accepts only a one-character string, so key names longer than
                    // one character throw here and the empty catch lets the key through untouched.
                    // The box is cleared only when the converted character code falls between 48
                    // and 57, the codes of the characters 0 to 9.
                    char c = Convert.ToChar(e.Key.ToString());
                    int convertKeyToInt = Convert.ToInt16(c);

                    if (convertKeyToInt >= 48 && convertKeyToInt <= 57)
                    {
                        entry.Text = string.Empty;
                    }
                }
                catch
                {
                    // do nothing
                }
            }
            
            // Return or Tab is treated as accepting the typed quantity.
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {

                // With a quantity present, focus jumps to the same lot's date box and the total
                // and price are recomputed. Returning here skips the empty-quantity handling below
                // and leaves e.Handled false.
                if (entry.Text.Length > 0)
                {
                    // Each case pairs a quantity box with its own date box; an unmatched name
                    // falls through with no focus change and no repricing, but still returns.
                    switch (entry.Name)
                    {
                        case "lineLotOneQuanityTextBox":
                            lineLotOneDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotTwoQuanityTextBox":
                            lineLotTwoDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotThreeQuanityTextBox":
                            lineLotThreeDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotFourQuanityTextBox":
                            lineLotFourDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotFiveQuanityTextBox":
                            lineLotFiveDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotSixQuanityTextBox":
                            lineLotSixDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotSevenQuanityTextBox":
                            lineLotSevenDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotEightQuanityTextBox":
                            lineLotEightDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotNineQuanityTextBox":
                            lineLotNineDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                        case "lineLotTenQuanityTextBox":
                            lineLotTenDateTextBox.Focus();
                            this.CalculatePrice();

                            break;
                    }

                    return;
                }
                
                // An empty quantity is handled by key and box: Return in lots two to ten skips
                // ahead to the price box and leaves the remaining lots unused, while Tab in any
                // box or Return in lot one produces a warning and keeps focus in the box.
                if (e.Key != Key.Tab && entry.Name != "lineLotOneQuanityTextBox")
                {
                    priceTextBox.Focus();
                }
                else
                {
                    // Tab on lot one shows the invalid quantity message without marking the key
                    // handled; the else branch covers Tab in lots two to ten and Return in lot
                    // one, and sets e.Handled so the key is not processed further.
                    if (e.Key == Key.Tab && entry.Name == "lineLotOneQuanityTextBox")
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidQuantityDialogMessage"));
                        entry.Focus();
                    }
                    else
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidQuantityByTabDialogMessage"));
                        entry.Focus();
                        e.Handled = true;
                    }   
                }
            }
        }

        /// <summary>
        /// Adds every lot quantity to the line's ordered quantity, shows that total, and reprices
        /// for it. Example: lots of 5 and 3 with 10 already ordered give 18, and every price lookup
        /// below uses 18 as its quantity. Called after each accepted lot quantity, so the total
        /// always reflects all boxes filled so far.
        /// </summary>
        private void CalculatePrice()
        {
            decimal qty = 0;
            // A null box value means the lot was left blank and adds nothing to the total.
            if (lineLotOneQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotOneQuanityTextBox.Value;
            }

            if (lineLotTwoQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotTwoQuanityTextBox.Value;
            }

            if (lineLotThreeQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotThreeQuanityTextBox.Value;
            }

            if (lineLotFourQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotFourQuanityTextBox.Value;
            }

            if (lineLotFiveQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotFiveQuanityTextBox.Value;
            }

            if (lineLotSixQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotSixQuanityTextBox.Value;
            }

            if (lineLotSevenQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotSevenQuanityTextBox.Value;
            }

            if (lineLotEightQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotEightQuanityTextBox.Value;
            }

            if (lineLotNineQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotNineQuanityTextBox.Value;
            }

            if (lineLotTenQuanityTextBox.Value != null)
            {
                qty += (decimal)lineLotTenQuanityTextBox.Value;
            }

            // The ordered quantity loaded in SetupControlsForOpenExist is included, so the total
            // is the line's quantity plus all lots entered here.
            if (this.SalesOrderLine.QuantityOrdered != null)
            {
                qty += (decimal)this.SalesOrderLine.QuantityOrdered;
            }

            // Replaces the quantity shown for the line with the combined total.
            this.quantityTextBox.Value = qty;

            // Check if ItemVendor Has Price
            var itemVendor = _itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(this.SalesOrderLine.Item.Id,
                                                                            this.SalesOrderLine.Party.Id, DateTime.Now.Date);
            // A vendor price for this item, the line's party and today's date is tried first; the
            // item's own price is used when no vendor record is found or the record yields no
            // price.
            decimal? price = null;
            if (itemVendor != null)
            {
                // The vendor record is priced for the combined quantity rather than for any single
                // lot.
                price = ItemPrices.GetItemVendorPrices(itemVendor, qty);
            }

            // The markup flag is true only when the division has parameters and UseMarkup is
            // exactly true; a missing parameter record or a null flag both mean no markup.
            if (price == null)
            {
                // if not found get item price
                price = ItemPrices.GetItemPrices(this.SalesOrderLine.Item, qty, UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
            }

            // A null or zero price leaves the box as it was, because a lifted comparison with null
            // is false, so any price already shown is kept.
            if (price > 0)
            {
                priceTextBox.Value = price;
            }

            // Kit components are repriced at the parent's total quantity, and only for items whose
            // type code is 006; each result is written onto the kit entry in the line's kit list.
            Item item = this.SalesOrderLine.Item;
            if (item != null)
            {                
                if (item.ItemType != null && item.ItemType.Code == "006")
                {
                    // The count is read once before the loop, and each component is priced for its
                    // own item using the same markup rule as the parent.
                    int kitListRowCount = this.SalesOrderLine.KitList.Count;
                    for (int i = 0; i < kitListRowCount; i++)
                    {
                        Kit kit = this.SalesOrderLine.KitList[i];
                        kit.ComponentPrice = ItemPrices.GetItemPrices(kit.Item, qty, UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Return or Tab in the price box starts the base Save directly, without moving focus
        /// elsewhere first.
        /// </summary>
        private void PriceTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                Save();
            }
        }

        /// <summary>
        /// Shared KeyDown handler for all ten lot date boxes. Input is kept as bare digits while
        /// typing and, on Return or Tab, padded with the year if needed, converted, checked and
        /// rewritten in the separated pattern before focus moves to the next lot.
        /// </summary>
        private void DateTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Handle Shift-Tab
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                return;
            }

            // The cast requires every control wired to this handler to be a LorraniaDateTextBox.
            LorraniaDateTextBox entry = (LorraniaDateTextBox)sender;

            //  If the user starts entering any key, delete the contents of the text box.
            if (e.Key != Key.Return && e.Key != Key.Return && e.Key != Key.Tab && entry.SelectionLength > 0)
            {
                /*  A value has been selected:  
                    if the key is 0-9 (keys 34-43) or NumPad0-NumPad9 (keys 74-83), delete the text in the 
                    entry box and start entering new text.
                 */
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                {
                    entry.Text = string.Empty;
                }

             }

            //  Remove '-' and '/' as the text is being written.
            string inputDate = entry.Text;
            // Separators are stripped on every key press, so a date already shown in separated
            // form turns back into digits as soon as the user types in the box again; only the
            // digit count is checked later.
            inputDate = inputDate.Replace("-", string.Empty);
            inputDate = inputDate.Replace("/", string.Empty);
            entry.Text = inputDate;

            //  Tab or CR pressed to accept the data:  correct the input and validate that it's a date.
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                // An empty date is accepted and focus simply moves on, so a lot can be saved with
                // a quantity and no date.
                if (entry.Text == string.Empty)
                {
                    this.SetFocus(entry.Name);
                    return;
                }

                //  If the entered value is 4 character, then the user only entered the month and date.
                //  Append the current year--this will adjust correctly based on the current date.
                if (entry.Text.Length == 4)
                {
                    // Example: with an eight-character pattern, 0315 becomes 0315 followed by the
                    // four-digit current year, eight characters in all, which passes the length
                    // check below. Entries of any other length are not padded.
                    entry.Text = entry.Text + System.DateTime.Today.Year;
                }

                //  Make sure that the date has been completely entered.
                if (entry.Text.Length == _dateFormatNoSeperators.Length)
                {
                    //  Add '-' or '/' depending on the format.
                    DateTime date = DateTimeUtil.ConvertNumericDatesToRegion(entry.Text);

                    // The SQL minimum date returned by the conversion is taken as the failure
                    // signal, so text that cannot form a date is rejected here.
                    if (date == SqlDateTime.MinValue.Value)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDatetDialogMessage"));
                        // Selecting the text lets the next digit replace it, and marking the key
                        // handled keeps Tab or Return from moving past the box.
                        entry.SelectAll();
                        entry.Focus();
                        e.Handled = true;
                        return;
                    }

                    //  if the date is in the past, give a warning and select the entire entry
                    if (date < DateTime.Today.Date)
                    {
                        // A past date is allowed only after the user confirms; declining reselects
                        // the text and marks the key handled, the same as an invalid date.
                        if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "PastDateDialogMessage")))
                        {
                            entry.SelectAll();
                            entry.Focus();
                            e.Handled = true;
                            return;
                        }
                    }

                    // Rewrites the box in the separated display pattern. ValidateSaveData
                    // revalidates a date only when DateTime.TryParse rejects its text.
                    entry.Text = date.ToString(DateTimeUtil.SetDateFormatting(true));

                    // Moves on to the next lot's quantity box, or triggers the save after the
                    // tenth lot.
                    this.SetFocus(entry.Name);
                }
                else
                {
                    // Any length other than the pattern length, such as five or six digits, is
                    // rejected without trying to convert it.
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));

                    entry.SelectAll();
                    entry.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Maps a date box name to the quantity box of the following lot. The tenth date box
        /// instead calls the save button handler with null sender and arguments, so that handler
        /// must not depend on them. Names not listed do nothing.
        /// </summary>
        private void SetFocus(string p)
        {
            switch (p)
            {
                case "lineLotOneDateTextBox":
                    lineLotTwoQuanityTextBox.Focus();
                    break;
                case "lineLotTwoDateTextBox":
                    lineLotThreeQuanityTextBox.Focus();
                    break;
                case "lineLotThreeDateTextBox":
                    lineLotFourQuanityTextBox.Focus();
                    break;
                case "lineLotFourDateTextBox":
                    lineLotFiveQuanityTextBox.Focus();
                    break;
                case "lineLotFiveDateTextBox":
                    lineLotSixQuanityTextBox.Focus();
                    break;
                case "lineLotSixDateTextBox":
                    lineLotSevenQuanityTextBox.Focus();
                    break;
                case "lineLotSevenDateTextBox":
                    lineLotEightQuanityTextBox.Focus();
                    break;
                case "lineLotEightDateTextBox":
                    lineLotNineQuanityTextBox.Focus();
                    break;
                case "lineLotNineDateTextBox":
                    lineLotTenQuanityTextBox.Focus();
                    break;
                case "lineLotTenDateTextBox":
                    SaveButton_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Validates the save data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Checks, in lot order, every lot that has both a quantity and a date, stopping at the
            // first failure with focus on that date box. Text that DateTime.TryParse already
            // accepts is left as is; anything else, such as raw digits never accepted with Return
            // or Tab, is run through ValidateDate and replaced with its formatted result. Lots
            // with only a quantity or only a date are not checked here.
            DateTime tryDate;
            if (lineLotOneQuanityTextBox.Text != string.Empty && lineLotOneDateTextBox.Text != string.Empty)
            {
                // Example: digits typed and left without pressing Return or Tab fail TryParse, so
                // they are copied into _dateTemp and validated the same way a keyboard entry would
                // be.
                if (DateTime.TryParse(lineLotOneDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotOneDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotOneDateTextBox.Focus();
                        return false;
                    }

                    // Written back only on success; on failure the box keeps the user's text and
                    // focus returns to it.
                    lineLotOneDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotTwoQuanityTextBox.Text != string.Empty && lineLotTwoDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotTwoDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotTwoDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotTwoDateTextBox.Focus();
                        return false;
                    }
                    
                    lineLotTwoDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotThreeQuanityTextBox.Text != string.Empty && lineLotThreeDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotThreeDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotThreeDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotThreeDateTextBox.Focus();
                        return false;
                    }

                    lineLotThreeDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotFourQuanityTextBox.Text != string.Empty && lineLotFourDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotFourDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotFourDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotFourDateTextBox.Focus();
                        return false;
                    }
                    
                    lineLotFourDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotFiveQuanityTextBox.Text != string.Empty && lineLotFiveDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotFiveDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotFiveDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotFiveDateTextBox.Focus();
                        return false;
                    }

                    lineLotFiveDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotSixQuanityTextBox.Text != string.Empty && lineLotSixDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotSixDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotSixDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotSixDateTextBox.Focus();
                        return false;
                    }

                    lineLotSixDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotSevenQuanityTextBox.Text != string.Empty && lineLotSevenDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotSevenDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotSevenDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotSevenDateTextBox.Focus();
                        return false;
                    }

                    lineLotSevenDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotEightQuanityTextBox.Text != string.Empty && lineLotEightDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotEightDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotEightDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotEightDateTextBox.Focus();
                        return false;
                    }
                    
                    lineLotEightDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotNineQuanityTextBox.Text != string.Empty && lineLotNineDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotNineDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotNineDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotNineDateTextBox.Focus();
                        return false;
                    }
                    
                    lineLotNineDateTextBox.Text = _dateTemp;
                }
            }

            if (lineLotTenQuanityTextBox.Text != string.Empty && lineLotTenDateTextBox.Text != string.Empty)
            {
                if (DateTime.TryParse(lineLotTenDateTextBox.Text, out tryDate) == false)
                {
                    _dateTemp = lineLotTenDateTextBox.Text;
                    if (!ValidateDate())
                    {
                        lineLotTenDateTextBox.Focus();
                        return false;
                    }
                    
                    lineLotTenDateTextBox.Text = _dateTemp;
                }
            }

            // Even after every date passes, the save goes ahead only if the user confirms;
            // answering no returns false just like a failed date.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "SaveConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validates the date.
        /// </summary>
        /// <returns></returns>
        private bool ValidateDate()
        {
            // Works on _dateTemp instead of a parameter: the caller loads it, and on success it
            // holds the date in the separated display pattern. It repeats the checks of
            // DateTextBox_KeyDown but only shows messages, leaving focus and the text box to the
            // caller.
            if (_dateTemp.Length == 4)
            {
                _dateTemp += DateTime.Today.Year;
            }

            if (_dateTemp.Length == _dateFormatNoSeperators.Length)
            {
                DateTime date = DateTimeUtil.ConvertNumericDatesToRegion(_dateTemp);

                if (date == SqlDateTime.MinValue.Value)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDatetDialogMessage"));
                    return false;
                }


                // Declining the past-date prompt fails validation, which makes ValidateSaveData
                // stop and refocus that lot's date box.
                if (date < DateTime.Today.Date)
                 {
                    if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "PastDateDialogMessage")))
                    {
                        return false;
                    }
                }
                // Reached only when the date converted and is today or later, or the user accepted
                // a past date.
                _dateTemp = date.ToString(DateTimeUtil.SetDateFormatting(true));
            }
            else
            {
                // A four-digit entry padded with the year passes only when that makes it exactly
                // the pattern's length; all other lengths end here.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Corrects the save data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Price reconciliation runs only when the item has a Quantity1 value and both the
            // shown price and the line's stored price are set; a stored price of zero also skips
            // it.
            if (this.SalesOrderLine.Item.Quantity1 != null && this.priceTextBox.Value != null && this.SalesOrderLine.Price != null)
            {
                if (this.SalesOrderLine.Price != 0)
                {
                    decimal qty = 0;
                    if (this.quantityTextBox.Value != null)
                    {
                        qty = (decimal)this.quantityTextBox.Value;
                    }

                    // The comparison uses the item price for the displayed total quantity, with
                    // the same markup rule as CalculatePrice but without the vendor lookup; a null
                    // quantity box counts as zero.
                    decimal? price = ItemPrices.GetItemPrices(this.SalesOrderLine.Item, qty, UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
                    if (this.SalesOrderLine.Price != price)
                    {
                        // Example: a stored price of 12.50 against a base price of 11.00 asks
                        // whether to keep 12.50; Yes puts 12.50 back in the box, No puts 11.00
                        // there.
                        string message = "Base price of $" + price + " does not match the previous price of $" + this.SalesOrderLine.Price
                            + ". \n Do you want keep the previous price of $" + this.SalesOrderLine.Price + "?";
                        
                        bool isYes = UIManager.UIManager.ShowConfirmationMessageBox(message);
                        if (isYes)
                        {
                            this.priceTextBox.Value = this.SalesOrderLine.Price;
                        }
                        else
                        {
                            this.priceTextBox.Value = price;
                        }
                    }
                }
            }

            // Whatever the box holds at this point becomes the line's price; a null box leaves the
            // line price as it was.
            if (this.priceTextBox.Value != null)
            {
                this.SalesOrderLine.Price = (decimal)this.priceTextBox.Value;
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Appends one lot to the line for each quantity box with text, in lot order, passing
            // the date box text as it stands, which may be empty. The decimal cast expects the
            // box's Value to be set whenever its Text is not empty.
            if (lineLotOneQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotOneQuanityTextBox.Value,
                                                                lineLotOneDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                // For a line that already exists, each added lot also adds one activity log entry
                // with code 014 to the shared list; new lines and the one-argument constructor add
                // none.
                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotTwoQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotTwoQuanityTextBox.Value,
                                                            lineLotTwoDateTextBox.Text,
                                                            SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotThreeQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotThreeQuanityTextBox.Value,
                                                                lineLotThreeDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotFourQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotFourQuanityTextBox.Value,
                                                                lineLotFourDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotFiveQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotFiveQuanityTextBox.Value,
                                                                lineLotFiveDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotSixQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotSixQuanityTextBox.Value,
                                                                lineLotSixDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotSevenQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotSevenQuanityTextBox.Value,
                                                                lineLotSevenDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotEightQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotEightQuanityTextBox.Value,
                                                                lineLotEightDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotNineQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotNineQuanityTextBox.Value,
                                                                lineLotNineDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            if (lineLotTenQuanityTextBox.Text != string.Empty)
            {
                SalesOrderLine.AddSalesOrderLineLot(
                    SalesOrderParameter.CreateSalesOrderLineLot((decimal)lineLotTenQuanityTextBox.Value,
                                                                lineLotTenDateTextBox.Text,
                                                                SalesOrderLine.Item, base.UserContext));

                if (!SalesOrderLine.IsNew && _activityLogs != null)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("014", string.Empty, string.Empty, string.Empty));
                }
            }

            // Reports success unconditionally; nothing in this method returns false.
            return true;
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Handles the Click event of the SearchPriceButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SearchPriceButton_Click(object sender, RoutedEventArgs e)
        {
            SearchPrice();
        }

        /// <summary>
        /// Searches the price.
        /// </summary>
        private void SearchPrice()
        {
            // Lets the user pick a price break-out for the item and copies its figures onto the
            // line. Nothing changes unless the dialog returns OK with a selection.
            BreakOut selectedBreakOut = null;

            if (UIManager.UIManager.ShowItemPriceSearchDialog(this.SalesOrderLine.Item, out selectedBreakOut) == System.Windows.Forms.DialogResult.OK)
            {
                if (selectedBreakOut != null)
                {
                    // IsProcessing stays set across the field updates and the recalculation below
                    // and is cleared before ChangeEditStatus runs.
                    IsProcessing = true;
                    // Party-specific break-outs are taken as is, including their sell price,
                    // regardless of any customer discount.
                    if (selectedBreakOut.PartyBreakOut == true)
                    {
                        // The line's Cost is filled from the break-out's Price, while the line's
                        // Price takes SellPrice.
                        this.SalesOrderLine.MSRP = selectedBreakOut.MSRP;
                        this.SalesOrderLine.Cost = selectedBreakOut.Price;
                        this.SalesOrderLine.MarkupPercentage = selectedBreakOut.MarkupPercentage;
                        this.SalesOrderLine.Price = selectedBreakOut.SellPrice;
                        this.priceTextBox.Value = selectedBreakOut.SellPrice;
                    }
                    else
                    {
                        // For other break-outs a customer discount percentage, when present, sets
                        // the line price from MSRP instead of using the break-out sell price.
                        bool hasDiscountPercentage = false;
                        decimal discountPercentage = 0;
                        Party party = this.SalesOrderLine.Customer;
                        if (party != null)
                        {
                            Discount partyDiscount = party.Discount;
                            if (partyDiscount != null && partyDiscount.DiscountPercentage != null)
                            {
                                hasDiscountPercentage = true;
                                discountPercentage = (decimal)partyDiscount.DiscountPercentage;
                            }
                        }

                        if (hasDiscountPercentage == true)
                        {
                            this.SalesOrderLine.MSRP = selectedBreakOut.MSRP;
                            this.SalesOrderLine.Cost = selectedBreakOut.Price;
                            this.SalesOrderLine.MarkupPercentage = selectedBreakOut.MarkupPercentage;

                            decimal sellPrice = 0;
                            if (this.SalesOrderLine.MSRP != null)
                            {
                                sellPrice = (decimal)this.SalesOrderLine.MSRP;
                            }

                            // Example: MSRP 200 with a 15 percent discount gives 200 times (1
                            // minus 0.15), which is 170. A null MSRP gives a line price of 0.
                            this.SalesOrderLine.Price = sellPrice * (1 - (discountPercentage / 100));
                            this.priceTextBox.Value = selectedBreakOut.SellPrice;
                        }
                        else
                        {
                            // Without a customer discount the break-out values are copied exactly
                            // as in the party branch.
                            this.SalesOrderLine.MSRP = selectedBreakOut.MSRP;
                            this.SalesOrderLine.Cost = selectedBreakOut.Price;
                            this.SalesOrderLine.MarkupPercentage = selectedBreakOut.MarkupPercentage;
                            this.SalesOrderLine.Price = selectedBreakOut.SellPrice;
                            this.priceTextBox.Value = selectedBreakOut.SellPrice;
                        }                        
                    }

                    // The line is recalculated from the new figures while IsProcessing is still
                    // set, then ChangeEditStatus runs after the flag is cleared.
                    SalesOrderParameter.RecalculateSalesOrderLine(this.SalesOrderLine);
                    IsProcessing = false;
                    ChangeEditStatus();
                }
            }
        }

        #endregion
    }
}
