/*
 * Lets the user split one sales-order line from an RFQ conversion into up to ten delivery lots,
 * each with a quantity and a due date, and writes them back to the shared RFQToSalesOrder object.
 * Entry follows a fixed keyboard path. Enter or Tab in a quantity box moves to its date box and
 * recomputes the running total, and a committed date moves on to the next lot's quantity box; the
 * tenth date triggers the save button. The running total is kept in a field and, unless the price
 * integrity check is on, replaces the line's Quantity; the extended price is recomputed from it
 * either way. ValidateSaveData checks the dates, enforces the minimum total in price-integrity
 * mode and asks for confirmation, and SaveData rebuilds the lot list from the rows that have a
 * quantity.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Client.Controls;
using CysaVio.Utilities;

using DevComponents.WpfRibbon;
using DevComponents.WpfDock;

namespace Lorrania.Client.CreateWindows
{
    public partial class SalesOrderLot : LorraniaMaintenanceDialogUserControl
    {
        #region Private Properties

        /// <summary>
        /// The date format with its separators removed. It stays empty until Initialize runs. It is
        /// shown in the date label and sets the exact digit count a typed date must reach before it
        /// is converted.
        /// </summary>
        private string _dateFormatNoSeperators = string.Empty;

        #endregion

        #region Redefined Properties

        /// <summary>
        /// Shared order line that this dialog reads its part number, price and any existing lots
        /// from, and writes its lots, total quantity, extended price and header due date back to.
        /// </summary>
        public RFQToSalesOrder RFQToSalesOrder { get; set; }
        /// <summary>
        /// When true, the line's Quantity is treated as a fixed target: SetUpQuanity leaves it
        /// alone and ValidateSaveData rejects a lot total below it.
        /// </summary>
        private bool _priceIntegrityCheck = false;
        /// <summary>
        /// Last lot total computed by SetUpQuanity. ValidateSaveData reads it right after
        /// recomputing it, so it never relies on a stale value.
        /// </summary>
        decimal quantity; 

        #endregion


        #region Constructors

        /// <summary>
        /// The order line and the flag are stored before InitializeComponent, so they are already
        /// set when the XAML-defined controls are created.
        /// </summary>
        public SalesOrderLot(RFQToSalesOrder rfqToSalesOrder, bool priceIntegrityCheck)
        {
            RFQToSalesOrder = rfqToSalesOrder;
            _priceIntegrityCheck = priceIntegrityCheck;
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        public override void Initialize()
        {
            // The separator-free format has to be ready before base.Initialize, because the label
            // text and the date length check in this class both read it.
            _dateFormatNoSeperators = DateTimeUtil.SetDateFormatting(false);
            base.Initialize();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Prepares a fresh dialog. It shows the expected date format in the label, for example
        /// "(mmddyyyy)" if the separator-free format were "MMddyyyy", shows the part number, and
        /// preloads any lots the line already carries.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            dateLabel.Content = LorraniaGUILanguage.GetGUIText("SalesOrderLot", "DateLabel")+ " (" + _dateFormatNoSeperators.ToLower()+ ")"; 
            itemNameTextBox.Text = RFQToSalesOrder.Item.PartNumber;

            // With no existing lots, every row starts empty and SetupQuantityTextBoxes is skipped.
            if (RFQToSalesOrder.SOLineLots.Count > 0)
            {
                SetupQuantityTextBoxes(); 
            }
            // Entry always starts at the first lot's quantity, matching the keyboard path the
            // handlers below follow.
            lineLotOneQuanityTextBox.Focus();
        }

        /// <summary>
        /// Copies existing lots into the ten fixed rows by index, so lot 0 fills row one and so on.
        /// Lots past the tenth have no matching case and are not shown.
        /// </summary>
        private void SetupQuantityTextBoxes()
        {
            for (int i = 0; i < RFQToSalesOrder.SOLineLots.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        // DueDate is read through .Value, so each of the first ten preloaded lots
                        // is expected to carry a due date.
                        lineLotOneQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotOneDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                        break;
                    case 1:
                        lineLotTwoQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotTwoDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                        break;
                    case 2:
                        lineLotThreeQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotThreeDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                        break;
                    case 3:
                        lineLotFourQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotFourDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                        break;
                    case 4:
                        lineLotFiveQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotFiveDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                       break;
                    case 5:
                        lineLotSixQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotSixDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString(); 
                        break;
                    case 6:
                        lineLotSevenQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotSevenDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString(); 
                        break;
                    case 7:
                        lineLotEightQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotEightDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString();
                        break;
                    case 8:
                        lineLotNineQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotNineDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString(); 
                        break;
                    case 9:
                        lineLotTenQuanityTextBox.Value = RFQToSalesOrder.SOLineLots[i].QuantityDue;
                        lineLotTenDateTextBox.Text = RFQToSalesOrder.SOLineLots[i].DueDate.Value.ToShortDateString(); 
                        break;
                }
            }
        }
       

        /// <summary>
        /// Handles keys in any of the ten quantity boxes. When a row is confirmed it moves focus to
        /// that row's date box and refreshes the total. A confirm on an empty box either rejects it
        /// (Tab on lot one) or starts the save.
        /// </summary>
        private void QuanityTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            LorraniaQuantityTextBox textBox = (LorraniaQuantityTextBox)sender;
          
            // Shift+Tab returns at once, so moving backwards keeps the default focus behaviour and
            // triggers no total or save.
            if ((e.Key == System.Windows.Input.Key.Tab) && (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift))
                return;

            // When text is selected and a key other than Enter, Return or Tab is pressed, the box
            // is cleared if that key converts to a digit character, so the digit replaces the
            // selection.
            if (e.Key != System.Windows.Input.Key.Return && e.Key != System.Windows.Input.Key.Enter && e.Key != System.Windows.Input.Key.Tab && textBox.SelectedText != string.Empty)
            {
                try
                {
                    // Convert.ToChar only accepts a one-character string, so key names longer than
                    // one character throw here and the catch below lets the keystroke continue
                    // unchanged.
                    char key = Convert.ToChar(e.Key.ToString());
                    int k = Convert.ToInt16(key);
                    // Character codes 48 to 57 are '0' to '9'.
                    if (k >= 48 && k <= 57)
                    {
                        textBox.Text = string.Empty;
                    }
                }
                catch (Exception)
                {

                }
            }

            // Enter, Return and Tab all commit the row. An empty box is handled in the else branch
            // below.
            if ((e.Key == System.Windows.Input.Key.Return) || (e.Key == System.Windows.Input.Key.Enter) || (e.Key == System.Windows.Input.Key.Tab))
            {
                if (textBox.Text.Length > 0)
                {

                    // The sender's control name picks the row, and each row moves focus to its own
                    // date box. The total is recomputed from all ten boxes, not just this one.
                    switch (textBox.Name)
                    {
                        case "lineLotOneQuanityTextBox":
                            {
                                lineLotOneDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotTwoQuanityTextBox":
                            {
                                lineLotTwoDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotThreeQuanityTextBox":
                            {
                                lineLotThreeDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotFourQuanityTextBox":
                            {
                                lineLotFourDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotFiveQuanityTextBox":
                            {
                                lineLotFiveDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotSixQuanityTextBox":
                            {
                                lineLotSixDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotSevenQuanityTextBox":
                            {
                                lineLotSevenDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotEightQuanityTextBox":
                            {
                                lineLotEightDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotNineQuanityTextBox":
                            {
                                lineLotNineDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                        case "lineLotTenQuanityTextBox":
                            {
                                lineLotTenDateTextBox.Focus();
                                SetUpQuanity();
                            }
                            break;
                    }
                }
                else
                {
                    // An empty first lot cannot be tabbed past: the user gets a warning and focus
                    // stays on it.
                    if (e.Key == System.Windows.Input.Key.Tab && (textBox.Name == "lineLotOneQuanityTextBox"))
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidQuantityDialogMessage"));
                        textBox.Focus();
                    }
                    else
                    {
                        // An empty quantity ends entry and starts the save. This covers Enter on
                        // any row and Tab on rows two to ten.
                        Save(); ;
                    }
                }
            }
        }

        /// <summary>
        /// Adds up every quantity box that has a value, with empty boxes counting as zero. It shows
        /// the sum, stores it in the quantity field and updates the line's price totals. For
        /// example, lots of 100 and 50 with a price of 2.5 give a total of 150 and an extended
        /// price of 375.
        /// </summary>
        private void SetUpQuanity()
        {
           decimal lineQuantity = new decimal(0);

           // Value is null for an empty box. Each box is checked on its own, so rows do not have
           // to be filled in order.
           if (lineLotOneQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotOneQuanityTextBox.Value);
           }

           if (lineLotTwoQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotTwoQuanityTextBox.Value);
           }
           
           if (lineLotThreeQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotThreeQuanityTextBox.Value);
           }
           if (lineLotFourQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotFourQuanityTextBox.Value);
           }
           if (lineLotFiveQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotFiveQuanityTextBox.Value);
           }
           if (lineLotSixQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotSixQuanityTextBox.Value);
           }
           if (lineLotSevenQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotSevenQuanityTextBox.Value);
           }
           if (lineLotEightQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotEightQuanityTextBox.Value);
           }
           if (lineLotNineQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotNineQuanityTextBox.Value);
           }
           if (lineLotTenQuanityTextBox.Value != null)
           {
               lineQuantity = lineQuantity + ((decimal)lineLotTenQuanityTextBox.Value);
           }

           // The read-only total box and the quantity field are both updated, so ValidateSaveData
           // compares against what the user sees.
           quantityTextBox.Value = lineQuantity;
           quantity = lineQuantity;

           // In price-integrity mode RFQToSalesOrder.Quantity stays the original target; otherwise
           // it follows the lot total.
           if (!_priceIntegrityCheck)
           {
               RFQToSalesOrder.Quantity = lineQuantity;    
           }         
           // The extended price always uses the lot total, even when Quantity is kept as the
           // target.
           RFQToSalesOrder.ExtendedPrice = RFQToSalesOrder.Price * lineQuantity;

           
        }

        /// <summary>
        /// Handles keys in the ten date boxes. The text is kept as digits only while typing. On
        /// Enter or Tab a short entry is completed with the current year, then the date is
        /// converted, checked and redisplayed with separators, and focus moves to the next lot.
        /// </summary>
        private void DateTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Tab) && (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift))
                return;

            LorraniaDateTextBox textBox = (LorraniaDateTextBox)sender;

            // Typing a top-row or keypad digit while text is selected clears the box first, so the
            // new digit replaces the selection.
            if (e.Key != System.Windows.Input.Key.Return && e.Key != System.Windows.Input.Key.Enter && e.Key != System.Windows.Input.Key.Tab && textBox.SelectionLength > 0)
            {
                if ((e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9) || (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9))
                {
                    textBox.Text = string.Empty;
                }
            }

            // Dashes and slashes are removed on every key, so a date shown with separators,
            // whether preloaded or committed earlier, returns to the digits-only form that the
            // length checks below count.
            string textBoxString = textBox.Text;
            textBoxString = textBoxString.Replace("-", "");
            textBoxString = textBoxString.Replace("/", "");

            textBox.Text = textBoxString;

            if ((e.Key == System.Windows.Input.Key.Return) || (e.Key == System.Windows.Input.Key.Enter) || (e.Key == System.Windows.Input.Key.Tab))
            {
                // An empty date is allowed through without a message. Focus moves to the next lot,
                // and on the tenth row this starts the save.
                if (textBox.Text == string.Empty)
                {
                    SetFocus(textBox.Name);
                    return;
                }

                // Four digits are treated as day and month without a year, and the current
                // four-digit year is appended. If the separator-free format is eight characters,
                // the result then passes the length check below.
                if (textBox.Text.Length == 4)
                {
                    textBox.Text = textBox.Text + DateTime.Today.Year.ToString();
                }

                // Only an entry whose digit count matches the separator-free format is converted;
                // any other length gets the format warning in the else branch.
                if (textBox.Text.Length == _dateFormatNoSeperators.Length)
                {
                    DateTime dateValue = DateTimeUtil.ConvertNumericDatesToRegion(textBox.Text);

                    // ConvertNumericDatesToRegion's result is compared with SqlDateTime.MinValue,
                    // which is taken to mean the digits did not form a valid date.
                    if (dateValue == SqlDateTime.MinValue.Value)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDatetDialogMessage"));
                        textBox.SelectAll();
                        textBox.Focus();
                        // Marking the key handled stops Enter or Tab from carrying on to its
                        // default action, so focus stays in the bad box.
                        e.Handled = true;
                        return;
                    }

                    // A date before today is allowed only after the user confirms it. If they
                    // decline, the box stays selected for re-entry.
                    if (dateValue < DateTime.Today.Date)
                    {
                        if (!(UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "PastDateDialogMessage"))))
                        {
                            textBox.SelectAll();
                            textBox.Focus();
                            e.Handled = true;
                            return;
                        }
                    }

                    // The date is redisplayed with separators. This is the text that
                    // LotDatesAreValid parses and that SaveData converts.
                    textBox.Text = dateValue.ToString(DateTimeUtil.SetDateFormatting(true));
                    SetFocus(textBox.Name);
                }
                else
                {
                    // A wrong digit count is rejected, with the text selected and the key marked
                    // handled.
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));
                    textBox.SelectAll();
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Maps a date box name to the next lot's quantity box. The tenth date box calls the save
        /// button handler with null arguments. Any other name does nothing.
        /// </summary>
        private void SetFocus(string p)
        {
            switch (p)
            {
                case "lineLotOneDateTextBox":
                    {
                        lineLotTwoQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotTwoDateTextBox":
                    {
                        lineLotThreeQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotThreeDateTextBox":
                    {
                        lineLotFourQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotFourDateTextBox":
                    {
                        lineLotFiveQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotFiveDateTextBox":
                    {
                        lineLotSixQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotSixDateTextBox":
                    {
                        lineLotSevenQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotSevenDateTextBox":
                    {
                        lineLotEightQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotEightDateTextBox":
                    {
                        lineLotNineQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotNineDateTextBox":
                    {
                        lineLotTenQuanityTextBox.Focus();
                    }
                    break;
                case "lineLotTenDateTextBox":
                    {
                        SaveButton_Click(null, null); 
                    }
                    break;
            }
        }

        #endregion

        #region Control Validation

        /// <summary>
        /// Runs three checks in order and stops at the first failure: every lot with a quantity
        /// needs a parseable date; in price-integrity mode the lot total must reach the line's
        /// Quantity; and finally the user must confirm.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (!LotDatesAreValid())
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));
                return false;
            }

            if (_priceIntegrityCheck)
            {
                // The total is recomputed here because the quantity field only changes when a row
                // is confirmed by key, and the user may have edited a box and then clicked save.
                SetUpQuanity();
                // Only a short total is rejected; a total above the target passes. For example, a
                // target of 200 with lots of 120 and 50 gives 170, so the warning is shown and
                // save returns false.
                if (quantity < RFQToSalesOrder.Quantity)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteCreateSalesOrder", "ShortLotQuantityDialogBoxMessage"));
                    return false;
                }
            }


            // The confirmation answer becomes the result, so cancelling the dialog blocks the save
            // just like a failed check.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "SaveConfirmationDialogMessage"));
        }

        /// <summary>
        /// Walks the quantity and date boxes as two index-aligned arrays. A row needs a date that
        /// DateTime.TryParse accepts only when it has a quantity; a date typed into a row without a
        /// quantity is not checked.
        /// </summary>
        private bool LotDatesAreValid()
        {
            LorraniaQuantityTextBox[] quantityBoxes = { lineLotOneQuanityTextBox, lineLotTwoQuanityTextBox, lineLotThreeQuanityTextBox, lineLotFourQuanityTextBox, lineLotFiveQuanityTextBox, lineLotSixQuanityTextBox, lineLotSevenQuanityTextBox, lineLotEightQuanityTextBox, lineLotNineQuanityTextBox, lineLotTenQuanityTextBox };
            LorraniaDateTextBox[] dateBoxes = { lineLotOneDateTextBox, lineLotTwoDateTextBox, lineLotThreeDateTextBox, lineLotFourDateTextBox, lineLotFiveDateTextBox, lineLotSixDateTextBox, lineLotSevenDateTextBox, lineLotEightDateTextBox, lineLotNineDateTextBox, lineLotTenDateTextBox };
            DateTime dueDate;
            for (int i = 0; i < quantityBoxes.Length; i++)
            {
                if (quantityBoxes[i].Value != null && !DateTime.TryParse(dateBoxes[i].Text.Trim(), out dueDate))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Save

        /// <summary>
        /// Discards any previous lots and builds a new list from the rows that have a quantity,
        /// keeping row order. Empty rows are skipped, so gaps close up; for example, rows one and
        /// three become lots 0 and 1.
        /// </summary>
        protected override bool SaveData()
        {
            RFQToSalesOrder.SOLineLots = new List<SalesOrderLineLot>(); 

            if (lineLotOneQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotOneQuanityTextBox.Value;
                // Convert.ToDateTime parses the same trimmed text that LotDatesAreValid checked
                // with DateTime.TryParse, and it throws on text that check would reject.
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotOneDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);

                //set the due date of the header object to the first line; if a save occurs at the header level instead of lot level the
                //due date will get set
                RFQToSalesOrder.DueDate = Convert.ToDateTime(lineLotOneDateTextBox.Text.Trim());

                // Only a filled first row sets the header due date and UseLine. If row one is
                // empty, the lots from later rows are still added but neither header value is
                // touched.
                RFQToSalesOrder.UseLine = true;
            }
            if (lineLotTwoQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotTwoQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotTwoDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotThreeQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotThreeQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotThreeDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotFourQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotFourQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotFourDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotFiveQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotFiveQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotFiveDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotSixQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotSixQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotSixDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotSevenQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotSevenQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotSevenDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotEightQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotEightQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotEightDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotNineQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotNineQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotNineDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
            if (lineLotTenQuanityTextBox.Value != null)
            {
                SalesOrderLineLot salesOrderLineLot = new SalesOrderLineLot();
                salesOrderLineLot.QuantityDue = (decimal)lineLotTenQuanityTextBox.Value;
                salesOrderLineLot.DueDate = Convert.ToDateTime(lineLotTenDateTextBox.Text.Trim());
                RFQToSalesOrder.SOLineLots.Add(salesOrderLineLot);
            }
         
            // Always reports success. Every rejection happens earlier, in ValidateSaveData or in
            // the key handlers.
            return true;
        }
        #endregion
    }
}
