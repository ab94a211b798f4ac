/*
 * Subscribes the sales-orders report's controls to their handlers once the control has
 * initialized. OnInitialized runs the base initialization and then ConnectEventHandlers, which
 * attaches handlers area by area: navigation pane, saved criteria, customer, statuses, line type,
 * date and view, item, catalog and division, summary, calendar, expand/collapse and action
 * buttons. Handlers reached through base are inherited from LorraniaQueryWindowUserControl, and
 * the rest belong to this class. Within a group, several check boxes or radio buttons often share
 * one handler.
 */
using Lorrania.Client.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.SalesOrders
{
  public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
  {
    /// <summary>
    /// Every subscription dereferences a named control field, so those fields must be assigned by
    /// the time initialization is raised; a null field would make its += throw
    /// NullReferenceException.
    /// </summary>
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
      // Runs once per instance; a second call would add every handler again and each event would
      // then invoke it twice.
      this.ConnectEventHandlers();
    }

    /// <summary>
    /// Only Checked is subscribed for check boxes and radio buttons, so clearing one raises nothing
    /// wired here.
    /// </summary>
    private void ConnectEventHandlers()
    {
      // Navigation
      this.navigationPane.SizeChanged += new SizeChangedEventHandler(this.NavigationPane_SizeChanged);
      this.searchCriteriaNavigationPane.Collapsed += new RoutedEventHandler(this.SearchCriteriaNavigationPane_Collapsed);
      this.searchCriteriaNavigationPane.Expanded += new RoutedEventHandler(this.SearchCriteriaNavigationPane_Expanded);

      // Predefined criteria
      this.predefinedCriterialComboBox.SelectionChanged += new SelectionChangedEventHandler(this.PredefinedCriterialComboBox_SelectionChanged);
      // New, Save, Save As and Delete for saved criteria use inherited handlers, so their
      // behaviour comes from the base window.
      this.newButton.Click += new RoutedEventHandler(base.NewButton_Click);
      this.saveButton.Click += new RoutedEventHandler(base.SaveButton_Click);
      this.saveAsButton.Click += new RoutedEventHandler(base.SaveAsButton_Click);
      this.deleteButton.Click += new RoutedEventHandler(base.DeleteButton_Click);

      // Customer
      this.customerRangeRadioButton.Checked += new RoutedEventHandler(this.CustomerRangeRadioButton_Checked);
      this.customerGroupRadioButton.Checked += new RoutedEventHandler(this.CustomerGroupRadioButton_Checked);

      // Order status
      this.salesOrderAllCheckBox.Checked += new RoutedEventHandler(this.SalesOrderAllCheckBox_Checked);
      // The four order-status boxes share one handler, separate from the All box's handler; the
      // same split repeats for line status, delivery status and line type.
      this.salesOrderOpenCheckBox.Checked += new RoutedEventHandler(this.OrderCheckBox_Checked);
      this.salesOrderHoldCheckBox.Checked += new RoutedEventHandler(this.OrderCheckBox_Checked);
      this.salesOrderProductionHoldCheckBox.Checked += new RoutedEventHandler(this.OrderCheckBox_Checked);
      this.salesOrderClosedCheckBox.Checked += new RoutedEventHandler(this.OrderCheckBox_Checked);

      // Line status
      this.salesOrderLineAllCheckBox.Checked += new RoutedEventHandler(this.SalesOrderLineAllCheckBox_Checked);
      this.salesOrderLineOpenCheckBox.Checked += new RoutedEventHandler(this.LineCheckBox_Checked);
      this.salesOrderLineHoldCheckBox.Checked += new RoutedEventHandler(this.LineCheckBox_Checked);
      this.salesOrderLineProductionHoldCheckBox.Checked += new RoutedEventHandler(this.LineCheckBox_Checked);
      this.salesOrderLineClosedCheckBox.Checked += new RoutedEventHandler(this.LineCheckBox_Checked);

      // Delivery status
      this.salesOrderLotAllCheckBox.Checked += new RoutedEventHandler(this.SalesOrderLotAllCheckBox_Checked);
      this.salesOrderLotFirmCheckBox.Checked += new RoutedEventHandler(this.LotCheckBox_Checked);
      this.salesOrderLotForecastCheckBox.Checked += new RoutedEventHandler(this.LotCheckBox_Checked);
      this.salesOrderLotPlannedCheckBox.Checked += new RoutedEventHandler(this.LotCheckBox_Checked);
      this.salesOrderLotClosedHoldCheckBox.Checked += new RoutedEventHandler(this.LotCheckBox_Checked);

      // Line type
      this.lineTypeAllCheckBox.Checked += new RoutedEventHandler(this.LineTypeAllCheckBox_Checked);
      this.lineTypeStandardItemCheckBox.Checked += new RoutedEventHandler(this.LineTypeCheckBox_Checked);
      this.lineTypeIncludeRMACheckBox.Checked += new RoutedEventHandler(this.LineTypeCheckBox_Checked);
      this.lineTypeMiscellaneousChargeCheckBox.Checked += new RoutedEventHandler(this.LineTypeCheckBox_Checked);
      this.lineTypeCreditDebitCheckBox.Checked += new RoutedEventHandler(this.LineTypeCheckBox_Checked);

      // Date and view options
      this.dateOptionsComboBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(this.DateOptionsComboBox_SelectionChanged));
      // AddHandler with the routed SelectionChanged event subscribes the same handler as += would;
      // catalog and division below are wired the same way.
      this.viewOptionsComboBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(this.ViewOptionsComboBox_SelectionChanged));

      // Item
      this.searchPartNumberFromTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.SearchPartNumberFromTextBox_KeyDown);
      // The From part number box also reacts to key presses, while the From and To search buttons
      // each get their own handler.
      this.searchItemFromButton.Click += new RoutedEventHandler(this.SearchItemFromButton_Click);
      this.searchItemToButton.Click += new RoutedEventHandler(this.SearchItemToButton_Click);

      // Catalog and division
      this.catalogComboBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(this.CatalogComboBox_SelectionChanged));
      this.divisionComboBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(this.DivisionComboBox_SelectionChanged));

      // Summary by
      this.summaryByLotsRadioButton.Checked += new RoutedEventHandler(this.TypeOptionsCheckBox_Checked);
      // The three summary options share one handler, raised for whichever option becomes checked;
      // the calendar options below follow the same pattern.
      this.summaryByCustomerRadioButton.Checked += new RoutedEventHandler(this.TypeOptionsCheckBox_Checked);
      this.summaryByPartRadioButton.Checked += new RoutedEventHandler(this.TypeOptionsCheckBox_Checked);

      // Calendar
      this.calendarOptionsNoneRadioButton.Checked += new RoutedEventHandler(this.CalendarOptionsRadioButton_Checked);
      this.calendarOptionsFiscalRadioButton.Checked += new RoutedEventHandler(this.CalendarOptionsRadioButton_Checked);
      this.calendarOptionsPeriodRadioButton.Checked += new RoutedEventHandler(this.CalendarOptionsRadioButton_Checked);

      // Expand / collapse
      this.collapseAllLabel.MouseDown += new System.Windows.Input.MouseButtonEventHandler(base.CollapseAllLabel_MouseDown);
      // Expand-all and collapse-all are labels, so MouseDown triggers them instead of Click; both
      // use inherited handlers.
      this.expandAllLabel.MouseDown += new System.Windows.Input.MouseButtonEventHandler(base.ExpandAllLabel_MouseDown);

      // Buttons
      this.searchButton.Click += new RoutedEventHandler(base.SearchButton_Click);
      this.printButton.Click += new RoutedEventHandler(base.PrintButton_Click);
      // Creating a work order is the only action button here with a handler of this class; search,
      // print and close are inherited.
      this.createWorkOrderButton.Click += new RoutedEventHandler(this.CreateWorkOrderButton_Click);
      this.closeButton.Click += new RoutedEventHandler(base.CloseButton_Click);
    }
  }
}
