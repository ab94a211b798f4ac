/*
 * Splits one blanket purchase order line into up to ten ordinary lines, each with its own
 * quantity, date and price. The key handlers move focus through each lot in turn: quantity, then
 * date, then price, then the next lot's quantity. When the user has no price permission, the price
 * step is skipped and the blanket line's price is filled in instead. Committing the tenth price
 * starts the base save path. ValidateSaveData normalizes any date still held as bare digits.
 * SaveData then builds copies of the blanket line in _lineList and saves them in one
 * LorraniaTransaction.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Persistence;
using CysaVio.Utilities;
using Lorrania.Client.Security;
using Lorrania.Services;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.Cache;

namespace Lorrania.PurchaseOrders
{
    public partial class POBlanketLineQuickAdd : LorraniaMaintenanceDialogUserControl
    {
        private DateTime _date = DateTime.MinValue;
        private IPurchaseOrderManager _purchaseOrderManager;
        private IPurchaseOrderLineManager _purchaseOrderLineManager;
        /// <summary>
        /// The blanket line passed in, used as the template for every new line: it supplies the
        /// part number, the initial date, the default price, the header key and the fields copied
        /// by CopyWithOutPKFrom.
        /// </summary>
        private PurchaseOrderLine _purchaseOrderLine = null;
        /// <summary>
        /// Read in LoadSecurityPermissions; its AccessPrivilege decides both whether the price
        /// boxes are enabled and whether focus ever visits them.
        /// </summary>
        private SecurityGroupModulePermission _pricePermission;
        /// <summary>
        /// Rebuilt from scratch on each SetUpPoLines call and consumed by SavePurchaseOrderLineData
        /// in list order.
        /// </summary>
        private List<PurchaseOrderLine> _lineList;
        private int _lineReferenceNumber = -1;
        /// <summary>
        /// Date pattern without separators. Its length is the exact digit count a typed date must
        /// reach before conversion, and its lowercase form is shown in the date label.
        /// </summary>
        private string _dateFormatNoSeperators = string.Empty;
        /// <summary>
        /// Scratch value shared by ValidateSaveData and ValidateDate. It is set to a box's raw text
        /// before the call, and on success it is replaced with the date formatted with separators,
        /// which the caller writes back to the box.
        /// </summary>
        private string _dateTemp = string.Empty;

        /// <summary>
        /// The line and reference number are stored before InitializeComponent so that every later
        /// lifecycle override can read them.
        /// </summary>
        public POBlanketLineQuickAdd(PurchaseOrderLine purchaseOrderLine, int lineReferenceNumber)
        {
            _lineReferenceNumber = lineReferenceNumber;
            _purchaseOrderLine = purchaseOrderLine;
            InitializeComponent();
        }

        /// <summary>
        /// Resolves the two managers and the separator-free date format. SetupControls and the date
        /// handlers depend on _dateFormatNoSeperators being set here.
        /// </summary>
        public override void Initialize()
        {
            _purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
            _purchaseOrderLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineManager>();
            _dateFormatNoSeperators = DateTimeUtil.SetDateFormatting(false);
            base.Initialize();
        }

        /// <summary>
        /// Loads nothing of its own: the entity handed in is returned unchanged, and the dialog
        /// works from the line given to the constructor.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            return existData;
        }

        protected override void LoadSecurityPermissions()
        {
            // The price permission for the current user and division is fetched before the base
            // permission loading, so it is available when SetupControls enables the price boxes.
            _pricePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "601", "601004");
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Fills the header controls and applies the price permission. IsProcessing is raised for
        /// the duration and lowered before focus is placed.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;
            // The label appends the expected digit pattern in lowercase; a format of MMddyyyy
            // would show as "(mmddyyyy)", telling the user how many digits to type.
            this.dateLabel.Content = LorraniaGUILanguage.GetGUIText("SalesOrderLot", "DateLabel") + " (" + _dateFormatNoSeperators.ToLower() + ")";
            // The part number is shown read-only context for which item is being split; the date
            // box below is seeded from the blanket line's required date.
            itemNameTextBox.Text = this._purchaseOrderLine.Item.PartNumber;
            if (this._purchaseOrderLine != null)
            {
                dateTextBox.Value = this._purchaseOrderLine.RequiredDate.Value;
            }
            // All ten price boxes follow the same single permission flag, so either every lot can
            // be priced or none can.
            this.priceOneTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceTwoTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceThreeTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceFourTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceFiveTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceSixTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceSevenTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceEightTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceNineTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            this.priceTenTextBox.IsEnabled = _pricePermission.AccessPrivilege.Value;
            IsProcessing = false;
            // Focus starts on lot one's quantity, the beginning of the keyboard chain the key
            // handlers drive.
            this.lineLotOneQuanityTextBox.Focus();
        }

        /// <summary>
        /// Shared KeyDown handler for all ten quantity boxes. The sending box is identified by its
        /// Name string, so renaming a box in XAML silently breaks its routing.
        /// </summary>
        private void QuanityTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            LorraniaQuantityTextBox quanityTextBox = (LorraniaQuantityTextBox)sender;
            // Shift+Tab is left alone so backward navigation uses the normal tab order.
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
            {
                return;
            }

            // Attempts to replace selected text when a digit is typed. Convert.ToChar accepts only
            // one-character strings, so keys whose names are longer throw and are swallowed below.
            // Only a one-character key name in '0'–'9' (codes 48–57) clears the box.
            if (e.Key != Key.Return && e.Key != Key.Enter && e.Key != Key.Tab && quanityTextBox.SelectedText != String.Empty)
            {
                try
                {
                    char c = Convert.ToChar(e.Key.ToString());
                    int n = Convert.ToInt16(c);
                    if (n >= 48 && n <= 57)
                        quanityTextBox.Text = string.Empty;
                }
                catch
                {
                    //Eat the exception.  This is to avoid a null exception when the CTL/Del key is pressed.
                }
            }

            // Enter, Return and Tab commit the quantity. A non-empty box routes focus to the date
            // box of the same lot.
            if (e.Key == Key.Return || e.Key == Key.Enter || e.Key == Key.Tab)
            {
                if (quanityTextBox.Text.Length > 0)
                {
                    // Each case pairs a lot's quantity box with its own date box; an unmatched
                    // name moves focus nowhere but still returns.
                    switch (quanityTextBox.Name)
                    {

                        case "lineLotOneQuanityTextBox":
                            lineLotOneDateTextBox.Focus();
                            break;

                        case "lineLotTwoQuanityTextBox":
                            lineLotTwoDateTextBox.Focus();
                            break;

                        case "lineLotThreeQuanityTextBox":
                            lineLotThreeDateTextBox.Focus();
                            break;

                        case "lineLotFourQuanityTextBox":
                            lineLotFourDateTextBox.Focus();
                            break;

                        case "lineLotFiveQuanityTextBox":
                            lineLotFiveDateTextBox.Focus();
                            break;

                        case "lineLotSixQuanityTextBox":
                            lineLotSixDateTextBox.Focus();
                            break;

                        case "lineLotSevenQuanityTextBox":
                            lineLotSevenDateTextBox.Focus();
                            break;

                        case "lineLotEightQuanityTextBox":
                            lineLotEightDateTextBox.Focus();
                            break;

                        case "lineLotNineQuanityTextBox":
                            lineLotNineDateTextBox.Focus();
                            break;

                        case "lineLotTenQuanityTextBox":
                            lineLotTenDateTextBox.Focus();
                            break;
                    }

                    return;
                }
                else
                {
                    // An empty quantity ends entry. Enter or Return on lots two to ten jumps to
                    // OK, so the remaining lots stay blank and are skipped by SetUpPoLines.
                    if (e.Key != Key.Tab && quanityTextBox.Name != "lineLotOneQuanityTextBox")
                    {
                        OkButton.Focus();
                    }
                    else if(e.Key == Key.Tab && quanityTextBox.Name == "lineLotOneQuanityTextBox")
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidQuantityDialogMessage"));
                        quanityTextBox.Focus();
                    }
                    else
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidQuantityByTabDialogMessage"));
                        quanityTextBox.Focus();
                        e.Handled = true;
                    }

                }
            }
        }

        /// <summary>
        /// Shared KeyDown handler for the ten date boxes. It keeps the text as bare digits while
        /// typing and converts it to a regional date when committed.
        /// </summary>
        private void DateTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
            {
                return;
            }
            LorraniaDateTextBox dateTextBox = (LorraniaDateTextBox)sender;
            if (e.Key != Key.Return && e.Key != Key.Enter && e.Key != Key.Tab && dateTextBox.SelectionLength > 0)
            {
                // Unlike the quantity and price handlers, digits are tested on the Key enum ranges
                // directly, covering both the top-row and numeric-keypad digits.
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                    dateTextBox.Text = string.Empty;
            }

            // Runs on every key press, before the key's character is inserted, so a previously
            // formatted date such as "03/15/…" is reduced to digits and the user always edits a
            // plain digit string.
            string strDate = dateTextBox.Text;
            strDate = strDate.Replace("-", string.Empty);
            strDate = strDate.Replace("/", string.Empty);
            dateTextBox.Text = strDate;

            if (e.Key == Key.Return || e.Key == Key.Enter || e.Key == Key.Tab)
            {
                // An empty date is accepted here and focus simply moves on; ValidateSaveData later
                // rejects it only if the lot has a quantity.
                if (dateTextBox.Text == string.Empty)
                {
                    this.SetDateFocus(dateTextBox.Name);
                    return;
                }
                // Four digits are taken as day and month without a year, and the current year is
                // appended, so "0315" grows to eight digits.
                if (dateTextBox.Text.Length == 4)
                    dateTextBox.Text = dateTextBox.Text + System.DateTime.Today.Year.ToString();

                // Only text whose length equals the separator-free format is converted; any other
                // length falls through to the format warning below.
                if (dateTextBox.Text.Length == _dateFormatNoSeperators.Length)
                {
                    DateTime dt = DateTimeUtil.ConvertNumericDatesToRegion(dateTextBox.Text);
                    // The code treats SqlDateTime.MinValue as the converter's failure result, so
                    // any digits that do not form a real date land here.
                    if (dt == SqlDateTime.MinValue.Value)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(
                             LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDatetDialogMessage"));
                        dateTextBox.SelectAll();
                        dateTextBox.Focus();
                        e.Handled = true;
                        return;

                    }
                    // Dates before today need explicit confirmation; declining reselects the text
                    // so it can be retyped.
                    if (!(dt >= DateTime.Today.Date))
                    {
                        if (!(UIManager.UIManager.ShowConfirmationMessageBox(
                   LorraniaGUILanguage.GetGUIText("SalesOrderLot", "PastDateDialogMessage"))))
                        {
                            dateTextBox.SelectAll();
                            dateTextBox.Focus();
                            e.Handled = true;
                            return;
                        }
                    }
                    // On success the box is rewritten with separators, which is the form
                    // Convert.ToDateTime later parses in SetUpPoLines.
                    dateTextBox.Text = dt.ToString(DateTimeUtil.SetDateFormatting(true));
                    SetDateFocus(dateTextBox.Name);
                    return;
                }

                // Reached for any non-empty text whose length is neither four nor the format
                // length, for example six digits against an eight-digit pattern.
                UIManager.UIManager.ShowWarningMessageBox(
      LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));
                dateTextBox.SelectAll();
                dateTextBox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Chooses the next stop after a lot's date. With price permission, focus goes to that
        /// lot's price box. Without it, the price box is filled with the blanket price and focus
        /// jumps to the next lot's quantity; lot ten goes to OK. SetUpPoLines casts every used
        /// lot's price Value to decimal, which is why the box is filled here.
        /// </summary>
        private void SetDateFocus(string p)
        {
            switch (p)
            {
                case "lineLotOneDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceOneTextBox.Focus();
                    }
                    else
                    {
                        this.priceOneTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotTwoQuanityTextBox.Focus();
                   }
                    break;


                case "lineLotTwoDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceTwoTextBox.Focus();
                    }
                    else
                    {
                        this.priceTwoTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotThreeQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotThreeDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceThreeTextBox.Focus();
                    }
                    else
                    {
                        this.priceThreeTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotFourQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotFourDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceFourTextBox.Focus();
                    }
                    else
                    {
                        this.priceFourTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotFiveQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotFiveDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceFiveTextBox.Focus();
                    }
                    else
                    {
                        this.priceFiveTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotSixQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotSixDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceSixTextBox.Focus();
                    }
                    else
                    {
                        this.priceSixTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotSevenQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotSevenDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceSevenTextBox.Focus();
                    }
                    else
                    {
                        this.priceSevenTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotEightQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotEightDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceEightTextBox.Focus();
                    }
                    else
                    {
                        this.priceEightTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotNineQuanityTextBox.Focus();
                   }
                    break;

                case "lineLotNineDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceNineTextBox.Focus();
                    }
                    else
                    {
                        this.priceNineTextBox.Value = _purchaseOrderLine.Price;
                        this.lineLotTenQuanityTextBox.Focus(); 
                    }
                    break;

                case "lineLotTenDateTextBox":
                    if (_pricePermission.AccessPrivilege == true)
                    {
                        this.priceTenTextBox.Focus();
                    }
                    else
                    {
                        this.priceTenTextBox.Value = _purchaseOrderLine.Price; 
                        this.OkButton.Focus();
                    }
                    break;
            }

        }

        /// <summary>
        /// Shared KeyDown handler for the ten price boxes, using the same selected-text overwrite
        /// as the quantity boxes and handing commit keys to SetPriceFocus.
        /// </summary>
        private void PriceTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            LorraniaStandardCurrencyTextBox priceTextBox = (LorraniaStandardCurrencyTextBox)sender;
            if ((e.Key == Key.Tab) && (Keyboard.Modifiers == ModifierKeys.Shift))
            {
                return;
            }
            if (e.Key != Key.Return && e.Key != Key.Enter && e.Key != Key.Tab && priceTextBox.SelectedText != String.Empty)
            {
                try
                {
                    // As in the quantity handler, only a one-character key name in '0'–'9' clears
                    // the selection; longer key names throw and are swallowed.
                    char c = Convert.ToChar(e.Key.ToString());
                    int n = Convert.ToInt16(c);
                    if (n >= 48 && n <= 57)
                        priceTextBox.Text = string.Empty;
                }
                catch
                {
                    //Eat the exception.  This is to avoid a null exception when the CTL/Del key is pressed.
                }
            }

            if (e.Key == Key.Return || e.Key == Key.Enter || e.Key == Key.Tab)
            {
                SetPriceFocus(priceTextBox.Name);
            }

        }

        /// <summary>
        /// Fills a blank price with the blanket line's price through Text, then moves to the next
        /// lot's quantity. Committing lot ten's price calls the base save handler directly, so the
        /// dialog is submitted without pressing the button.
        /// </summary>
        private void SetPriceFocus(string p)
        {
            switch (p)
            {

                case "priceOneTextBox":
                    if (priceOneTextBox.Value == null)
                    {
                        priceOneTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotTwoQuanityTextBox.Focus();
                    break;

                case "priceTwoTextBox":
                    if (priceTwoTextBox.Value == null)
                    {
                        priceTwoTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotThreeQuanityTextBox.Focus();
                    break;

                case "priceThreeTextBox":
                    if (priceThreeTextBox.Value == null)
                    {
                        priceThreeTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotFourQuanityTextBox.Focus();
                    break;

                case "priceFourTextBox":
                    if (priceFourTextBox.Value == null)
                    {
                        priceFourTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotFiveQuanityTextBox.Focus();
                    break;

                case "priceFiveTextBox":
                    if (priceFiveTextBox.Value == null)
                    {
                        priceFiveTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotSixQuanityTextBox.Focus();
                    break;

                case "priceSixTextBox":
                    if (priceSixTextBox.Value == null)
                    {
                        priceSixTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotSevenQuanityTextBox.Focus();
                    break;

                case "priceSevenTextBox":
                    if (priceSevenTextBox.Value == null)
                    {
                        priceSevenTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotEightQuanityTextBox.Focus();
                    break;

                case "priceEightTextBox":
                    if (priceEightTextBox.Value == null)
                    {
                        priceEightTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotNineQuanityTextBox.Focus();
                    break;

                case "priceNineTextBox":
                    if (priceNineTextBox.Value == null)
                    {
                        priceNineTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    this.lineLotTenQuanityTextBox.Focus(); 
                    break;
                case "priceTenTextBox":
                    if (priceTenTextBox.Value == null)
                    {
                        priceTenTextBox.Text = _purchaseOrderLine.Price.ToString();
                    }
                    // Null sender and arguments are passed because the base handler is invoked
                    // from code rather than by a real click.
                    base.SaveButton_Click(null, null); 
                    break;
            }

        }

        /// <summary>
        /// Walks the lots in order and stops at the first failure. Only lots with a quantity are
        /// checked. A date that DateTime.TryParse already accepts under the current culture is left
        /// as is. A date still held as bare digits, for example when focus left the box by mouse
        /// and the Enter path never ran, is normalized through ValidateDate. When every lot passes,
        /// the final confirmation box decides whether saving proceeds.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            DateTime dateTemp;
            if (this.lineLotOneQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotOneDateTextBox.Text, out dateTemp))
            {
                // A lot with a quantity but no date is rejected outright. Unlike the other
                // failures, focus is not moved to the box.
                if (this.lineLotOneDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }
                // The raw digits go through _dateTemp, and ValidateDate leaves the formatted
                // result there for the write-back below.
                _dateTemp = this.lineLotOneDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotOneDateTextBox.Focus();
                    return false;
                }

                // Writing the formatted date back lets Convert.ToDateTime in SetUpPoLines parse
                // it.
                this.lineLotOneDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotTwoQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotTwoDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotTwoDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotTwoDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotTwoDateTextBox.Focus();
                    return false;
                }

                this.lineLotTwoDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotThreeQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotThreeDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotThreeDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotThreeDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotThreeDateTextBox.Focus();
                    return false;
                }

                this.lineLotThreeDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotFourQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotFourDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotFourDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotFourDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotFourDateTextBox.Focus();
                    return false;
                }

                this.lineLotFourDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotFiveQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotFiveDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotFiveDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotFiveDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotFiveDateTextBox.Focus();
                    return false;
                }

                this.lineLotFiveDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotSixQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotSixDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotSixDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotSixDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotSixDateTextBox.Focus();
                    return false;
                }

                this.lineLotSixDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotSevenQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotSevenDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotSevenDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotSevenDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotSevenDateTextBox.Focus();
                    return false;
                }

                this.lineLotSevenDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotEightQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotEightDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotEightDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotEightDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotEightDateTextBox.Focus();
                    return false;
                }

                this.lineLotEightDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotNineQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotNineDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotNineDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotNineDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotNineDateTextBox.Focus();
                    return false;
                }

                this.lineLotNineDateTextBox.Text = _dateTemp;
            }

            if (this.lineLotTenQuanityTextBox.Text != string.Empty && !DateTime.TryParse(this.lineLotTenDateTextBox.Text, out dateTemp))
            {
                if (this.lineLotTenDateTextBox.Text == string.Empty)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DateBlankValidationDialogMessage"));
                    return false;
                }

                _dateTemp = this.lineLotTenDateTextBox.Text;
                if (!this.ValidateDate())
                {
                    this.lineLotTenDateTextBox.Focus();
                    return false;
                }

                this.lineLotTenDateTextBox.Text = _dateTemp;
            }

            // Reaching this line means every filled lot has a parseable date; a declined
            // confirmation returns false and cancels the save.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderLot", "SaveConfirmationDialogMessage"));

        }

        /// <summary>
        /// Applies the same rules as the Enter path of DateTextBox_KeyDown to _dateTemp, without
        /// touching focus. Four digits get the current year appended; only the format's exact
        /// length is converted; the failure sentinel and declined past dates return false. On
        /// success _dateTemp is replaced with the separator form.
        /// </summary>
        private bool ValidateDate()
        {
            if (_dateTemp.Length == 4)
                _dateTemp = _dateTemp + System.DateTime.Today.Year.ToString();

            if (_dateTemp.Length == _dateFormatNoSeperators.Length)
            {
                DateTime dt = DateTimeUtil.ConvertNumericDatesToRegion(_dateTemp);
                if (dt == SqlDateTime.MinValue.Value)
                {
                    UIManager.UIManager.ShowWarningMessageBox(
                         LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDatetDialogMessage"));
                    return false;

                }
                if (!(dt >= DateTime.Today.Date))
                {
                    if (!(UIManager.UIManager.ShowConfirmationMessageBox(
               LorraniaGUILanguage.GetGUIText("SalesOrderLot", "PastDateDialogMessage"))))
                    {
                        return false;
                    }
                }
                _dateTemp = dt.ToString(DateTimeUtil.SetDateFormatting(true));
                return true;
            }
            // Any other length is rejected with the same format warning the key handler uses.
            UIManager.UIManager.ShowWarningMessageBox(
  LorraniaGUILanguage.GetGUIText("SalesOrderLot", "InvalidDateFormatDialogMessage"));
            return false;
        }

        /// <summary>
        /// Builds the new lines from the form and then saves them; the save result is what the base
        /// class receives.
        /// </summary>
        protected override bool SaveData()
        {
            SetUpPoLines();
            return SavePurchaseOrderLineData();

        }

        /// <summary>
        /// Produces one new line per lot whose quantity box is non-empty; lots left blank are
        /// skipped without leaving gaps in numbering. With a passed reference of 4 and only lots
        /// one and three filled, the lines get references 5 and 6.
        /// </summary>
        private void SetUpPoLines()
        {
            _lineList = new List<PurchaseOrderLine>();
            _lineReferenceNumber++;
            // The header is loaded by the blanket line's PurchaseOrderFK, whose Value is read
            // directly, and is passed to every Calculate call.
            PurchaseOrder orderHeader = _purchaseOrderManager.FindById(_purchaseOrderLine.PurchaseOrderFK.Value);
            // FirstOrDefault yields null when no cached rounding type has that code, and that null
            // is what Calculate then receives.
            SalesTaxRoundingType salesTaxRounding = CachedData.SalesTaxRoundingTypeList.Where(s => s.Code == "002").FirstOrDefault();
            PurchaseOrderLine line;


            if (this.lineLotOneQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                // Each lot starts as a copy of the blanket line. The copy's blanket flag is
                // cleared so the result is an ordinary line, and its own quantity, price, date and
                // reference number overwrite the copied values.
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                // Quantity and price are cast straight from the boxes' Value; earlier steps rely
                // on this, such as SetDateFocus and SetPriceFocus filling in the blanket price.
                line.Quantity = (decimal)this.lineLotOneQuanityTextBox.Value;
                line.Price = (decimal)this.priceOneTextBox.Value;
                // Only lot one sets PromiseDate as well as RequiredDate; the other lots set
                // RequiredDate alone.
                line.PromiseDate = Convert.ToDateTime(this.lineLotOneDateTextBox.Text);
                line.RequiredDate = Convert.ToDateTime(this.lineLotOneDateTextBox.Text);
                // Totals are recalculated from the overwritten quantity and price, with the header
                // and rounding type loaded above and a fixed third argument of 3, the same for
                // every lot.
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotTwoQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotTwoQuanityTextBox.Value;
                line.Price = (decimal)this.priceTwoTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotTwoDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotThreeQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotThreeQuanityTextBox.Value;
                line.Price = (decimal)this.priceThreeTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotThreeDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotFourQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotFourQuanityTextBox.Value;
                line.Price = (decimal)this.priceFourTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotFourDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotFiveQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotFiveQuanityTextBox.Value;
                line.Price = (decimal)this.priceFiveTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotFiveDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotSixQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotSixQuanityTextBox.Value;
                line.Price = (decimal)this.priceSixTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotSixDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotSevenQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotSevenQuanityTextBox.Value;
                line.Price = (decimal)this.priceSevenTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotSevenDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotEightQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotEightQuanityTextBox.Value;
                line.Price = (decimal)this.priceEightTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotEightDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotNineQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotNineQuanityTextBox.Value;
                line.Price = (decimal)this.priceNineTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotNineDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
            if (this.lineLotTenQuanityTextBox.Text != string.Empty)
            {
                line = new PurchaseOrderLine();
                line.CopyWithOutPKFrom(this._purchaseOrderLine);
                line.BlanketPurchaseOrder = false;
                line.LineReferenceNumber = _lineReferenceNumber;
                _lineReferenceNumber++;
                line.Quantity = (decimal)this.lineLotTenQuanityTextBox.Value;
                line.Price = (decimal)this.priceTenTextBox.Value;
                line.RequiredDate = Convert.ToDateTime(this.lineLotTenDateTextBox.Text);
                line.Calculate(orderHeader, salesTaxRounding, 3);
                _lineList.Add(line);
            }
        }


        /// <summary>
        /// Saves every built line inside one LorraniaTransaction and calls Complete only after the
        /// last save succeeds. When no line manager was resolved, nothing is saved and true is
        /// still returned.
        /// </summary>
        private bool SavePurchaseOrderLineData()
        {
            if (_purchaseOrderLineManager != null)
            {
                using (LorraniaTransaction tran = new LorraniaTransaction())
                {
                    try
                    {
                        int cnt = _lineList.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            PurchaseOrderLine line = _lineList[i];
                            _purchaseOrderLineManager.Save(line);
                        }
                        // Reached only when every Save returned normally; an exception skips
                        // Complete before the using block disposes the transaction.
                        tran.Complete();
                    }
                    catch (Exception x)
                    {
                        // The full exception text is passed into the localized message, and
                        // returning false reports the failed save to the base class.
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", x.ToString()));
                        return false;
                    }
                }
            }
            return true;
        }

    }
}
