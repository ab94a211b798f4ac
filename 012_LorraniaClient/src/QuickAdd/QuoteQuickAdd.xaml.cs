/*
 * A WPF dialog control that creates one new quote for an item and customer, with up to ten
 * quantity lines. The constructor keeps the item, the customer and the request-for-quote
 * quantities. Initialize gets the quote and party managers. CreateData builds the quote header,
 * taking the customer, currency, default salesperson and commission from those inputs, and
 * SetupControlsForCreateNew copies the first ten quantities into the line boxes. SaveData saves
 * the header, reloads it, adds one QuoteQuantity for each filled line and saves again, then writes
 * the activity logs. The customer and salesperson buttons let the user replace those header values
 * before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Client.Log;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Cache;

namespace Lorrania.Client.QuickAdd
{
    /// <summary>
    /// Interaction logic for QuoteQuickAdd.xaml
    /// </summary>
    public partial class QuoteQuickAdd : LorraniaMaintenanceDialogUserControl
    {
        //Must override this line to avoid wrong WorkingData assignment from the base class
        private Quote Quote { get { return WorkingData as Quote; } set { WorkingData = value; } }

        #region variables

        /// <summary>
        /// Both managers stay null until Initialize runs. While _quoteManager is null, SaveData
        /// writes nothing and GetReturnData returns null. While _partyManager is null, no default
        /// salesperson is looked up.
        /// </summary>
        private Services.Maintenance.Service.IQuoteManager _quoteManager = null;
        private Services.Maintenance.Service.IPartyManager _partyManager = null;

        /// <summary>
        /// Either of these may be null. When _customer is set, it takes the place of the item's own
        /// Party as the quote's customer.
        /// </summary>
        private Item _item = null;
        private Party _customer = null;

        /// <summary>
        /// Only the first ten entries are used, one per quantity line; any after the tenth are
        /// ignored.
        /// </summary>
        private List<RequestForQuoteLineQuantity> _requestForQuoteLineQuantityList = null;

        /// <summary>
        /// Holds the activity logs waiting for the next successful save. It is recreated in
        /// LoadControlsData and again after each write in CreateLineActivityLogs.
        /// </summary>
        private List<ActivityLog> _activityLogs = null;

        #endregion variables

        #region constructors

        /// <summary>
        /// Only stores the arguments, and any of them may be null. The quote itself is built later
        /// in CreateData from these fields.
        /// </summary>
        public QuoteQuickAdd(Item item, List<RequestForQuoteLineQuantity> requestForQuoteLineQuantityList, Party customer)
        {
            _customer = customer;
            _item = item;
            _requestForQuoteLineQuantityList = requestForQuoteLineQuantityList;

            InitializeComponent();
        }

        #endregion constructors

        #region base implementation

        /// <summary>
        /// Each manager comes from the shared ManagerFactory instance. They are assigned before
        /// base.Initialize is called, and a null result turns off the save and the salesperson
        /// lookup rather than throwing.
        /// </summary>
        public override void Initialize()
        {
            _quoteManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IQuoteManager>();
            _partyManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IPartyManager>();

            base.Initialize();
        }

        /// <summary>
        /// The activity log list is reset here, so logs from an earlier load are not carried into
        /// this one. The division list and item grid are then filled before the base loading runs.
        /// </summary>
        protected override void LoadControlsData()
        {
            _activityLogs = new List<ActivityLog>();

            LoadDivisionComboBoxData();

            LoadItemData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the combo from the cached division list, sorts its view by Name in ascending order
        /// and shows Name as the display text. The header binding in SetBinding then selects the
        /// quote's Division in it.
        /// </summary>
        private void LoadDivisionComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            divisionComboBox.ComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        /// <summary>
        /// The DataContext is cleared first, so with no item the read-only item grid shows empty
        /// boxes instead of an earlier item. The bindings are set whether or not an item exists.
        /// </summary>
        public void LoadItemData()
        {
            this.IsProcessing = true;

            this.itemInformationGrid.DataContext = null;

            if (_item != null)
            {
                this.itemInformationGrid.DataContext = _item;
            }

            SetItemBinding();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Each path is resolved against the grid's DataContext, which is the item. Dotted paths
        /// such as Party.Name show nothing when the linked object is null.
        /// </summary>
        public void SetItemBinding()
        {
            searchPartNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            searchRevisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            searchDescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            searchOtherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");
            searchDrawingNumberTextBox.SetBinding(TextBox.TextProperty, "DrawingNumber");
            searchDrawingRevisionTextBox.SetBinding(TextBox.TextProperty, "DrawingRevision");
            searchCustomerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            searchItemNumberTextBox.SetBinding(TextBox.TextProperty, "ItemNumber.Name");
            searchClassTextBox.SetBinding(TextBox.TextProperty, "ItemClass.Name");
            searchUserDefinedTextBox.SetBinding(TextBox.TextProperty, "UserDefined1");
        }

        /// <summary>
        /// Quote is set before CopyFromItem runs. CopyFromSalesperson reads the customer id through
        /// the Quote property, so this order matters. DateStamp gets today's date with no time,
        /// while LastUpdateDateStamp gets the current time. IsChanged is set so the new quote
        /// counts as changed.
        /// </summary>
        protected override void CreateData()
        {
            Quote = new Quote();

            CopyFromItem(Quote, _item);

            Quote.DateStamp = DateTime.Today;
            Quote.Division = UserContext.CurrentDivision;
            Quote.LastUpdateDateStamp = DateTime.Now;
            Quote.QuoteType = (byte)QuoteTypeEnum.Quote;
            Quote.User = UserContext.CurrentUser;
            Quote.IsChanged = true;
        }

        /// <summary>
        /// Customer choice, in order: the explicit _customer, then the item's Party. For example,
        /// with an item whose Party is A and a _customer of B, the quote gets B. With no item, the
        /// quote gets _customer, which may be null, and its part number and revision are cleared.
        /// </summary>
        private void CopyFromItem(Quote quote, Item item)
        {
            quote.Item = item;

            if (item != null)
            {
                if (_customer != null)
                {
                    CopyFromCustomer(quote, _customer);
                }
                else
                {
                    CopyFromCustomer(quote, item.Party);
                }

                quote.PartNumber = item.PartNumber;
                quote.Revision = item.Revision;
            }
            else
            {
                CopyFromCustomer(quote, _customer);

                quote.PartNumber = null;
                quote.Revision = null;
            }
        }

        /// <summary>
        /// Sets the customer and its currency, then the customer's default salesperson. A null
        /// customer clears the currency, the salesperson and the commission, so no values are left
        /// from the previous customer.
        /// </summary>
        private void CopyFromCustomer(Quote quote, Party customer)
        {
            quote.Customer = customer;

            if (customer != null)
            {
                quote.CurrencyCode = customer.CurrencyCode;

                Party defaultSalesperson = GetDefaultSalesperson(customer);
                CopyFromSalesperson(quote, defaultSalesperson);
            }
            else
            {
                quote.CurrencyCode = null;

                CopyFromSalesperson(quote, null);
            }
        }

        /// <summary>
        /// Returns null when there is no customer or no party manager. Otherwise it returns
        /// whatever FindDefaultSalespersonByPartyId gives for the customer's id.
        /// </summary>
        private Party GetDefaultSalesperson(Party customer)
        {
            Party defaultSalesperson = null;

            if (customer != null && _partyManager != null)
            {
                defaultSalesperson = _partyManager.FindDefaultSalespersonByPartyId(customer.Id);
            }

            return defaultSalesperson;
        }

        /// <summary>
        /// The commission is cleared first. Then a null salesperson, a missing manager, or no
        /// PartySalesperson link between the customer and the salesperson leaves it empty instead
        /// of keeping the previous salesperson's rate. The link is looked up by the customer id
        /// read from the Quote property, which every caller here has already set.
        /// </summary>
        private void CopyFromSalesperson(Quote quote, Party salesperson)
        {
            quote.Salesperson = salesperson;

            quote.SalespersonCommissionPercentage = null;

            if (salesperson != null)
            {
                IPartySalespersonManager partySalespersonManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();

                if (partySalespersonManager != null)
                {
                    PartySalesperson partySalesperson = partySalespersonManager.FindFirstByPartyIdAndSalespersonId(Quote.Customer.Id, salesperson.Id);

                    if (partySalesperson != null)
                    {
                        quote.SalespersonCommissionPercentage = partySalesperson.CommissionPercentage;
                    }
                }
            }
        }

        /// <summary>
        /// set data to bind back to items
        /// </summary>
        protected override void SetBinding()
        {
            // Header bindings for the quote. The customer contact boxes read the Party path, the
            // salesperson box reads the Party1 path, and the division combo writes its selection
            // back to Division. The commission box binds through its own ValueProperty, not
            // through Text.
            quoteNumberTextBox.SetBinding(TextBox.TextProperty, "QuoteNumber");
            customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Party.Phone");
            cellPhoneTextBox.SetBinding(TextBox.TextProperty, "Party.CellPhone");
            faxTextBox.SetBinding(TextBox.TextProperty, "Party.Fax");
            emailTextBox.SetBinding(TextBox.TextProperty, "Party.Email");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            salespersonTextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            salespersonCommissionPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalespersonCommissionPercentage");
            divisionComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;

            if (_requestForQuoteLineQuantityList != null)
            {
                int requestForQuoteLineQuantityCount = _requestForQuoteLineQuantityList.Count;

                // Capping the count keeps the checks below from reading past the ten pairs of line
                // boxes.
                if (requestForQuoteLineQuantityCount > 10)
                {
                    requestForQuoteLineQuantityCount = 10;
                }

                if (requestForQuoteLineQuantityCount >= 1)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[0];

                    line1QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line1DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line1MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 2)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[1];

                    line2QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line2DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line2MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 3)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[2];

                    line3QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line3DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line3MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 4)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[3];

                    line4QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line4DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line4MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 5)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[4];

                    line5QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line5DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line5MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 6)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[5];

                    line6QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line6DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line6MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 7)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[6];

                    line7QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line7DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line7MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 8)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[7];

                    line8QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line8DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line8MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 9)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[8];

                    line9QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line9DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line9MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }

                if (requestForQuoteLineQuantityCount >= 10)
                {
                    RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLineQuantityList[9];

                    line10QuantityTextBox.Value = requestForQuoteLineQuantity.Quantity;
                    line10DeliveryTextBox.Value = requestForQuoteLineQuantity.Delivery;
                    line10MarkupPercentageTextBox.Value = requestForQuoteLineQuantity.MarkupPercentage;
                }
            }

            this.IsProcessing = false;

            this.line1QuantityTextBox.Focus();
        }

        /// <summary>
        /// to handle save, save the data into database
        /// </summary>
        protected override bool SaveData()
        {
            // When _quoteManager is null, this whole block is skipped and the method still returns
            // true and leaves edit mode.
            this.IsProcessing = true;

            if (_quoteManager != null)
            {
                // The creation log is queued only for a quote that has not been stored yet. It is
                // written further down, after both saves succeed.
                if (Quote.IsNew == true)
                {
                    _activityLogs.Add(LogActivity.CreatedBasicLog("005", string.Empty, string.Empty, string.Empty));
                }

                #region General

                #region Save quote

                // Any exception from either save or either reload ends up in the catch below. The
                // user sees the error, the method returns false, and the activity logs are not
                // written.
                try
                {
                    // An earlier try saved the quote but not its lines: start again from the stored quote
                    if (!Quote.IsNew)
                    {
                        Quote = _quoteManager.FindById(Quote.Id);
                    }

                    // The first save stores the header on its own, inside its own transaction,
                    // before any lines are added.
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        if (_quoteManager != null && Quote != null)
                        {
                            _quoteManager.Save(Quote);
                        }

                        transaction.Complete();
                    }

                    // The quote is reloaded by its Id after the first save, so the quantity lines
                    // below are attached to the stored copy rather than to the instance that was
                    // just saved.
                    Quote = _quoteManager.FindById(Quote.Id);

                    #region Save quote line

                    QuoteQuantity quoteQuantity = null;

                    if (line1QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        // The non-null check just above is what makes this cast to decimal valid.
                        quoteQuantity.Quantity = (decimal)line1QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line1MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line2QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line2QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line2MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line3QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line3QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line3MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line4QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line4QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line4MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line5QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line5QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line5MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line6QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line6QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line6DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line6MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line7QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line7QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line7DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line7MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line8QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line8QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line8DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line8MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line9QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line9QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line9DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line9MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    if (line10QuantityTextBox.Value != null)
                    {
                        quoteQuantity = new QuoteQuantity();
                        quoteQuantity.Quote = Quote;
                        quoteQuantity.Quantity = (decimal)line10QuantityTextBox.Value;
                        quoteQuantity.Delivery = (decimal?)line10DeliveryTextBox.Value;
                        quoteQuantity.MarkupPercentage = (decimal?)line10MarkupPercentageTextBox.Value;
                        quoteQuantity.IsChanged = true;

                        Quote.AddQuoteQuantity(quoteQuantity);
                    }

                    // The second save stores the quote again in a new transaction, this time with
                    // the quantities that were just added.
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        if (_quoteManager != null && Quote != null)
                        {
                            _quoteManager.Save(Quote);
                        }

                        transaction.Complete();
                    }

                    #endregion Save quote line
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    this.IsProcessing = false;

                    return false;
                }

                #endregion Save quote

                #endregion General

                // The logs are written only after both saves get through without an exception, and
                // they are linked to the saved quote's Id.
                if (_activityLogs.Count > 0)
                {
                    CreateLineActivityLogs(_activityLogs, null);
                }
            }

            this.IsProcessing = false;

            // Edit mode is left on success, and also when no quote manager is present.
            this.IsEdit = false;

            return true; // return true if success / no exception thrown
        }

        /// <summary>
        /// to handle reset, clear the quantity lines
        /// </summary>
        protected override void ResetData()
        {
            // Clears the value of every delivery, markup and quantity box on all ten lines, then
            // runs the base reset. The header fields are not changed here.
            this.IsProcessing = true;

            line1QuantityTextBox.Value = null;
            line1DeliveryTextBox.Value = null;
            line1MarkupPercentageTextBox.Value = null;

            line2QuantityTextBox.Value = null;
            line2DeliveryTextBox.Value = null;
            line2MarkupPercentageTextBox.Value = null;

            line3QuantityTextBox.Value = null;
            line3DeliveryTextBox.Value = null;
            line3MarkupPercentageTextBox.Value = null;

            line4QuantityTextBox.Value = null;
            line4DeliveryTextBox.Value = null;
            line4MarkupPercentageTextBox.Value = null;

            line5QuantityTextBox.Value = null;
            line5DeliveryTextBox.Value = null;
            line5MarkupPercentageTextBox.Value = null;

            line6QuantityTextBox.Value = null;
            line6DeliveryTextBox.Value = null;
            line6MarkupPercentageTextBox.Value = null;

            line7QuantityTextBox.Value = null;
            line7DeliveryTextBox.Value = null;
            line7MarkupPercentageTextBox.Value = null;

            line8QuantityTextBox.Value = null;
            line8DeliveryTextBox.Value = null;
            line8MarkupPercentageTextBox.Value = null;

            line9QuantityTextBox.Value = null;
            line9DeliveryTextBox.Value = null;
            line9MarkupPercentageTextBox.Value = null;

            line10QuantityTextBox.Value = null;
            line10DeliveryTextBox.Value = null;
            line10MarkupPercentageTextBox.Value = null;

            this.IsProcessing = false;

            base.ResetData();
        }

        /// <summary>
        /// Loads a fresh copy of the saved quote by its Id to hand back to the caller. It returns
        /// null when there is no quote manager or the working data is not a Quote.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            Quote returnQuote = null;

            if (_quoteManager != null)
            {
                Quote quote = workingData as Quote;

                if (quote != null)
                {
                    returnQuote = _quoteManager.FindById(quote.Id);
                }
            }

            return returnQuote;
        }

        /// <summary>
        /// to link the activity logs to the quote and save them
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, int? soLineID)
        {
            // Each log gets the current quote's Id before saving, so Quote must already hold the
            // stored quote.
            for (int i = 0; i < logs.Count; i++)
            {
                logs[i].QuoteFK = Quote.Id;
            }

            // A failure here is only shown to the user. The quote has already been saved, so the
            // method does not report failure.
            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }

            // The list is replaced whether or not the save worked, so the same logs are never
            // written twice.
            _activityLogs = new List<ActivityLog>();
        }

        #endregion base implementation

        #region Events

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// A cancelled search leaves selectedResult null, and the quote is not changed. A chosen
        /// customer replaces the customer, currency, default salesperson and commission all at
        /// once.
        /// </summary>
        private void SearchCustomer()
        {
            int defaultSelectState = 1; //1: include customer;
            int warningDialogType = 0;
            int showDialogType = 0;
            string miscParam = "";
            Party selectedResult = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref defaultSelectState, ref warningDialogType, ref showDialogType, ref miscParam, null, true, ref selectedResult, PartySearchEnum.Customer, false);

            if (selectedResult != null)
            {
                CopyFromCustomer(Quote, selectedResult);

                //Status set to Edit once any Data is Change from here
                ChangeEditStatus();
            }
        }

        private void SearchSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            SearchSalesperson();
        }

        /// <summary>
        /// A salesperson search needs a customer, because the search is scoped to Quote.Customer
        /// and the commission comes from the link between that customer and the salesperson.
        /// Without a customer, the user sees an error and focus moves to the customer search
        /// button.
        /// </summary>
        private void SearchSalesperson()
        {
            if (Quote.Customer == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "NoCustomerSelectedDialogMessage"));
                this.searchCustomerButton.Focus();
                return;
            }

            IPartySalespersonManager partySalespersonManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();

            // With no PartySalesperson manager, the search is dropped without a message.
            if (partySalespersonManager == null)
            {
                return;
            }

            int defaultSelectState = 4; //4: select salesperson
            int warningDialogType = 0;
            int showDialogType = 0;
            string miscParam = "";
            Party selectedResult = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref defaultSelectState, ref warningDialogType, ref showDialogType, ref miscParam, Quote.Customer, true, ref selectedResult, PartySearchEnum.Salesperson, false);

            if (selectedResult != null)
            {
                // Replaces the salesperson and sets the commission from the
                // customer-to-salesperson link. With no link, the commission is left empty.
                CopyFromSalesperson(Quote, selectedResult);

                //Status set to Edit once any Data is Change from here
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Shift+Tab is passed through unchanged. On Enter, Return or Tab, a filled quantity sets
        /// its line's delivery to 1 and a blank one clears it, and focus then moves to that line's
        /// delivery box.
        /// </summary>
        private void QuantityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                return;
            }

            if (e.Key != Key.Enter && e.Key != Key.Return && e.Key != Key.Tab)
            {
                return;
            }

            LorraniaQuantityTextBox textBox = (LorraniaQuantityTextBox)sender;

            // The line number is read from the control name. For line1QuantityTextBox, the two
            // characters at index 4 are "1Q". That fails to convert, so the catch uses the first
            // character only and gets 1. For line10QuantityTextBox, the two characters are "10",
            // which converts directly.
            string textBoxName = textBox.Name.Substring(4, 2);

            int textBoxNumber = 0;

            try
            {
                textBoxNumber = Convert.ToInt32(textBoxName);
            }
            catch
            {
                textBoxNumber = Convert.ToInt32(textBoxName.Substring(0, 1));
            }

            // Any number outside 1 to 10 falls to the default case, and neither delivery nor focus
            // is changed.
            switch (textBoxNumber)
            {
                case 1:
                    if (textBox.Value != null)
                    {
                        this.line1DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line1DeliveryTextBox.Value = null;
                    }

                    this.line1DeliveryTextBox.Focus();
                    break;
                case 2:
                    if (textBox.Value != null)
                    {
                        this.line2DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line2DeliveryTextBox.Value = null;
                    }

                    this.line2DeliveryTextBox.Focus();
                    break;
                case 3:
                    if (textBox.Value != null)
                    {
                        this.line3DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line3DeliveryTextBox.Value = null;
                    }

                    this.line3DeliveryTextBox.Focus();
                    break;
                case 4:
                    if (textBox.Value != null)
                    {
                        this.line4DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line4DeliveryTextBox.Value = null;
                    }

                    this.line4DeliveryTextBox.Focus();
                    break;
                case 5:
                    if (textBox.Value != null)
                    {
                        this.line5DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line5DeliveryTextBox.Value = null;
                    }

                    this.line5DeliveryTextBox.Focus();
                    break;
                case 6:
                    if (textBox.Value != null)
                    {
                        this.line6DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line6DeliveryTextBox.Value = null;
                    }

                    this.line6DeliveryTextBox.Focus();
                    break;
                case 7:
                    if (textBox.Value != null)
                    {
                        this.line7DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line7DeliveryTextBox.Value = null;
                    }

                    this.line7DeliveryTextBox.Focus();
                    break;
                case 8:
                    if (textBox.Value != null)
                    {
                        this.line8DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line8DeliveryTextBox.Value = null;
                    }

                    this.line8DeliveryTextBox.Focus();
                    break;
                case 9:
                    if (textBox.Value != null)
                    {
                        this.line9DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line9DeliveryTextBox.Value = null;
                    }

                    this.line9DeliveryTextBox.Focus();
                    break;
                case 10:
                    if (textBox.Value != null)
                    {
                        this.line10DeliveryTextBox.Value = 1;
                    }
                    else
                    {
                        this.line10DeliveryTextBox.Value = null;
                    }

                    this.line10DeliveryTextBox.Focus();
                    break;
                default:
                    break;
            }
        }

        #endregion Events
    }
}
