/*
 * Part of the sales orders report window: it fills the fiscal calendar and saved filter criteria
 * combo boxes, resets the filter controls to their starting values, and sets which buttons are
 * enabled. SetupControls runs the base setup first and then SetControlDefaultValues, with
 * IsProcessing held true for the whole sequence. SetControlDefaultValues calls SetCalendarOptions
 * and afterwards clears the fiscal calendar and period selections. SetControlsStatus and
 * SetMainButtonsStatus adjust enabled states only: two dependent combo boxes are disabled, and the
 * print and work order buttons depend on how many result tabs are open.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;

using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.Report;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using DevComponents.WpfDock;

using CysaVio;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    public partial class SalesOrdersReport
    {

        #region AttributeHandling

        /// <summary>
        /// Chooses the fiscal calendar source by division. If _division is null, the cached list is
        /// used. If _division matches the current division, the cached list is also used. Only when
        /// _division is set and differs from the current division are that division's calendars
        /// queried.
        /// </summary>
        private void LoadFiscalCalendarComboBox()
        {
            if (_division == null || _division.Id != UserContext.CurrentDivision.Id)
            {
                // The manager is fetched here but only used when _division is not null.
                IFiscalCalendarManager fcalManager = ManagerFactory.GetInstance().GetManager<IFiscalCalendarManager>();
                ObservableCollection<FiscalCalendar> fiscalCalendarList = new ObservableCollection<FiscalCalendar>();

                if (_division != null)
                {
                    List<FiscalCalendar> fiscalCalendarList1 = fcalManager.FindAllByDivisionId(_division.Id);

                    // A null query result leaves the empty collection in place, so the combo box
                    // ends up with no items rather than keeping the previous list.
                    if (fiscalCalendarList1 != null)
                    {
                        fiscalCalendarList = new ObservableCollection<FiscalCalendar>(fiscalCalendarList1);
                    }
                }
                else
                {
                    fiscalCalendarList = CachedData.FiscalCalendarList;
                }

                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(fiscalCalendarList, fiscalCalendarComboBox.ComboBox);
            }
            else
            {
                GenericUtil<FiscalCalendar>.LoadComboBoxCachedData(CachedData.FiscalCalendarList,
                                                                   fiscalCalendarComboBox.ComboBox);
            }
            // Display and sort settings are applied after either branch, so both the cached list
            // and the queried list show and order by Description.
            fiscalCalendarComboBox.DisplayMemberPath = "Description";
            fiscalCalendarComboBox.ComboBox.Items.SortDescriptions.Add(
                new SortDescription("Description", ListSortDirection.Ascending));

        }
        #endregion AttributeHandling

        #region Initialize Method

        /// <summary>
        /// Clears ItemsSource first, so a null manager or a null query result leaves the saved
        /// criteria box empty instead of showing a stale list. The query uses a fixed key plus the
        /// current division and user ids.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;
            //Load combobox here
            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                List<ReportFilterCriteria> reportFilterCriteriaList = _reportFilterCriterialManager.FindByCondition("019001",
                                                                                                          UserContext.CurrentDivision.Id
                                                                                                          , UserContext.CurrentUser.Id);
                if (reportFilterCriteriaList != null)
                {
                    // Kept in the _reportFilterCriteria field as well as bound to the combo box.
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteriaList);
                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }
            IsProcessing = false;
        }

        protected override void SetupControls()
        {
            IsProcessing = true;

            // The base setup runs first, so the defaults below override anything it sets on the
            // same controls.
            base.SetupControls();

            SetControlDefaultValues();

            IsProcessing = false;
        }

        /// <summary>
        /// Resets every filter to its initial state. Index-based selections refer to positions in
        /// item lists loaded elsewhere, so they change meaning if those lists are reordered.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;
            predefinedCriterialComboBox.SelectedItem = null;

            customerRangeRadioButton.IsChecked = true;
            customerRangeFromComboBox.ComboBox.SelectedIndex = 0; // Note: First Business partner should always be ALL.
            // Selects the last item, so From/To covers the whole customer list. With 10 items this
            // is index 9; with no items it is -1, which clears the selection.
            customerRangeToComboBox.ComboBox.SelectedIndex = customerRangeToComboBox.ComboBox.Items.Count - 1;

            poStatusComboBox.ComboBox.SelectedIndex = 0;
            orderReleaseStatusComboBox.ComboBox.SelectedIndex = 0;

            summaryByLotsRadioButton.IsChecked = true;

            calendarOptionsNoneRadioButton.IsChecked = true;

            dateOptionsComboBox.ComboBox.SelectedIndex = 2;
            sortByComboBox1.ComboBox.SelectedIndex = 1;
            sortByComboBox2.ComboBox.SelectedIndex = 8;
            sortByComboBox3.ComboBox.SelectedIndex = 0;
            sortByComboBox4.ComboBox.SelectedIndex = 0;

            // The 0–99 range is set before Value, so the value of 0 falls inside it.
            expediterIntegerUpDown.MinValue = 0;
            expediterIntegerUpDown.MaxValue = 99;

            expediterIntegerUpDown.Value = 0;

            viewOptionsComboBox.ComboBox.SelectedIndex = 0;
            viewOptionsTextBox.Text = "";
            // Hidden keeps the text box's layout space, unlike Collapsed, so the surrounding
            // controls do not shift.
            viewOptionsTextBox.Visibility = System.Windows.Visibility.Hidden;

            catalogComboBox.ComboBox.SelectedIndex = -1;
            catalogCategoriesComboBox.ComboBox.SelectedIndex = -1;
            // The category box is cleared and disabled together with the catalog selection.
            catalogCategoriesComboBox.IsEnabled = false;

            itemClassRangeFromComboBox.ComboBox.SelectedIndex = -1;
            itemClassRangeToComboBox.ComboBox.SelectedIndex = -1;

            customerGroupRadioButton.IsChecked = false;
            customerGroupComboBox.ComboBox.SelectedIndex = -1;
            customerGroupComboBox.IsEnabled = false;

            dateRangePicker.StartDate = DateTime.Today;
            // AddMonths clamps to the last valid day. For example, the 31st of a month whose month
            // two later has 30 days ends on the 30th.
            dateRangePicker.EndDate = DateTime.Today.AddMonths(2);

            // Selecting by object requires the current division instance to match an item in the
            // combo box's list.
            divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;

            lineTypeIncludeRMACheckBox.IsChecked = false;
            salesOrderAllCheckBox.IsChecked = false;
            salesOrderClosedCheckBox.IsChecked = false;
            salesOrderHoldCheckBox.IsChecked = false;
            salesOrderProductionHoldCheckBox.IsChecked = false;
            // The defaults narrow the report to open orders, open lines, firm lots and standard
            // items.
            salesOrderOpenCheckBox.IsChecked = true;
            salesOrderLineAllCheckBox.IsChecked = false;
            salesOrderLineClosedCheckBox.IsChecked = false;
            salesOrderLineHoldCheckBox.IsChecked = false;
            salesOrderLineOpenCheckBox.IsChecked = true;
            salesOrderLineProductionHoldCheckBox.IsChecked = false;
            salesOrderLotAllCheckBox.IsChecked = false;
            salesOrderLotClosedHoldCheckBox.IsChecked = false;
            salesOrderLotFirmCheckBox.IsChecked = true;
            salesOrderLotForecastCheckBox.IsChecked = false;
            salesOrderLotPlannedCheckBox.IsChecked = false;
            lineTypeAllCheckBox.IsChecked = false;
            lineTypeCreditDebitCheckBox.IsChecked = false;
            lineTypeIncludeRMACheckBox.IsChecked = false;
            lineTypeMiscellaneousChargeCheckBox.IsChecked = false;
            lineTypeStandardItemCheckBox.IsChecked = true;

            exactMatchCheckBox.IsChecked = false;

            searchPartNumberFromTextBox.Text = string.Empty;
            searchPartNumberToTextBox.Text = string.Empty;

            locationRangeFromComboBox.ComboBox.SelectedIndex = -1;
            locationRangeToComboBox.ComboBox.SelectedIndex = -1;

            // Runs after calendarOptionsNoneRadioButton is checked, so it sees the None option.
            // The fiscal calendar and period are cleared after it returns.
            SetCalendarOptions();

            bookedCheckBox.IsChecked = false;
            backLoggedCheckBox.IsChecked = false;
            fiscalCalendarComboBox.ComboBox.SelectedIndex = -1;
            calendarPeriodComboBox.ComboBox.SelectedIndex = -1;


        }

        /// <summary>
        /// Re-disables the group and category boxes after the base status update, since both depend
        /// on other selections.
        /// </summary>
        protected override void SetControlsStatus()
        {
            base.SetControlsStatus();
            customerGroupComboBox.IsEnabled = false;
            catalogCategoriesComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Print and work order creation need at least one result tab in the main dock group. With
        /// zero tabs, both buttons are disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            int mainWindowTabItemCount = mainDockWindowGroup.Items.Count;
            printButton.IsEnabled = mainWindowTabItemCount > 0;
            createWorkOrderButton.IsEnabled = mainWindowTabItemCount > 0;
        }
        #endregion Initialize Method
    }
}
