/*
 * Drives the request-for-quote maintenance screen: it opens a quote by reloading it through the
 * quote manager, shows totals computed from the lines grid, saves or deletes the quote, and builds
 * the printed report with its data and division parameters. The search filter controls and the
 * customer lookup are handled here too. Activity logs build up in _activityLogs and are written
 * only after a successful save or delete, so that each log can be stamped with the quote's Id. The
 * shared IsProcessing flag is raised around programmatic control changes, and the event handlers
 * that test it return early so those changes do not overwrite the search fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Quoting.Report.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using RequestForQuoteSearchByEnum = Lorrania.BusinessObjects.Enums.QuoteDictionary.RequestForQuoteSearchByEnum;

namespace Lorrania.Quoting
{
   /// <summary>
   /// Interaction logic for RequestForQuoteMaintenance.xaml
   /// </summary>
   public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
   {
      #region Private Methods
      /// <summary>
      /// Totals come from the rows shown in requestForQuoteLinesDataGrid, not from the quote's line
      /// list. For example, a line with quantity 2, cost 10 and extended price 100 that is
      /// commissionable at 5% adds 20 to cost, 5 to commission and 105 to amount. If it is also
      /// taxable at 8%, it adds 8.40 to tax, because tax is charged on the amount with commission
      /// included.
      /// </summary>
      private void RecalculateRequestForQuote()
      {
         // Raised while the total boxes are written, so handlers that check IsProcessing ignore
         // these programmatic changes.
         IsProcessing = true;

         decimal totalCost = 0;
         decimal totalAmount = 0;
         decimal taxRate = 0;
         decimal totalTax = 0;
         decimal totalCommission = 0;
         decimal totalWeight = 0;
         decimal freight = 0;

         // With no quote loaded, every total box is written as zero.
         if (RequestForQuote != null)
         {
            if (RequestForQuote.SalesTax1Rate != null) { taxRate = RequestForQuote.SalesTax1Rate.Value; }

            decimal salespersonCommissionPercentage = 0;
            if (RequestForQuote.SalespersonCommissionPercentage != null)
            {
               salespersonCommissionPercentage = RequestForQuote.SalespersonCommissionPercentage.Value;
            }

            int itemsCount = requestForQuoteLinesDataGrid.Items.Count;
            if (itemsCount > 0)
            {
               for (int i = 0; i < itemsCount; i++)
               {
                  // Each grid item is read as a RequestForQuoteLine, and a null quantity, cost or
                  // extended price counts as zero.
                  RequestForQuoteLine requestForQuoteLine = requestForQuoteLinesDataGrid.Items[i] as RequestForQuoteLine;

                  decimal tempQuantity = 0;
                  if (requestForQuoteLine.Quantity != null) { tempQuantity = requestForQuoteLine.Quantity.Value; }

                  decimal tempCost = 0;
                  if (requestForQuoteLine.Cost != null) { tempCost = requestForQuoteLine.Cost.Value; }

                  totalCost = totalCost + (tempQuantity * tempCost);

                  decimal tempExtendedPrice = 0;
                  if (requestForQuoteLine.ExtendedPrice != null) { tempExtendedPrice = requestForQuoteLine.ExtendedPrice.Value; }

                  //Commission
                  decimal tempCommission = 0;
                  if (requestForQuoteLine.Commissionable == true)
                  {
                     // The commission percentage is stored as a whole percent, so 5 means 0.05 of
                     // the extended price.
                     tempCommission = tempExtendedPrice * (salespersonCommissionPercentage / 100);
                  }
                  totalCommission = totalCommission + tempCommission;

                  // Commission is added to the line's amount before it goes into totalAmount and
                  // into the tax base.
                  tempExtendedPrice = tempExtendedPrice + tempCommission;

                  totalAmount = totalAmount + tempExtendedPrice;

                  if (requestForQuoteLine.Taxable == true)
                  {
                     totalTax = totalTax + (tempExtendedPrice * (taxRate / 100));
                  }

                  // Weight is summed for every line, taxable or not, and feeds the per-pound
                  // freight below.
                  totalWeight = totalWeight + requestForQuoteLine.ExtendedWeight;
               }
            }

            // An explicit freight amount wins. Otherwise freight is FreightPerPound times total
            // weight, for example 1.5 × 200 = 300, and a missing rate gives zero.
            if (RequestForQuote.FreightAmount != null)
            {
               freight = RequestForQuote.FreightAmount.Value;
            }
            else
            {
               decimal freightPerPound = 0;
               if (RequestForQuote.FreightPerPound != null) { freightPerPound = RequestForQuote.FreightPerPound.Value; }
               freight = freightPerPound * totalWeight;
            }
         }
         
         totalCostTextBox.Value = totalCost;
         totalAmountTextBox.Value = totalAmount;
         taxRateTextBox.Value = taxRate;
         totalTaxTextBox.Value = totalTax;
         totalCommissionTextBox.Value = totalCommission;
         totalWeightTextBox.Value = totalWeight;
         freightTextBox.Value = freight;

         IsProcessing = false;
      }

      /// <summary>
      /// The only rule checked before saving is that a customer is chosen. On failure it warns and
      /// moves focus to the customer search button so one can be picked.
      /// </summary>
      protected override bool ValidateSaveData()
      {
         // Validate if a customer is selected
         if (RequestForQuote.Customer == null)
         {
            UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "NoCustomerSelectedDialogMessage"));
            searchCustomerButton.Focus();
            return false;
         }

         return true;
      }
      #endregion

      #region Protected Methods
      /// <summary>
      /// Opening runs in a fixed order: reload the quote, correct it, fill the grid, bind data, set
      /// up the controls, and then fill blank defaults. LoadDefaultParameters must come after
      /// LoadData so it only fills fields the loaded quote left empty. The numbered stopwatches
      /// time the whole open and each of its stages.
      /// </summary>
      protected override void OpenExist(BusinessEntityBase existData)
      {
         if (_disableControls)
         {
            _disableControls = false;
         }

         LorraniaDebug.StartWatch(2, "Open " + Name);

         LorraniaDebug.StartWatch(3, Name + " - GetData");
         BusinessEntityBase data = GetData(existData);
         LorraniaDebug.StopWatch(3, Name + " - GetData - Total Time:");

         // When GetData finds nothing, the form falls back to the create-new layout with no
         // working data, but IsNew stays false.
         if (data != null)
         {
            WorkingData = data;
            CorrectOpenData();

            LorraniaDebug.StartWatch(4, Name + " - LoadControlsDataForOpenExist");
            LoadControlsDataForOpenExist();
            LorraniaDebug.StopWatch(4, Name + " - LoadControlsDataForOpenExist - Total Time:");

            LorraniaDebug.StartWatch(5, Name + " - LoadData");
            LoadData();
            LorraniaDebug.StopWatch(5, Name + " - LoadData - Total Time:");

            LorraniaDebug.StartWatch(6, Name + " - SetupControlsForOpenExist");
            SetupControlsForOpenExist();
            LorraniaDebug.StopWatch(6, Name + " - SetupControlsForOpenExist - Total Time:");

            LoadDefaultParameters();

            IsNew = false;
            IsEdit = false;
            SetControlsStatus();
            SetMainButtonsStatus();
         }
         else
         {
            WorkingData = null;
            LoadControlsDataForCreateNew();
            LoadData();
            SetupControlsForCreateNew();
            IsNew = false;
            IsEdit = false;
            SetControlsStatus();
            SetMainButtonsStatus();            
         }

         LorraniaDebug.StopWatch(2, "Open " + Name + " - Total Time:");
      }

      /// <summary>
      /// Always fetches a fresh copy by Id instead of using the passed instance. It returns null
      /// when existData is not a RequestForQuote or no manager is available.
      /// </summary>
      protected override BusinessEntityBase GetData(BusinessEntityBase existData)
      {
         BusinessEntityBase data = null;

         RequestForQuote requestForQuote = existData as RequestForQuote;
         if (requestForQuote != null && _requestForQuoteManager != null)
         {
            data = _requestForQuoteManager.FindById(requestForQuote.Id);
         }

         return data;
      }

      protected override void LoadControlsDataForOpenExist()
      {
         // Starts an empty log list for each opened quote, so logs pending from a previous quote
         // are not saved against this one.
         _activityLogs = new List<ActivityLog>();

         LoadRequestForQuoteLinesDataGridData();
      }

      /// <summary>
      /// Selects the first line, or none when the grid is empty, and keeps it in
      /// _requestForQuoteLine. Totals are recalculated only after IsProcessing is lowered and the
      /// selection is settled.
      /// </summary>
      protected override void SetupControlsForOpenExist()
      {
         IsProcessing = true;

         requestForQuoteLinesDataGrid.SelectedIndex = -1;
         if (requestForQuoteLinesDataGrid.Items.Count > 0)
         {
            requestForQuoteLinesDataGrid.SelectedIndex = 0;
         }
         _requestForQuoteLine = requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine;

         IsProcessing = false;

         RecalculateRequestForQuote();

         LoadDocumentAmount();

         base.SetupControlsForOpenExist();

         customerRequestForQuoteNumberTextBox.Focus();
      }

      /// <summary>
      /// A creation log with code "024" is queued only for a new quote. It is written after the
      /// save because the Id it needs is assigned by saving.
      /// </summary>
      protected override bool SaveData()
      {
         if (RequestForQuote.IsNew)
         {
            _activityLogs.Add(LogActivity.CreatedBasicLog("024", string.Empty, string.Empty, string.Empty));
         }

         if (RequestForQuote != null && _requestForQuoteManager != null)
         {
            IsProcessing = true;

            // If the save throws, the error is shown, false is returned and the queued logs stay
            // in _activityLogs. When the manager is missing nothing is saved and the method still
            // returns true.
            try
            {
               _requestForQuoteManager.Save(RequestForQuote);
               IsEdit = false;         
            }
            catch (Exception ex)
            {
               UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
               IsProcessing = false;
               return false;
            }

            IsProcessing = false;

            // Logs are flushed only after a successful save.
            if (_activityLogs.Count > 0)
            {
               CreateLineActivityLogs(_activityLogs, null);
            }
         }

         return true;
      }

      /// <summary>
      /// Stamps every pending log with the quote's Id and saves them as a batch. A failure is shown
      /// to the user and is not rethrown. The list is replaced afterwards in both cases, so the
      /// same logs are never written twice.
      /// </summary>
      private void CreateLineActivityLogs(List<ActivityLog> logs, int? soLineID)
      {
         for (int i = 0; i < logs.Count; i++)
         {
            logs[i].RequestForQuoteFK = RequestForQuote.Id;
         }

         try
         {
            LogActivity.SaveActivityLogs(logs);
         }
         catch (Exception ex)
         {
            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
         }

         _activityLogs = new List<ActivityLog>();
      }

      /// <summary>
      /// The main-list index is recorded before deletion, presumably so the list can be
      /// repositioned afterwards. The form then reopens WorkingData whether or not the delete
      /// succeeded, and what GetData returns decides whether the quote or the empty create-new
      /// layout is shown.
      /// </summary>
      protected override void Delete()
      {
         if (ConfirmDelete())
         {
            MainListControlDeletedItemIndex = GetMainListControlItemIndexOf(WorkingData);            

            if (ValidateDeleteData())
            {
               if (DeleteData())
               {
                  EndDeleteData();
               }

               OpenExist(WorkingData);
            }
         }
      }

      /// <summary>
      /// A deletion log with code "034" is queued before the delete is tried. The delete runs
      /// inside a LorraniaTransaction that is completed only after Delete returns, so an exception
      /// leaves it disposed without completion. On failure false is returned and the log stays
      /// queued.
      /// </summary>
      protected override bool DeleteData()
      {
         _activityLogs.Add(LogActivity.CreatedBasicLog("034", string.Empty, string.Empty, string.Empty));

         if (RequestForQuote != null && _requestForQuoteManager != null)
         {
            IsProcessing = true;

            using (LorraniaTransaction trans = new LorraniaTransaction())
            {
               try
               {
                  _requestForQuoteManager.Delete(RequestForQuote);
                  trans.Complete();
                  IsEdit = false;
               }
               catch (Exception ex)
               {
                  UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                  IsProcessing = false;
                  return false;
               }
            }

            IsProcessing = false;
         }

         // Pending logs are written after the delete, stamped with the deleted quote's Id.
         if (_activityLogs.Count > 0)
         {
            CreateLineActivityLogs(_activityLogs, null);
         }

         return true;
      }

      /// <summary>
      /// Maps the report type code to one of three report designs. A missing report or an unknown
      /// code gives null.
      /// </summary>
      protected override LorraniaReport CreateReport(ReportDivision reportDivision)
      {
         LorraniaReport report = null;         
         if (reportDivision != null && reportDivision.Report != null)
         {
            switch (reportDivision.Report.ReportType.Code)
            {
               case "016001":
                  report = new Lorrania.Quoting.Report.Design.RequestForQuoteReport();
                  break;
               case "016002":
                  report = new RequestForQuoteWithKitReport();
                  break;
               case "016003":
                  report = new RequestForQuoteAnalysisReport();
                  break;
            }
         }         

         return report;
      }

      /// <summary>
      /// Fills values only where the control is still empty, so values loaded from a saved quote
      /// are never overwritten. Days valid and free-on-board come from the current division's
      /// parameters.
      /// </summary>
      protected override void LoadDefaultParameters()
      {
         if (UserContext.CurrentDivision.DivisionParameter != null)
         {
            if (daysValidTextBox.Value == null)
            {
               if (UserContext.CurrentDivision.DivisionParameter.DaysValid != null)
               {
                  daysValidTextBox.Value = UserContext.CurrentDivision.DivisionParameter.DaysValid.Value;
               }
            }

            if (freightOnBoardTextBox.Text == string.Empty)
            {
               freightOnBoardTextBox.Text = UserContext.CurrentDivision.DivisionParameter.FreightOnBoard;
            }
         }

         // The check is on Party1 being set, but the estimator is read from Customer.
         if (RequestForQuote.Party1 != null && assignedEstimatorComboBox.SelectedItem == null)
         {
            assignedEstimatorComboBox.SelectedItem = RequestForQuote.Customer.Estimator;
         }
      }

      /// <summary>
      /// Returns null when no line-quantity manager exists. Otherwise it prepares the lines and
      /// returns the quote wrapped in a one-item list as the report's data source.
      /// </summary>
      protected override object LoadReportData()
      {
         if (_requestForQuoteLineQuantityManager == null) { return null; }

         List<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantities = null;
         if (RequestForQuote.RequestForQuoteLineList != null)
         {
            // Only an explicit FreightAmount is spread over the lines. Freight derived from a
            // per-pound rate is not used here, so without FreightAmount every line's freight cost
            // is zero.
            decimal totalFreight = 0;
            if (RequestForQuote.FreightAmount != null)
            {
               totalFreight = RequestForQuote.FreightAmount.Value;
            }      
            decimal totalWeight = RequestForQuote.RequestForQuoteLineList.Sum(line => line.ExtendedWeight);

            // Get all the RFQ line quantity information
            requestForQuoteLineQuantities = _requestForQuoteLineQuantityManager.FindByRequestForQuoteId(RequestForQuote.Id);

            // All quantity rows for the quote are fetched in one call above, and each line then
            // picks its own rows by RequestForQuoteLineFK.
            int count = RequestForQuote.RequestForQuoteLineList.Count;
            for (int i = 0; i < count; i++)
            {
               RequestForQuoteLine currentRequestForQuoteLine = RequestForQuote.RequestForQuoteLineList[i];

               decimal freightCost = 0;
               // Freight is shared by weight: with 300 total freight, a line weighing 50 out of
               // 200 gets 75. A total weight of zero leaves every line at zero and avoids dividing
               // by zero.
               if (totalWeight != 0)
               {
                  freightCost = totalFreight * currentRequestForQuoteLine.ExtendedWeight / totalWeight;
               }

               currentRequestForQuoteLine.FreightCost = freightCost;

               // Get the RFQ line's corresonding RFQ line quantity list
               currentRequestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>(
                  (from requestForQuoteLineQuantity in requestForQuoteLineQuantities where requestForQuoteLineQuantity.RequestForQuoteLineFK == currentRequestForQuoteLine.Id select requestForQuoteLineQuantity).ToList<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>()
                  );
            }
         }

         return new List<RequestForQuote>() { RequestForQuote };
      }

      /// <summary>
      /// Parameters are filled only when the report defines some. Phone and fax are set only when
      /// the division has a request-for-quote address.
      /// </summary>
      protected override void SetReportParameters(LorraniaReport report)
      {
         if (report.Parameters.Count > 0)
         {
            Division division = base.UserContext.CurrentDivision;

            if (division != null)
            {
               // Any exception, such as a parameter name the report lacks, is swallowed. The
               // parameters after the failing one are then left unset, and the report still
               // prints.
               try
               {
                  report.Parameters["DivisionName"].Value = division.Name;
                  
                  DivisionParameter divisionParameters = division.DivisionParameter;

                  if (divisionParameters != null)
                  {
                     Address divisionAddress = divisionParameters.RequestForQuoteAddress;

                     if (divisionAddress != null)
                     {
                        report.Parameters["DivisionAddress1"].Value = divisionAddress.Address1;
                        report.Parameters["DivisionAddress2"].Value = divisionAddress.Address2;
                        report.Parameters["DivisionAddressAlt"].Value = divisionAddress.AddressAlt;
                        report.Parameters["DivisionAddressCity"].Value = divisionAddress.City;
                     
                        State divisionState = divisionAddress.State;
                        if (divisionState != null)
                        {
                           report.Parameters["DivisionAddressStateCode"].Value = divisionState.Code;
                           // With a state, the combined line reads "City, ST Zip". Without one,
                           // the state is dropped and it reads "City, Zip".
                           report.Parameters["DivisionAddressCityStateZip"].Value = divisionAddress.City + ", " + divisionState.Code + " " + divisionAddress.ZipCode;
                        }
                        else
                        {
                           report.Parameters["DivisionAddressCityStateZip"].Value = divisionAddress.City + ", " + divisionAddress.ZipCode;
                        }

                        report.Parameters["DivisionAddressZipCode"].Value = divisionAddress.ZipCode;
                        report.Parameters["DivisionPhone"].Value = division.Phone;
                        report.Parameters["DivisionFax"].Value = division.Fax;                        
                     }
                  }
               }
               catch (Exception)
               {
               }
            }
         }         
      }
      #endregion

      #region Events
      /// <summary>
      /// Like every search handler here, it returns early while IsProcessing is set, so only user
      /// changes update the stored search criteria.
      /// </summary>
      private void SearchRequestForQuoteStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         if (IsProcessing)
         {
            return;
         }

         _searchRequestForQuoteStatus = searchRequestForQuoteStatusComboBox.SelectedItem as RequestForQuoteStatus;
      }

      /// <summary>
      /// Event reached when changing the selection on the SearchByComboBox
      /// </summary>
      /// <remarks>
      /// If the search condition selected is either RFQ# or Customer RFQ#, then the searchValueTextBox is set as visible.
      /// If it is Customer or User, the searchValueComboBox is set as visible. Also the searchDateRangePicker controls are
      /// turned off or on according to the combobox selections
      /// </remarks>
      private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         if (IsProcessing)
         {
            return;
         }

         // The selected value is cast to a nullable enum, and no selection falls into the final
         // else branch.
         _searchBy = (RequestForQuoteSearchByEnum?)searchByComboBox.SelectedValue;

         if (_searchBy.HasValue && (_searchBy.Value == RequestForQuoteSearchByEnum.RFQNumber || _searchBy.Value == RequestForQuoteSearchByEnum.CustomerRFQNumber))
         {
            searchValueComboBox.Visibility = Visibility.Collapsed;
            searchDateRangePicker.IsEnabled = false;
            searchValueTextBox.Visibility = Visibility.Visible;

            if (!searchValueTextBox.IsEnabled)
            {
               searchValueTextBox.IsEnabled = true;
            }

            // The text box is cleared with IsProcessing set, so SearchValueTextBox_TextChanged
            // does not copy the empty text into _searchValue.
            IsProcessing = true;
            searchValueTextBox.Text = string.Empty;
            IsProcessing = false;
         }
         else if (_searchBy.HasValue && _searchBy.Value ==  RequestForQuoteSearchByEnum.Customer)
         {
            searchValueTextBox.Visibility = Visibility.Collapsed;
            searchDateRangePicker.IsEnabled = false;
            searchValueComboBox.Visibility = Visibility.Visible;

            if (!searchValueComboBox.IsEnabled)
            {
               searchValueComboBox.IsEnabled = true;
            }

            // Passing Customer takes the default case of LoadSearchPartyComboBoxData, which loads
            // customers from the cached party list.
            LoadSearchPartyComboBoxData(_searchBy.Value);
         }
         else if (_searchBy.HasValue && _searchBy.Value == RequestForQuoteSearchByEnum.User)
         {
            searchValueTextBox.Visibility = Visibility.Collapsed;
            searchDateRangePicker.IsEnabled = false;
            searchValueComboBox.Visibility = Visibility.Visible;

            if (!searchValueComboBox.IsEnabled)
            {
               searchValueComboBox.IsEnabled = true;
            }

            LoadSearchUserComboBoxData();
         }
         else
         {
            // Any other choice, including none, turns off whichever value control is visible and
            // enables the date range instead.
            if (searchValueTextBox.Visibility == Visibility.Visible)
            {
               searchValueTextBox.IsEnabled = false;
            }

            if (searchValueComboBox.Visibility == Visibility.Visible)
            {
               searchValueComboBox.IsEnabled = false;
            }

            searchDateRangePicker.IsEnabled = true;
         }
      }

      /// <summary>
      /// Chooses which cached parties of the current division fill the value combo box. Any
      /// condition other than Salesperson or Buyer loads customers, and the list is then sorted and
      /// shown by Name.
      /// </summary>
      private void LoadSearchPartyComboBoxData(RequestForQuoteSearchByEnum rfqSearchCondition)
      {
         // Raised so selection changes while the items are reloaded do not overwrite _searchValue.
         IsProcessing = true;

         switch (rfqSearchCondition)
         {
            case RequestForQuoteSearchByEnum.Salesperson:
               GenericUtil<Party>.LoadSalespersonComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
               break;
            case RequestForQuoteSearchByEnum.Buyer:
               GenericUtil<Party>.LoadBuyerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox); 
               break;
            default:
               GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, searchValueComboBox);
               break;
         }

         searchValueComboBox.Sort("Name", ListSortDirection.Ascending);
         searchValueComboBox.DisplayMemberPath = "Name";

         IsProcessing = false;
      }

      /// <summary>
      /// Fills the value combo box with the current division's cached users, sorted and shown by
      /// FullName.
      /// </summary>
      private void LoadSearchUserComboBoxData()
      {
         IsProcessing = true;
         GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, searchValueComboBox);
         searchValueComboBox.Sort("FullName", ListSortDirection.Ascending);
         searchValueComboBox.DisplayMemberPath = "FullName";
         IsProcessing = false;
      }

      private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
      {
         if (IsProcessing)
         {
            return;
         }

         // In text mode _searchValue holds a string. In combo mode the selected Party or User
         // object is stored in it instead.
         _searchValue = searchValueTextBox.Text;
      }      

      private void SearchValueComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         if (IsProcessing)
         {
            return;
         }

         _searchValue = searchValueComboBox.SelectedItem;
      }

      private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
      {
         if (IsProcessing)
         {
            return;
         }

         // StartDate and EndDate are stored separately as the range ends, and each one changes
         // only when its own picker event fires.
         _searchFromDate = searchDateRangePicker.StartDate;
      }

      private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
      {
         if (IsProcessing)
         {
            return;
         }

         _searchToDate = searchDateRangePicker.EndDate;
      }

      private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
      {
         SearchCustomer();
      }

      /// <summary>
      /// The party search dialog returns the chosen customer through its ref arguments, and if
      /// nothing is chosen the quote is left unchanged. IsProcessing is lowered before
      /// ChangeEditStatus, so the form is marked edited only once, after all customer defaults and
      /// address bindings are applied.
      /// </summary>
      private void SearchCustomer()
      {
         int partyTypeID = (int)PartyAdvancedSearchTypeEnum.Customer;
         int customerNumber = 0;
         int otherCustomerNumber = 0;
         string name = string.Empty;
         Party customer = null;
         UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partyTypeID, ref customerNumber, ref otherCustomerNumber, ref name, 
            null, true, ref customer, PartySearchEnum.CollectData, false);

         if (customer != null)
         {
            IsProcessing = true;

            CopyFromCustomer(customer);
            SetAddressesBinding();
            LoadAddressDetailData(billToComboBox, billToTextBox);
            LoadAddressDetailData(shipToComboBox, shipToTextBox);

            IsProcessing = false;

            ChangeEditStatus();
         }
      }

      #region Private Methods
      /// <summary>
      /// Copies the customer's defaults onto the quote: discount, currency, addresses, salesperson,
      /// buyer, ship-via, terms and estimator. A null customer clears the same set of fields, so
      /// the quote is never left with values from a previous customer.
      /// </summary>
      private void CopyFromCustomer(Party customer)
      { 
         if (RequestForQuote != null)
         {
            RequestForQuote.Customer = customer;

            if (customer != null)
            {
               RequestForQuote.Discount = customer.Discount;
               RequestForQuote.CurrencyCode = customer.CurrencyCode;               

               // Asign Billing address'
               Address billingAddress = GetDefaultBillingAddress(customer);
               // The address reference is set first, and then its text fields are copied onto the
               // quote's own billing fields.
               RequestForQuote.BillingAddress = billingAddress;
               CopyFromBillingAddress(billingAddress);

               Address shippingAddress = GetDefaultShippingAddress(customer);
               RequestForQuote.ShippingAddress = shippingAddress;
               CopyFromShippingAddress(shippingAddress);

               Party salesPerson = GetDefaultSalesperson(customer);
               CopyFromSalesperson(salesPerson);

               Party buyer = GetDefaultBuyer(customer);
               CopyFromBuyer(buyer);

               RequestForQuote.ShipVia = customer.ShipVia;
               RequestForQuote.Term = customer.Term;
               RequestForQuote.AssignedEstimator = customer.Estimator;               
            }
            else
            {
               RequestForQuote.Discount = null;
               RequestForQuote.CurrencyCode = null;

               // Asign Billing address'
               Address billingAddress = null;
               RequestForQuote.BillingAddress = billingAddress;
               CopyFromBillingAddress(billingAddress);

               Address shippingAddress = null;
               RequestForQuote.ShippingAddress = shippingAddress;
               CopyFromShippingAddress(shippingAddress);

               Party salesPerson = null;
               CopyFromSalesperson(salesPerson);

               Party buyer = null;
               CopyFromBuyer(buyer);
               RequestForQuote.ShipVia = null;
               RequestForQuote.Term = null;
               RequestForQuote.AssignedEstimator = null;               
            }
         }
      }

      /// <summary>
      /// Returns the customer's first billing address, or null when there is no customer or no
      /// address manager.
      /// </summary>
      private Address GetDefaultBillingAddress(Party customer)
      {
         Address address = null;

         if (customer != null && _addressManager != null)
         {
            address = _addressManager.FindFirstBillingAddressByPartyId(customer.Id);
         }

         return address;
      }

      /// <summary>
      /// The quote carries its own copies of the address name, lines, city and zip. A null address
      /// clears them all.
      /// </summary>
      private void CopyFromBillingAddress(Address address)
      {
         if (RequestForQuote != null)
         {
            if (address != null)
            {
               RequestForQuote.BillingAddressName = address.Name;
               RequestForQuote.BillingAddress1 = address.Address1;
               RequestForQuote.BillingAddress2 = address.Address2;
               RequestForQuote.BillingAddressAlt = address.AddressAlt;
               RequestForQuote.BillingAddressCity = address.City;
               RequestForQuote.BillingAddressZipCode = address.ZipCode;
            }
            else
            {
               RequestForQuote.BillingAddressName = null;
               RequestForQuote.BillingAddress1 = null;
               RequestForQuote.BillingAddress2 = null;
               RequestForQuote.BillingAddressAlt = null;
               RequestForQuote.BillingAddressCity = null;
               RequestForQuote.BillingAddressZipCode = null;
            }
         }
      }

      /// <summary>
      /// Unlike the billing lookup, there is no null check on the customer here. CopyFromCustomer
      /// calls it only with a non-null customer.
      /// </summary>
      private Address GetDefaultShippingAddress(Party customer)
      {
         Address address = null;

         if (_addressManager != null)
         {
            address = _addressManager.FindFirstShippingAddressByPartyId(customer.Id);
         }

         return address;
      }
      #endregion

      #endregion
   }
}
