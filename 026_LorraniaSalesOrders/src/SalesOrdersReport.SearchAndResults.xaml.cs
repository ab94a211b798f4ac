/*
 * Drives the search side of the sales orders report. Checkbox and radio handlers keep the option
 * controls consistent, ValidateSearchData rejects incomplete choices, and SetCriteria copies the
 * controls into the shared _searchCriteria object, which SearchData passes to the query manager to
 * get a DataTable. The table given to DisplayResult goes to ShowDockWindow, which builds a data
 * grid inside a new dock window and either appends it to mainDockWindowGroup or swaps it into the
 * selected tab. Lot summaries show the table as it is; customer or part summaries are pivoted by
 * GetColumnHeaders and GetFilteredResults into booked and backlogged records of up to 26 period
 * values. ShowDockWindow and GetFilteredResults read the SummaryBy flags from _searchCriteria, so
 * SetCriteria must have run for the same search first.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using CysaVio.Configuration;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Maintenance;

using Lorrania.SalesOrders;

using DevComponents.WpfDock;
using DevComponents.WpfRibbon;
#endregion

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        #region Check Box Events
        /// <summary>
        /// Keeps the "All" line type box consistent with the specific line type boxes: checking any
        /// specific type unchecks All. It only clears All here and never sets it back when the
        /// specific boxes are later unchecked.
        /// </summary>
        private void LineTypeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // While the control reports it is processing, the handler changes nothing, so line
            // type boxes set during that time leave the All box as it is.
            if (this.IsProcessing)
                return;

            // If any of the four specific line types is checked, All is cleared. A typical case is
            // checking Standard Item while All is on, which leaves only Standard Item selected.
            if (this.lineTypeCreditDebitCheckBox.IsChecked.Value ||
                this.lineTypeIncludeRMACheckBox.IsChecked.Value ||
                this.lineTypeMiscellaneousChargeCheckBox.IsChecked.Value ||
                this.lineTypeStandardItemCheckBox.IsChecked.Value)
            {
                this.lineTypeAllCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Switches customer filtering to range mode, the counterpart of
        /// CustomerGroupRadioButton_Checked. The handler acts only when this button is actually
        /// checked, because it may also fire when the checked state is not true.
        /// </summary>
        private void CustomerRangeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.customerRangeRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = false;
                // Clears the group selection so that SetCriteria builds no group filter while
                // range mode is active.
                this.customerGroupComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeFromComboBox.IsEnabled = true;
                this.customerRangeToComboBox.IsEnabled = true;
                // Defaults the range to the whole list, from the first item to the last. For
                // example, with 40 customers the From box gets index 0 and the To box gets index
                // 39. With an empty list, Count - 1 is -1, so the To box is cleared.
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeToComboBox.ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Switches customer filtering to group mode. It enables only the group combo and clears
        /// both range ends, so SetCriteria skips the customer range block, which requires a From
        /// index above -1.
        /// </summary>
        private void CustomerGroupRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.customerGroupRadioButton.IsChecked == true)
            {
                this.customerGroupComboBox.IsEnabled = true;
                // Preselects the first group so that group mode never starts with an empty
                // selection.
                this.customerGroupComboBox.ComboBox.SelectedIndex = 0;
                this.customerRangeFromComboBox.IsEnabled = false;
                this.customerRangeToComboBox.IsEnabled = false;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = -1;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Each summary type change reapplies the calendar option rules in SetCalendarOptions.
        /// </summary>
        private void TypeOptionsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SetCalendarOptions();
        }

        /// <summary>
        /// Enables or disables the booked/backlogged boxes and the calendar controls to match the
        /// selected summary radio button. Lots disables all of them. Customer enables booked,
        /// backlogged and the three calendar radios. Part enables the same set except the booked
        /// box. The two calendar combos are only disabled here, for lots; enabling them is left to
        /// CalendarOptionsRadioButton_Checked.
        /// </summary>
        private void SetCalendarOptions()
        {
            if ((this.summaryByLotsRadioButton.IsChecked.Value))
            {
                this.bookedCheckBox.IsEnabled = false;
                this.backLoggedCheckBox.IsEnabled = false;
                this.calendarOptionsNoneRadioButton.IsEnabled = false;
                this.calendarOptionsFiscalRadioButton.IsEnabled = false;
                this.calendarOptionsPeriodRadioButton.IsEnabled = false;
                // Lot summaries use no calendar, so both calendar combos are disabled along with
                // the radios that would enable them.
                this.fiscalCalendarComboBox.IsEnabled = false;
                this.calendarPeriodComboBox.IsEnabled = false;
            }
            if ((this.summaryByCustomerRadioButton.IsChecked.Value))
            {
                this.bookedCheckBox.IsEnabled = true;
                this.backLoggedCheckBox.IsEnabled = true;
                this.calendarOptionsNoneRadioButton.IsEnabled = true;
                this.calendarOptionsFiscalRadioButton.IsEnabled = true;
                this.calendarOptionsPeriodRadioButton.IsEnabled = true;
            }
            // For part summaries the booked box is disabled while backlogged stays available.
            if (this.summaryByPartRadioButton.IsChecked.Value)
            {
                this.bookedCheckBox.IsEnabled = false;
                this.backLoggedCheckBox.IsEnabled = true;
                this.calendarOptionsNoneRadioButton.IsEnabled = true;
                this.calendarOptionsFiscalRadioButton.IsEnabled = true;
                this.calendarOptionsPeriodRadioButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Enables only the combo that belongs to the chosen calendar option (none, fiscal or
        /// period). Each combo is filled lazily the first time its option is picked.
        /// </summary>
        private void CalendarOptionsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if ((this.calendarOptionsNoneRadioButton.IsChecked.Value))
            {
                this.fiscalCalendarComboBox.IsEnabled = false;
                this.calendarPeriodComboBox.IsEnabled = false;
            }
            if ((this.calendarOptionsFiscalRadioButton.IsChecked.Value))
            {
                this.fiscalCalendarComboBox.IsEnabled = true;
                // The fiscal calendar list is loaded only while the combo is empty, so choosing
                // this option again does not reload or duplicate its items.
                if (this.fiscalCalendarComboBox.ComboBox.Items.Count == 0)
                {
                    LoadFiscalCalendarComboBox();
                }
                this.calendarPeriodComboBox.IsEnabled = false;
            }
            if (this.calendarOptionsPeriodRadioButton.IsChecked.Value)
            {
                this.fiscalCalendarComboBox.IsEnabled = false;
                // Same lazy load for the calendar period list: it is filled only on first use,
                // while it still has no items.
                if (this.calendarPeriodComboBox.ComboBox.Items.Count == 0)
                {
                    LoadCalendarPeriodComboBox();
                }
                this.calendarPeriodComboBox.IsEnabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, showing its message box
        /// and returning false. Customer and part summaries need booked or backlogged checked, plus
        /// a selected fiscal calendar or calendar period when that option is chosen. Exact match
        /// needs the From part number to exist.
        /// </summary>
        protected override bool ValidateSearchData()
        {
            // Lot summaries skip this check because SetCalendarOptions disables both boxes for
            // them.
            if ((this.summaryByCustomerRadioButton.IsChecked.Value || this.summaryByPartRadioButton.IsChecked.Value) && (!this.bookedCheckBox.IsChecked.Value && !this.backLoggedCheckBox.IsChecked.Value))
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrdersReport", "SelectLoggedOrBookedErrorMessage"));
                return false;
            }

            // Choosing the fiscal option without picking a calendar leaves SelectedItem null; this
            // check catches that before the search runs.
            if ((this.summaryByCustomerRadioButton.IsChecked.Value || this.summaryByPartRadioButton.IsChecked.Value)
                && this.calendarOptionsFiscalRadioButton.IsChecked.Value && this.fiscalCalendarComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectFiscalCalendarValidationDialogMessage"));
                return false;
            }

            if ((this.summaryByCustomerRadioButton.IsChecked.Value || this.summaryByPartRadioButton.IsChecked.Value) 
                && this.calendarOptionsPeriodRadioButton.IsChecked.Value && this.calendarPeriodComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SelectCalendarPeriodValidationDialogMessage"));
                return false;
            }

            if (this.exactMatchCheckBox.IsChecked.Value)
            {
                // With exact match on, the From part number text is looked up as it is, without
                // trimming. If no item is found, the search is refused and focus goes back to the
                // part number box so the user can correct it.
                Item item = _itemManager.FindByPartNumber(this.searchPartNumberFromTextBox.Text);
                if (item == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoItemDialogMessage1"));
                    this.searchPartNumberFromTextBox.Focus();
                    return false;
                }
            }


            return true;
        }


        /// <summary>
        /// Pivots each DataTable row into report records. The Name or PartNumber column supplies
        /// the label. Every column whose name contains "Booked" fills the booked record's Period01,
        /// Period02 and so on in column order, and every "BackLogged" column fills the backlog
        /// record the same way. Example: the row Name=Acme, P1Booked=5, P2Booked=empty,
        /// P1BackLogged=3 gives a booked record with Period01=5 and Period02=0, then a backlogged
        /// record with Period01=3.
        /// </summary>
        private List<SummarybyCustomerItemResults> GetFilteredResults(DataTable dt)
        {
            List<SummarybyCustomerItemResults> results = new List<SummarybyCustomerItemResults>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The counters start at 1 so that the first matching column lands in Period01.
                // They are reset for every row.
                int bookedCount = 1;
                int backloggedCount = 1;
                string searchByName = string.Empty;
                SummarybyCustomerItemResults backlogResults = null;
                SummarybyCustomerItemResults bookedResults = null;

                // The loop walks the columns in table order. The label is therefore copied onto a
                // record only if the Name or PartNumber column comes before that record's first
                // Booked or BackLogged column; otherwise the record keeps an empty label.
                for (int j = 0; j < dt.Rows[i].Table.Columns.Count; j++)
                {
                    //The Search By Column
                    if (dt.Rows[i].Table.Columns[j].ToString() == "Name")
                    {
                        // The label column is captured and skipped, so it is never passed to the
                        // decimal conversion below.
                        searchByName = dt.Rows[i][j].ToString();
                        continue;
                    }
                    else if (dt.Rows[i].Table.Columns[j].ToString() == "PartNumber")
                    {
                        searchByName = dt.Rows[i][j].ToString();
                        continue;
                    }

                    // Every other column, including those that are neither booked nor backlogged,
                    // goes through Convert.ToDecimal. Those columns must therefore hold numeric or
                    // empty values.
                    object doValue = dt.Rows[i][j];
                    decimal doDecimalValue = 0;


                    // DBNull.Value.ToString() returns an empty string, so null cells and empty
                    // strings both stay at 0 instead of being converted.
                    if (doValue.ToString() != string.Empty)
                        doDecimalValue = Convert.ToDecimal(doValue);

                    // The match is a substring test on the column name, so any name containing
                    // "Booked" counts as a booked period.
                    if (dt.Rows[i].Table.Columns[j].ToString().Contains("Booked"))
                    {
                        if (bookedResults == null)
                        {
                            bookedResults = new SummarybyCustomerItemResults();
                            bookedResults.Type = "Booked";
                            if (_searchCriteria.SummaryByCustomer)
                                bookedResults.CustomerName = searchByName;
                            if (_searchCriteria.SummaryByPart)
                                bookedResults.PartNumber = searchByName;
                        }

                        // The switch covers only counts 1 to 26. A 27th or later booked column
                        // increments the counter but matches no case, so its value is dropped.
                        switch (bookedCount)
                        {
                            case 1:
                                bookedResults.Period01 = doDecimalValue;
                                break;
                            case 2:
                                bookedResults.Period02 = doDecimalValue;
                                break;
                            case 3:
                                bookedResults.Period03 = doDecimalValue;
                                break;
                            case 4:
                                bookedResults.Period04 = doDecimalValue;
                                break;
                            case 5:
                                bookedResults.Period05 = doDecimalValue;
                                break;
                            case 6:
                                bookedResults.Period06 = doDecimalValue;
                                break;
                            case 7:
                                bookedResults.Period07 = doDecimalValue;
                                break;
                            case 8:
                                bookedResults.Period08 = doDecimalValue;
                                break;
                            case 9:
                                bookedResults.Period09 = doDecimalValue;
                                break;
                            case 10:
                                bookedResults.Period10 = doDecimalValue;
                                break;
                            case 11:
                                bookedResults.Period11 = doDecimalValue;
                                break;
                            case 12:
                                bookedResults.Period12 = doDecimalValue;
                                break;
                            case 13:
                                bookedResults.Period13 = doDecimalValue;
                                break;
                            case 14:
                                bookedResults.Period14 = doDecimalValue;
                                break;
                            case 15:
                                bookedResults.Period15 = doDecimalValue;
                                break;
                            case 16:
                                bookedResults.Period16 = doDecimalValue;
                                break;
                            case 17:
                                bookedResults.Period17 = doDecimalValue;
                                break;
                            case 18:
                                bookedResults.Period18 = doDecimalValue;
                                break;
                            case 19:
                                bookedResults.Period19 = doDecimalValue;
                                break;
                            case 20:
                                bookedResults.Period20 = doDecimalValue;
                                break;
                            case 21:
                                bookedResults.Period21 = doDecimalValue;
                                break;
                            case 22:
                                bookedResults.Period22 = doDecimalValue;
                                break;
                            case 23:
                                bookedResults.Period23 = doDecimalValue;
                                break;
                            case 24:
                                bookedResults.Period24 = doDecimalValue;
                                break;
                            case 25:
                                bookedResults.Period25 = doDecimalValue;
                                break;
                            case 26:
                                bookedResults.Period26 = doDecimalValue;
                                break;
                        }
                        bookedCount++;
                    }
                    // This is a separate if, not an else, so a column name containing both words
                    // would feed both records.
                    if (dt.Rows[i].Table.Columns[j].ToString().Contains("BackLogged"))
                    {
                        if (backlogResults == null)
                        {
                            backlogResults = new SummarybyCustomerItemResults();
                            backlogResults.Type = "BackLogged";
                            if (_searchCriteria.SummaryByCustomer)
                                backlogResults.CustomerName = searchByName;
                            if (_searchCriteria.SummaryByPart)
                                backlogResults.PartNumber = searchByName;
                        }

                        // As with booked columns, only the first 26 backlogged columns are stored,
                        // in order.
                        switch (backloggedCount)
                        {
                            case 1:
                                backlogResults.Period01 = doDecimalValue;
                                break;
                            case 2:
                                backlogResults.Period02 = doDecimalValue;
                                break;
                            case 3:
                                backlogResults.Period03 = doDecimalValue;
                                break;
                            case 4:
                                backlogResults.Period04 = doDecimalValue;
                                break;
                            case 5:
                                backlogResults.Period05 = doDecimalValue;
                                break;
                            case 6:
                                backlogResults.Period06 = doDecimalValue;
                                break;
                            case 7:
                                backlogResults.Period07 = doDecimalValue;
                                break;
                            case 8:
                                backlogResults.Period08 = doDecimalValue;
                                break;
                            case 9:
                                backlogResults.Period09 = doDecimalValue;
                                break;
                            case 10:
                                backlogResults.Period10 = doDecimalValue;
                                break;
                            case 11:
                                backlogResults.Period11 = doDecimalValue;
                                break;
                            case 12:
                                backlogResults.Period12 = doDecimalValue;
                                break;
                            case 13:
                                backlogResults.Period13 = doDecimalValue;
                                break;
                            case 14:
                                backlogResults.Period14 = doDecimalValue;
                                break;
                            case 15:
                                backlogResults.Period15 = doDecimalValue;
                                break;
                            case 16:
                                backlogResults.Period16 = doDecimalValue;
                                break;
                            case 17:
                                backlogResults.Period17 = doDecimalValue;
                                break;
                            case 18:
                                backlogResults.Period18 = doDecimalValue;
                                break;
                            case 19:
                                backlogResults.Period19 = doDecimalValue;
                                break;
                            case 20:
                                backlogResults.Period20 = doDecimalValue;
                                break;
                            case 21:
                                backlogResults.Period21 = doDecimalValue;
                                break;
                            case 22:
                                backlogResults.Period22 = doDecimalValue;
                                break;
                            case 23:
                                backlogResults.Period23 = doDecimalValue;
                                break;
                            case 24:
                                backlogResults.Period24 = doDecimalValue;
                                break;
                            case 25:
                                backlogResults.Period25 = doDecimalValue;
                                break;
                            case 26:
                                backlogResults.Period26 = doDecimalValue;
                                break;
                        }

                        backloggedCount++;
                    }
                }

                // A record is created only when at least one matching column exists. Each row
                // therefore yields zero, one or two records, booked before backlogged.
                if (bookedResults != null)
                    results.Add(bookedResults);

                if (backlogResults != null)
                    results.Add(backlogResults);

                
            }
            return results;
        }

        /// <summary>
        /// The result arrives as the object returned by SearchData and is cast back to a DataTable.
        /// ShowDockWindow builds the window and places it in mainDockWindowGroup. This method then
        /// updates the DockWindows collection and refreshes the main button state.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
           DataTable displayData = resultData as DataTable;

                #region Dock Window
                // The Closing handler is attached to every new result window so that closing it
                // removes the tab and reselects a neighbour.
                this.DockWindow = ShowDockWindow(displayData);
                this.DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);
                // Without replace mode, the new window is simply appended to DockWindows.
                if (this.replaceCurrentWindowCheckBox.IsChecked.Value == false)
                {
                    this.DockWindows.Add(this.DockWindow);
                }
                else
                {
                    // In replace mode, the first window flagged IsSelected is overwritten in
                    // place, which keeps the tab order. For example, with windows A, B, C and B
                    // selected, the result is A, new, C.
                    int selectedIndex = -1;
                    for (int i = 0; i < this.DockWindows.Count; i++)
                    {
                        if (this.DockWindows[i].IsSelected)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                    if (selectedIndex != -1)
                    {
                        this.DockWindows.RemoveAt(selectedIndex);
                        this.DockWindows.Insert(selectedIndex, this.DockWindow);
                    }
                    else if (this.DockWindows.Count > 0)
                    {
                        // If no window is flagged as selected, the last one is replaced instead.
                        // With A, B, C this gives A, B, new.
                        selectedIndex = this.DockWindows.Count - 1;
                        this.DockWindows.RemoveAt(selectedIndex);
                        this.DockWindows.Insert(selectedIndex, this.DockWindow);
                    }
                    else
                    {
                        // With no windows yet there is nothing to replace, so the new window is
                        // appended.
                        this.DockWindows.Add(this.DockWindow);
                    }
                }
                #endregion

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Removes the closing result window from mainDockWindowGroup and selects the tab before
        /// it. If the closed tab was first, or was not found in the group, index 0 is selected
        /// instead.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            // Sets the CloseChildWindow flag and records the closing window as the current
            // DockWindow before the tab is removed.
            this.CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;
            int index = this.mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (index >= 0)
            {
                this.mainDockWindowGroup.Items.RemoveAt(index);
                // Steps back to the previous tab. For example, closing the tab at index 3 selects
                // index 2.
                index--;
            }
            if (index < 0)
            {
                // When the first tab (index 0, which becomes -1) or a window not found in the
                // group (-1) is closed, selection falls back to index 0.
                index = 0;
            }
            this.mainDockWindowGroup.SelectedIndex = index;
            this.SetMainButtonsStatus();
        }

        protected override object SearchData()
        {
            SetCriteria();

            // SetCriteria must run first so that the query and the later display both see the
            // current control values in _searchCriteria.
            DataTable dt = _salesOrderQueryManager.FindByCondition(_searchCriteria);

            return dt;
        }

        /// <summary>
        /// Copies the filter controls into _searchCriteria. The shared criteria object is reset
        /// first, so no value from an earlier search carries over.
        /// </summary>
        private void SetCriteria()
        {
            // CorrectSearchData runs before the reset and before anything is read, so any
            // adjustments it makes to the controls are what gets copied.
            CorrectSearchData();

            // ResetAll clears the previous search and SetBasic fills the common fields. Only after
            // that are the report-specific filters layered on.
            _searchCriteria.ResetAll();
            SetBasic();

            #region Set specified search parameters
            // Range rule, used the same way for item classes, customers and locations: the From
            // end is set only when something is selected. The To end is added only when it is also
            // selected and differs from From. Picking the same entry at both ends (for example
            // index 4 and index 4) therefore sets From alone.
            if (this.itemClassRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.ItemClassRangeFrom = this.itemClassRangeFromComboBox.ComboBox.SelectedItem as ItemClass;

                if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex > -1 && this.itemClassRangeFromComboBox.ComboBox.SelectedIndex != this.itemClassRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.ItemClassRangeTo = this.itemClassRangeToComboBox.ComboBox.SelectedItem as ItemClass;
                }
            }

            if (this.customerRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.CustomerRangeFrom = this.customerRangeFromComboBox.ComboBox.SelectedItem as Party;

                if (this.customerRangeToComboBox.ComboBox.SelectedIndex > -1 && this.customerRangeFromComboBox.ComboBox.SelectedIndex != this.customerRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.CustomerRangeTo = this.customerRangeToComboBox.ComboBox.SelectedItem as Party;
                }
            }

            if (this.divisionComboBox.ComboBox.SelectedIndex > -1)
                _searchCriteria.Division = this.divisionComboBox.ComboBox.SelectedItem as Division;

            // The part range is used only when the From text is non-empty. The To text is copied
            // trimmed even when it is empty.
            if (this.searchPartNumberFromTextBox.Text != string.Empty)
            {
                _searchCriteria.ItemRangeFrom = this.searchPartNumberFromTextBox.Text.Trim();
                _searchCriteria.ItemRangeTo = this.searchPartNumberToTextBox.Text.Trim();
            }

            _searchCriteria.ExactMatch = this.exactMatchCheckBox.IsChecked.Value;

            if (this.locationRangeFromComboBox.ComboBox.SelectedIndex > -1)
            {
                _searchCriteria.LocationRangeFrom = this.locationRangeFromComboBox.ComboBox.SelectedItem as Location;

                if (this.locationRangeToComboBox.ComboBox.SelectedIndex > -1 && this.locationRangeFromComboBox.ComboBox.SelectedIndex != this.locationRangeToComboBox.ComboBox.SelectedIndex)
                {
                    _searchCriteria.LocationRangeTo = this.locationRangeToComboBox.ComboBox.SelectedItem as Location;
                }
            }

            // These casts unbox SelectedValue straight to the enum types. Each of these combo
            // boxes must therefore have a selected value of the matching enum type.
            _searchCriteria.WorkOrderReleasedOptionsEnum = (SalesOrderDictionary.WorkOrderReleasedOptionsEnum)this.orderReleaseStatusComboBox.ComboBox.SelectedValue;
            _searchCriteria.POStatusOptionsEnum = (SalesOrderDictionary.POStatusOptionsEnum)this.poStatusComboBox.ComboBox.SelectedValue;

            // Up to four sort keys are passed in order, taken from the first to the fourth sort
            // combo.
            _searchCriteria.SalesOrderSortOptionsEnumOne = (SalesOrderDictionary.SalesOrderSortOptionsEnum)this.sortByComboBox1.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumTwo = (SalesOrderDictionary.SalesOrderSortOptionsEnum)this.sortByComboBox2.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumThree = (SalesOrderDictionary.SalesOrderSortOptionsEnum)this.sortByComboBox3.ComboBox.SelectedValue;
            _searchCriteria.SalesOrderSortOptionsEnumFour = (SalesOrderDictionary.SalesOrderSortOptionsEnum)this.sortByComboBox4.ComboBox.SelectedValue;

            _searchCriteria.SalesOrderViewOptionsEnum = (SalesOrderDictionary.SalesOrderViewOptionsEnum)this.viewOptionsComboBox.ComboBox.SelectedValue;
            #endregion
        }

        /// <summary>
        /// Builds the result view: a data grid inside a LorraniaGrid, inside a content control,
        /// inside a new dock window. The window is then placed in mainDockWindowGroup and selected.
        /// The grid actually shown comes from SetupLotDataGrid or SetupNonLotDataGrid, chosen by
        /// the SummaryByLots flag in _searchCriteria.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(DataTable displayData)
        {
            #region DataGrid
            LorraniaDataGrid dataGrid = new LorraniaDataGrid();
            dataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            dataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            dataGrid.Margin = new Thickness(10, 10, 10, 10);
            dataGrid.ItemsSource = displayData.DefaultView;
            dataGrid.Columns.Clear();

            //Resets the datagrid data from the search screens and checks on how should it be modified
            if (_searchCriteria.SummaryByLots)
            {
                // Lot summaries bind the grid directly to the raw DataTable view, with no
                // pivoting.
                dataGrid = SetupLotDataGrid();
                //Reseting the search results back to the passed in dataset and not to the summarybycustomer
                dataGrid.ItemsSource = displayData.DefaultView;
            }
            else
            {
                // Customer and part summaries get their columns from the unique period names in
                // GetColumnHeaders. Their rows are the booked and backlogged records built by
                // GetFilteredResults.
                dataGrid = SetupNonLotDataGrid(GetColumnHeaders(displayData));
                dataGrid.ItemsSource = GetFilteredResults(displayData);
            }

            
            // These handlers are attached to the grid returned by the setup call, which is the
            // instance placed in the window.
            dataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);

            dataGrid.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DataGrid_MouseDoubleClick);
            #endregion

            #region LorraniaGrid
            LorraniaGrid grid = new LorraniaGrid();
            grid.HorizontalAlignment = HorizontalAlignment.Stretch;
            grid.VerticalAlignment = VerticalAlignment.Stretch;
            grid.Children.Add(dataGrid);
            Grid.SetColumn(dataGrid, 0);
            Grid.SetRow(dataGrid, 0);
            #endregion

            #region LorraniaContentControl
            LorraniaContentControl contentControl = new LorraniaContentControl();
            contentControl.Content = grid;
            #endregion

            #region DockWindow
            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = contentControl;
            // A new tab is added when replace mode is off or when the group has no tabs to
            // replace.
            if (this.replaceCurrentWindowCheckBox.IsChecked.Value == false || this.mainDockWindowGroup.Items.Count == 0)
            {
                this.mainDockWindowGroup.Items.Add(dockWindow);
            }
            else
            {
                // In replace mode, the tab at the group's SelectedIndex is removed and the new
                // window is inserted at the same position.
                int selectedIndex = this.mainDockWindowGroup.SelectedIndex;
                this.mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                this.mainDockWindowGroup.Items.Insert(selectedIndex, dockWindow);
            }
            // The group, and its split panel parent if it is one, may be collapsed, for example
            // before any results exist. Both are made visible so the new window is shown.
            if (this.mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                this.mainDockWindowGroup.Visibility = System.Windows.Visibility.Visible;
            }
            LorraniaSplitPanel myParent = this.mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (myParent != null && myParent.Visibility == Visibility.Collapsed)
            {
                myParent.Visibility = System.Windows.Visibility.Visible;
            }

            // Selecting the new window and focusing its content brings the latest result to the
            // front.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();

            #endregion
            return dockWindow;
        }


        /// <summary>
        /// Derives the period column names by stripping "BackLogged" and "Booked" from matching
        /// column names. It stops at the first repeated name. For example, the columns Name,
        /// P1Booked, P2Booked, P1BackLogged, P2BackLogged give P1, P2: the scan ends on
        /// P1BackLogged because P1 is already listed.
        /// </summary>
        private List<string> GetColumnHeaders(DataTable dt)
        {
            List<string> columnHeaders = new List<string>();
            // The flag is never reset, so once it turns true the loop below ends. Only names
            // before the first repeat are collected.
            bool columnExists = false;


            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Columns that match neither word, such as Name or PartNumber, add no header.
                if (dt.Columns[i].ToString().Contains("BackLogged") || dt.Columns[i].ToString().Contains("Booked"))
                {
                    // Both words are removed, so the booked and backlogged versions of a period
                    // reduce to the same header text.
                    string cleanedValue = dt.Columns[i].ToString().Replace("BackLogged", string.Empty);
                    cleanedValue = cleanedValue.Replace("Booked", string.Empty);
                    foreach (string item in columnHeaders)
                    {
                        if (item == cleanedValue)
                        {
                            columnExists = true;
                            break;
                        }
                    }
                    if (!columnExists)
                        columnHeaders.Add(cleanedValue);
                }
                // The loop stops at the first repeat. It assumes every period appears once before
                // any name repeats, as happens when all booked columns come before the backlogged
                // ones.
                if (columnExists)
                    break;
            }

            return columnHeaders;
        }

    }
}
