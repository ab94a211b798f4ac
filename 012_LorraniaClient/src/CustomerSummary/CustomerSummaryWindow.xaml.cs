/*
 * Shows a customer summary for a party: contact fields bound to the party, a bill-to address
 * block, and a grid that merges open sales orders with invoice aging rows. Initialize fetches the
 * managers from ManagerFactory. SetBinding then calls LoadAddressDetailData, which reads
 * _addressManager directly, so Initialize must have run first. GetData reloads the party by Id,
 * and LoadControlsDataForOpenExist builds one list sorted by creation date before filling the grid
 * and rebuilding its columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Code;
using PriveVik;

namespace Lorrania.Client.CustomerSummary
{
  #region "Partial Class for the xaml"
  public partial class CustomerSummaryWindow : LorraniaMaintenanceDialogUserControl
  {
    #region Declarations
    private IAddressManager _addressManager;
    private ICustomerAgingManager _customerAgingManager;
    private IPartyManager _partyManager;
    private ISalesOrderManager _salesOrderManager;
    private ISalesOrderLineManager _salesOrderLineManager;
    #endregion

    #region Properties

    /// <summary>
    /// Returns null when WorkingData is not a Party. Both load methods read the party's Id through
    /// this property.
    /// </summary>
    private Party Party
    {
      get { return this.WorkingData as Party; }
      set { this.WorkingData = value; }
    }
    #endregion

    #region Constructors

    public CustomerSummaryWindow(Party party)
    {
      // The party is placed in EditData before InitializeComponent builds the controls.
      this.EditData = party;
      InitializeComponent();
    }
    #endregion

    #region Methods

    #region Initializations

    public override void Initialize()
    {
      // Each manager is fetched once here and kept in its field before base.Initialize runs.
      _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
      _customerAgingManager = ManagerFactory.GetInstance().GetManager<ICustomerAgingManager>();
      _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
      _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
      _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();

      base.Initialize();
    }
    #endregion

    #region Setup Controls

    protected override void SetupControlsForCreateNew()
    {
      nameTextBox.Focus();
      base.SetupControlsForCreateNew();
    }
    #endregion

    #region Binding

    protected override void SetBinding()
    {
      emailTextBox.SetBinding(TextBox.TextProperty, "Email");
      faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
      nameTextBox.SetBinding(TextBox.TextProperty, "Name");
      notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
      phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
      // This binds through the party's Term to its Description, which is a nested path.
      termTextBox.SetBinding(TextBox.TextProperty, "Term.Description");
      // The bill-to box is filled as plain text rather than bound, so it shows the address only as
      // of this call.
      LoadAddressDetailData();
    }
    #endregion

    #region UI Methods

    protected override void LoadControlsDataForOpenExist()
    {
      List<CustomerAging> customerAgingList = null;
      List<SalesOrder> salesOrderList = null;
      var customerSummaryOrderInformationList = new List<CustomerSummaryOrderInformation>();
      // Sales orders are only queried when the manager is present, and a null or empty result adds
      // no rows.
      if (_salesOrderManager != null)
      {
        salesOrderList = _salesOrderManager.FindForCustomerSummary(this.Party.Id);
      }
      if (salesOrderList != null && salesOrderList.Count > 0)
      {
        // The count is captured once in i. Each order becomes one row: a null number or create
        // date becomes an empty string, the due date is always empty, and Amount comes from a
        // separate FindOpenAmount query per order.
        for (Int32 i = salesOrderList.Count, j = 0; j < i; ++j)
        {
          SalesOrder salesOrder = salesOrderList[j];
          var customerSummaryOrderInformation = new CustomerSummaryOrderInformation();
          customerSummaryOrderInformation.Type = "Sales Order";
          customerSummaryOrderInformation.Number = salesOrder.SalesOrderNumber.HasValue ? salesOrder.SalesOrderNumber.ToString() : String.Empty;
          customerSummaryOrderInformation.CreateDate = salesOrder.CreateDate.HasValue ? salesOrder.CreateDate.Value.ToShortDateString() : String.Empty;
          customerSummaryOrderInformation.DueDate = String.Empty;
          customerSummaryOrderInformation.Amount = _salesOrderLineManager.FindOpenAmount(salesOrder.Id);

          customerSummaryOrderInformationList.Add(customerSummaryOrderInformation);
        }
      }

      if (_customerAgingManager != null)
      {
        customerAgingList = _customerAgingManager.FindForCustomerSummary(this.Party.Id);
      }
      if (customerAgingList != null && customerAgingList.Count > 0)
      {
        // Aging entries become Invoice rows in the same way, with the InvoiceFK value as the
        // number and the entry's own due date.
        for (Int32 i = customerAgingList.Count, j = 0; j < i; ++j)
        {
          CustomerAging customerAging = customerAgingList[j];
          var customerSummaryOrderInformation = new CustomerSummaryOrderInformation();
          customerSummaryOrderInformation.Type = "Invoice";
          customerSummaryOrderInformation.Number = customerAging.InvoiceFK.HasValue ? customerAging.InvoiceFK.ToString() : String.Empty;
          customerSummaryOrderInformation.CreateDate = customerAging.DateStamp.HasValue ? customerAging.DateStamp.Value.ToShortDateString() : String.Empty;
          customerSummaryOrderInformation.DueDate = customerAging.DueDate.HasValue ? customerAging.DueDate.Value.ToShortDateString() : String.Empty;
          // Amount is gross minus applied, with null treated as 0. For example, gross 200 and
          // applied 50 give 150, and gross 200 with no applied amount gives 200.
          customerSummaryOrderInformation.Amount = (customerAging.GrossAmount.HasValue ? customerAging.GrossAmount.Value : 0) - (customerAging.AppliedAmount.HasValue ? customerAging.AppliedAmount.Value : 0);

          customerSummaryOrderInformationList.Add(customerSummaryOrderInformation);
        }
      }

      if (customerSummaryOrderInformationList.Count > 0)
      {
        // The CreateDate strings are parsed back to dates for sorting. ToShortDateString and
        // DateTime.Parse both use the current culture, so the text round-trips. Empty dates sort
        // first as MinValue, and OrderBy is stable, so rows with the same date keep sales orders
        // ahead of invoices.
        customerSummaryOrderInformationList = customerSummaryOrderInformationList.OrderBy(c => String.IsNullOrEmpty(c.CreateDate) ? DateTime.MinValue : DateTime.Parse(c.CreateDate)).ToList();
      }
      LoadOpenOrdersDataGrid(customerSummaryOrderInformationList);
    }

    private void LoadOpenOrdersDataGrid(List<CustomerSummaryOrderInformation> customerSummaryOrderInformationList)
    {
      // Clearing ItemsSource first makes the grid drop its old items even if the same list
      // instance is passed again.
      openOrdersDataGrid.ItemsSource = null;
      openOrdersDataGrid.ItemsSource = customerSummaryOrderInformationList;

      SetupOpenOrdersDataGrid();
    }

    private void SetupOpenOrdersDataGrid()
    {
      // The columns are cleared and rebuilt on every load, so repeated loads do not stack
      // duplicate columns. The column counter places them in the order Type, Number, CreateDate,
      // DueDate, Amount.
      openOrdersDataGrid.Columns.Clear();
      var column = 0;
      LorraniaDataGridTextColumn typeDataGridTextColumn = new LorraniaDataGridTextColumn();
      typeDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
      typeDataGridTextColumn.ColumnMode = ColumnMode.None;
      typeDataGridTextColumn.Binding = new Binding("Type");
      typeDataGridTextColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      openOrdersDataGrid.Columns.Insert(column, typeDataGridTextColumn);
      column++;
      LorraniaDataGridTextColumn numberDataGridTextColumn = new LorraniaDataGridTextColumn();
      numberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number"));
      numberDataGridTextColumn.ColumnMode = ColumnMode.None;
      numberDataGridTextColumn.Binding = new Binding("Number");
      numberDataGridTextColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      openOrdersDataGrid.Columns.Insert(column, numberDataGridTextColumn);
      column++;
      LorraniaDataGridTextColumn createDateDataGridTextColumn = new LorraniaDataGridTextColumn();
      createDateDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
      createDateDataGridTextColumn.ColumnMode = ColumnMode.None;
      createDateDataGridTextColumn.Binding = new Binding("CreateDate");
      createDateDataGridTextColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      openOrdersDataGrid.Columns.Insert(column, createDateDataGridTextColumn);
      column++;
      LorraniaDataGridTextColumn dueDateDataGridTextColumn = new LorraniaDataGridTextColumn();
      dueDateDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
      dueDateDataGridTextColumn.ColumnMode = ColumnMode.None;
      dueDateDataGridTextColumn.Binding = new Binding("DueDate");
      dueDateDataGridTextColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      openOrdersDataGrid.Columns.Insert(column, dueDateDataGridTextColumn);
      column++;
      LorraniaDataGridCurrencyColumn amountDataGridCurrencyColumn = new LorraniaDataGridCurrencyColumn();
      amountDataGridCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount"));
      amountDataGridCurrencyColumn.ColumnMode = ColumnMode.None;
      amountDataGridCurrencyColumn.Binding = new Binding("Amount");
      // This gives thousands separators and two decimals, so 1234.5 shows as 1,234.50.
      amountDataGridCurrencyColumn.FormatString = "#,##0.00";
      amountDataGridCurrencyColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
      openOrdersDataGrid.Columns.Insert(column, amountDataGridCurrencyColumn);
      column++;
    }

    /// <summary>
    /// Builds the bill-to text as separate lines: Address1, Address2, AddressAlt, then one city
    /// line, skipping any part that is null or empty.
    /// </summary>
    void LoadAddressDetailData()
    {
      string addressText = String.Empty;

      //load bill to address info
      Address address = _addressManager.FindFirstBillingAddressByPartyId(this.Party.Id);
      // With no billing address, the box is set to an empty string.
      if (address != null)
      {
        if (address.Address1 != null &&
            !(address.Address1.Length == 0))
        {
          addressText += address.Address1;
        }
        if (address.Address2 != null &&
            !(address.Address2.Length == 0))
        {
          addressText += "\n" + address.Address2;
        }
        if (address.AddressAlt != null &&
            !(address.AddressAlt.Length == 0))
        {
          addressText += "\n" + address.AddressAlt;
        }
        // City, state code and zip are joined as City, ST Zip. For example, Springfield, IL and
        // 62701 give Springfield, IL 62701. The line is added only if at least one part is
        // present.
        String cityStateZip = String.Empty;
        if (address.City != null &&
            !(address.City.Length == 0))
        {
          cityStateZip += address.City;
        }
        if (address.State != null &&
            address.State.Code != null &&
            !(address.State.Code.Length == 0))
        {
          cityStateZip += ", " + address.State.Code;
        }
        if (address.ZipCode != null &&
            !(address.ZipCode.Length == 0))
        {
          cityStateZip += " " + address.ZipCode;
        }
        if (cityStateZip.Length > 0)
        {
          addressText += "\n" + cityStateZip;
        }
      }

      //load address textboxes
      billToTextBox.Text = addressText;
    }
    #endregion

    #region "Data"

    protected override BusinessEntityBase GetData(BusinessEntityBase workingData)
    {
      // Returns null when the party manager is missing or workingData is not a Party; otherwise it
      // returns the Party that the manager finds by Id.
      Party getParty = null;
      if (_partyManager != null)
      {
        Party party = workingData as Party;
        if (party != null)
        {
          getParty = _partyManager.FindById(party.Id);
        }
      }

      return getParty;
    }
    #endregion

    #endregion
  }
  #endregion
}
