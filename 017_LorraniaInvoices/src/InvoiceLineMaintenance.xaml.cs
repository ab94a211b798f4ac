/*
 * Drives a WPF dialog that shows and edits a single invoice line, filling in the hooks of the base
 * maintenance control for loading, binding, enabling controls and validating the save. Managers
 * are fetched in Initialize, and every later database call goes through them. The shared
 * IsProcessing flag is raised around programmatic updates, and the selection and value handlers
 * return early while it is set, so code-driven changes do not re-trigger recalculation or
 * overwrite state. Serial numbers are loaded lazily the first time their tab gets focus, and are
 * saved straight through the serial-number manager as each one is added, edited or unlinked, apart
 * from the save of the line itself. Kit components are edited on a copy of the line in a separate
 * window, and changed kits are saved as soon as that window returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Invoices.Util;
using Lorrania.Resources;

namespace Lorrania.Invoices
{
  /// <summary>
  /// Interaction logic for InvoiceLineMaintenance.xaml
  /// </summary>
  public partial class InvoiceLineMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
  {
    #region Service Managers

    /// <summary>
    /// Manager references stay null until Initialize runs; GetData and the serial-number save
    /// helpers check some of them for null before use.
    /// </summary>
    private IInvoiceLineManager _invoiceLineManager = null;
    private IInvoiceManager _invoiceManager = null;
    private IItemInventoryLocationManager _itemInventoryLocationManager = null;
    private IItemSerialNumberManager _itemSerialNumberManager = null;
    private IItemManager _itemManager = null;
    private IKitManager _kitManager = null;

    #endregion

    #region Private Properties

    /// <summary>
    /// Typed view over the base WorkingData. The getter uses an 'as' cast, so it yields null when
    /// WorkingData is not an InvoiceLine. It does not read the EditData handed to the constructor.
    /// </summary>
    private InvoiceLine InvoiceLine
    {
      get
      {
        return this.WorkingData as InvoiceLine;
      }

      set
      {
        base.WorkingData = value;
      }
    }

    /// <summary>
    /// Holds the same list instance the caller passed by ref, so entries added to it can be seen by
    /// the caller.
    /// </summary>
    private List<ActivityLog> _activityLogs;
    /// <summary>
    /// Controls which controls and buttons are enabled: Empty disables editing, and Edit turns on
    /// the reset and serial-number buttons.
    /// </summary>
    private FileMode _mode = FileMode.Empty;
    private Invoice _invoice = null;
    /// <summary>
    /// Item of the line, reloaded through the item manager when an existing line is opened; the
    /// price search and the kit button visibility read it.
    /// </summary>
    private Item _item = null;
    private DateTime _date = DateTime.MinValue;
    private InvoicePermissions _invoicePermissions=null;
    private String _originalRevision = String.Empty;
    /// <summary>
    /// Serial number currently selected in the list view; the edit and delete actions work on this
    /// instance.
    /// </summary>
    private ItemSerialNumber _itemSerialNumber = null;
    /// <summary>
    /// Set after the first load so the serial-number tab queries the database only once per dialog
    /// instance.
    /// </summary>
    private Boolean _itemSerialNumberLoad = false;
    #endregion

    #region Constructors

    public InvoiceLineMaintenance(InvoiceLine invoiceLine, Invoice invoice, FileMode mode, InvoicePermissions permissions, ref List<ActivityLog> logs)
    {           
      // The line is stored as EditData before InitializeComponent builds the XAML controls.
      base.EditData = invoiceLine;
      _invoice = invoice;
      _mode = mode;
      _invoicePermissions = permissions;

      // The reference is kept rather than copied, so the dialog and its caller share one activity
      // log list.
      _activityLogs = logs;
    
      this.InitializeComponent();
    }

    #endregion

    #region Initialization Methods

    public override void Initialize()
    {
      // Each manager comes from the shared factory; Initialize has to run before any method that
      // uses them, because until then they are null.
      _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
      _invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
      _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
      _itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();
      _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
      _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();

      // The base initialization is called after the managers are in place, so base hooks that
      // reach GetData can already query the line manager.
      base.Initialize();
    }

    protected override void LoadControlsData()
    {
      // Fills the general ledger, unit of measure and certification combo boxes from cached data
      // before the base class continues loading.
      this.LoadGeneralLedgerComboBoxData();
      this.LoadUnitOfMessureComboBoxData();
      this.LoadCertificationComboBoxesData();
      base.LoadControlsData();
    }

    private void LoadGeneralLedgerComboBoxData()
    {
      // Raising IsProcessing keeps selection handlers quiet while the combo box items are
      // replaced.
      base.IsProcessing = true;

      // Keeps only accounts from the current division whose account type has code "011"; accounts
      // with no type are skipped to avoid a null dereference on Code.
      List<GeneralLedgerAccount> accounts = CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(generaLedgerAccount1 => generaLedgerAccount1.GeneralLedgerAccountType != null && generaLedgerAccount1.GeneralLedgerAccountType.Code == "011").ToList();
      ObservableCollection<GeneralLedgerAccount> generalLedgerAccounts = new ObservableCollection<GeneralLedgerAccount>(accounts);

      // The filtered list is wrapped in an ObservableCollection before it is handed to the shared
      // combo box loader.
      GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(generalLedgerAccounts, this.generalLedgerComboBox);
      this.SetupGeneralLedgerComboBox();

      base.IsProcessing = false;
    }

    private void SetupGeneralLedgerComboBox()
    {
      // The combo box shows the account description when closed, and a two-column grid of number
      // and description in its drop-down.
      this.generalLedgerComboBox.DisplayMemberPath = "Description";

      this.generalLedgerComboBox.Columns.Clear();
      // Running insert index, so the columns appear in the order they are created: account number
      // first, then description.
      Int32 i = 0;

      LorraniaDataGridTextColumn fieldnumber1Column = new LorraniaDataGridTextColumn();
      fieldnumber1Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
      fieldnumber1Column.ColumnMode = ColumnMode.ReadOnly;
      fieldnumber1Column.Binding = new System.Windows.Data.Binding("AccountNumber");
      fieldnumber1Column.Width = DataGridLength.Auto;
      this.generalLedgerComboBox.Columns.Insert(i, fieldnumber1Column);
      i++;

      LorraniaDataGridTextColumn fieldnumber2Column = new LorraniaDataGridTextColumn();
      fieldnumber2Column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
      fieldnumber2Column.ColumnMode = ColumnMode.ReadOnly;
      fieldnumber2Column.Binding = new System.Windows.Data.Binding("Description");
      fieldnumber2Column.Width = DataGridLength.Auto;
      this.generalLedgerComboBox.Columns.Insert(i, fieldnumber2Column);
      i++;

      // Sorting by AccountNumber orders the drop-down rows by number, not by the displayed
      // description.
      this.generalLedgerComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
    }

    private void LoadUnitOfMessureComboBoxData()
    {
      base.IsProcessing = true;
      // Unit of measure sets come straight from the cache, with no filtering, and are shown and
      // sorted by Name.
      GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMessureComboBox);
      this.unitOfMessureComboBox.DisplayMemberPath = "Name";
      this.unitOfMessureComboBox.Sort("Name", ListSortDirection.Ascending);
      base.IsProcessing = false;
    }

    private void LoadCertificationComboBoxesData()
    {
      base.IsProcessing = true;

      // All three certification combo boxes get the same cached certification type list in one
      // call.
      ComboBox[] comboBoxes = new ComboBox[] { this.hardwareCertificationsComboBox, this.materialCertificationsComboBox, this.outsideProcessingCertificationComboBox };
      GenericUtil<CertificationType>.LoadComboBoxCachedData(CachedData.CertificationTypeList, comboBoxes);

      this.hardwareCertificationsComboBox.DisplayMemberPath = "Description";
      // Each certification box displays Description but sorts by Code, so the visible text may not
      // look alphabetical.
      this.hardwareCertificationsComboBox.Sort("Code", ListSortDirection.Ascending);

      this.materialCertificationsComboBox.DisplayMemberPath = "Description";
      this.materialCertificationsComboBox.Sort("Code", ListSortDirection.Ascending);

      this.outsideProcessingCertificationComboBox.DisplayMemberPath = "Description";
      this.outsideProcessingCertificationComboBox.Sort("Code", ListSortDirection.Ascending);

      base.IsProcessing = false;
    }

    protected override void SetBinding()
    {
      // These path-only bindings resolve against the control's data context, so the paths name
      // InvoiceLine properties such as Item.Description or Quote.QuoteNumber.
      this.typeLabel1.SetBinding(Label.ContentProperty, "InvoiceLineItemType.Description");
      this.lineReferenceNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LineReferenceNumber");
      // The general ledger and unit of measure boxes bind SelectedItem, so the bound object has to
      // be one of the instances loaded into the box.
      this.generalLedgerComboBox.SetBinding(ComboBox.SelectedItemProperty, "GeneralLedgerAccount");
      this.jobNumberTextBox.SetBinding(TextBox.TextProperty, "JobNumber");
      this.promiseDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "PromiseDate");
      this.purchaseOrderNumberTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
      this.dueDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
      this.quoteNumberTextBox.SetBinding(TextBox.TextProperty, "Quote.QuoteNumber");
      this.nonCommissionableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "NonCommissionable");
      this.taxableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Taxable");
      this.lotPriceCheckBox.SetBinding(CheckBox.IsCheckedProperty, "LotPrice");

      this.searchPartNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
      this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
      this.customDescriptionTextBox.SetBinding(TextBox.TextProperty, "CustomDescription");
      this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");

      this.stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
      this.stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
      this.quantityShippedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
      this.unitOfMessureComboBox.SetBinding(ComboBox.SelectedItemProperty, "UnitOfMeasureSet");
      this.vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
      this.costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
      this.priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
      this.msrpTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MSRP");
      this.extendedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedAmount");
      this.priorityTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Priority");

      // Inventory figures are read through the line's Item, so they show only when the line
      // carries an Item with its inventory loaded.
      this.quantityOnHandTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.ItemInventory.QuantityOnHand");
      this.quantityDemandTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.ItemInventory.QuantityDemand");
      this.quantityWorkInProcessTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.QuantityWorkInProcess");

      this.rMANumberTextBox.SetBinding(TextBox.TextProperty, "RMANumber");
      this.rMAReturnNumberTextBox.SetBinding(TextBox.TextProperty, "RMAReturnNumber");
      this.creditNumberTextBox.SetBinding(TextBox.TextProperty, "CreditNumber");
      this.memoInvoiceNumberTextBox.SetBinding(TextBox.TextProperty, "MemoInvoiceNumber");

      this.salesTax1TextBox.SetBinding(TextBox.TextProperty, "SalesTax1Name");
      this.salesTax2TextBox.SetBinding(TextBox.TextProperty, "SalesTax2Name");
      this.salesTax3TextBox.SetBinding(TextBox.TextProperty, "SalesTax3Name");
      this.salesTax4TextBox.SetBinding(TextBox.TextProperty, "SalesTax4Name");

      this.salesTaxType1TextBox.SetBinding(TextBox.TextProperty, "SalesTaxType1Description");
      this.salesTaxType2TextBox.SetBinding(TextBox.TextProperty, "SalesTaxType2Description");
      this.salesTaxType3TextBox.SetBinding(TextBox.TextProperty, "SalesTaxType3Description");
      this.salesTaxType4TextBox.SetBinding(TextBox.TextProperty, "SalesTaxType4Description");

      this.salesTaxPercentage1TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax1Rate");
      this.salesTaxPercentage2TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax2Rate");
      this.salesTaxPercentage3TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax3Rate");
      this.salesTaxPercentage4TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalesTax4Rate");

      // The certification boxes bind SelectedValue instead of SelectedItem, so the line holds a
      // value rather than the CertificationType object.
      this.hardwareCertificationsComboBox.SetBinding(ComboBox.SelectedValueProperty, "HardwareCertification");
      this.materialCertificationsComboBox.SetBinding(ComboBox.SelectedValueProperty, "MaterialCertification");
      this.outsideProcessingCertificationComboBox.SetBinding(ComboBox.SelectedValueProperty, "OutsideProcessingCertification");
      this.certificationOfPerformanceRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationOfPerformanceRequired");
      this.hardwareApprovedSupplierRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "HardwareApprovedSupplierRequired");
      this.materialApprovedSupplierRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MaterialApprovedSupplierRequired");
      this.outsideProcessingCertificationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "OutsideProcessingApprovedSupplierRequired");
      this.requiredSourceCheckBox.SetBinding(CheckBox.IsCheckedProperty, "RequiresSource");

      this.notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
      this.shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");

      // When the division parameter leaves ShowAllItemsAcrossDivisions unset (null), item lookups
      // default to including all divisions.
      base.ItemIncludeAllDivisions = this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions ?? true;
    }

    protected override void SetControlsStatus()
    {
      // In Empty mode every editable control and the OK button are disabled, so the line can only
      // be viewed.
      if (_mode == FileMode.Empty)
      {
        this.lineReferenceNumberTextBox.IsEnabled = false;
        this.generalLedgerComboBox.IsEnabled = false;
        this.dueDatePicker.IsEnabled = false;
        this.lotPriceCheckBox.IsEnabled = false;
        this.nonCommissionableCheckBox.IsEnabled = false;
        this.taxableCheckBox.IsEnabled = false;

        this.revisionTextBox.IsEnabled = false;
        this.stockLengthTextBox.IsEnabled = false;
        this.stockWidthTextBox.IsEnabled = false;
        this.quantityShippedTextBox.IsEnabled = false;
        this.unitOfMessureComboBox.IsEnabled = false;
        this.vendorUnitTextBox.IsEnabled = false;

        this.rMANumberTextBox.IsEnabled = false;
        this.rMAReturnNumberTextBox.IsEnabled = false;
        this.creditNumberTextBox.IsEnabled = false;
        this.memoInvoiceNumberTextBox.IsEnabled = false;

        this.priceTextBox.IsEnabled = false;
        this.searchPriceButton.IsEnabled = false;
        this.customDescriptionTextBox.IsEnabled = false;

        this.salesTaxPercentage1TextBox.IsEnabled = false;
        this.salesTaxPercentage2TextBox.IsEnabled = false;
        this.salesTaxPercentage3TextBox.IsEnabled = false;
        this.salesTaxPercentage4TextBox.IsEnabled = false;

        this.hardwareCertificationsComboBox.IsEnabled = false;
        this.materialCertificationsComboBox.IsEnabled = false;
        this.outsideProcessingCertificationComboBox.IsEnabled = false;
        this.certificationOfPerformanceRequiredCheckBox.IsEnabled = false;
        this.hardwareApprovedSupplierRequiredCheckBox.IsEnabled = false;
        this.materialApprovedSupplierRequiredCheckBox.IsEnabled = false;
        this.outsideProcessingCertificationCheckBox.IsEnabled = false;
        this.requiredSourceCheckBox.IsEnabled = false;

        this.shippingNotesTextBox.IsEnabled = false;
        this.notesTextBox.IsEnabled = false;

        this.okButton.IsEnabled = false;
      }
      else
      {
        // Editing is allowed only when the invoice has a status, that status code is not "004",
        // and the modify privilege is true. A null privilege counts as false. For example, status
        // "001" with privilege true gives enabled; status "004", or no status, gives disabled no
        // matter the privilege.
        Boolean enabled = _invoice.InvoiceStatus != null && _invoice.InvoiceStatus.Code != "004" ? (_invoicePermissions.InvoiceMaintenance.ModifyPrivilege ?? false) : false;
        
        this.lineReferenceNumberTextBox.IsEnabled = enabled;
        this.dueDatePicker.IsEnabled = enabled;
        this.lotPriceCheckBox.IsEnabled = enabled;
        this.nonCommissionableCheckBox.IsEnabled = enabled;
        this.taxableCheckBox.IsEnabled = enabled;
        this.customDescriptionTextBox.IsEnabled = enabled;

        this.generalLedgerComboBox.IsEnabled = enabled;
        this.revisionTextBox.IsEnabled = enabled;
        this.stockLengthTextBox.IsEnabled = enabled;
        this.stockWidthTextBox.IsEnabled = enabled;
        this.quantityShippedTextBox.IsEnabled = enabled;
        this.unitOfMessureComboBox.IsEnabled = enabled;
        this.vendorUnitTextBox.IsEnabled = enabled;

        this.priceTextBox.IsEnabled = enabled;
        this.searchPriceButton.IsEnabled = enabled;

        // If the line has no item type, the four RMA and credit fields are not touched here and
        // keep whatever state the XAML gave them.
        if (InvoiceLine.InvoiceLineItemType != null)
        {
          // Return lines follow the same enabled flag as the other fields for their RMA, return,
          // credit and memo numbers.
          if (InvoiceLine.InvoiceLineItemType.Code == "002") // Return
          {
            this.rMANumberTextBox.IsEnabled = enabled;
            this.rMAReturnNumberTextBox.IsEnabled = enabled;
            this.creditNumberTextBox.IsEnabled = enabled;
            this.memoInvoiceNumberTextBox.IsEnabled = enabled;
          }
          else
          {
            // Lines that are not returns keep these fields enabled but read-only, so their values
            // can still be selected and copied.
            this.rMANumberTextBox.IsReadOnly = true;
            this.rMAReturnNumberTextBox.IsReadOnly = true;
            this.creditNumberTextBox.IsReadOnly = true;
            this.memoInvoiceNumberTextBox.IsReadOnly = true;
          }
        }

        this.salesTaxPercentage1TextBox.IsEnabled = enabled;
        this.salesTaxPercentage2TextBox.IsEnabled = enabled;
        this.salesTaxPercentage3TextBox.IsEnabled = enabled;
        this.salesTaxPercentage4TextBox.IsEnabled = enabled;

        this.hardwareCertificationsComboBox.IsEnabled = enabled;
        this.materialCertificationsComboBox.IsEnabled = enabled;
        this.outsideProcessingCertificationComboBox.IsEnabled = enabled;
        this.certificationOfPerformanceRequiredCheckBox.IsEnabled = enabled;
        this.materialApprovedSupplierRequiredCheckBox.IsEnabled = enabled;
        this.hardwareApprovedSupplierRequiredCheckBox.IsEnabled = enabled;
        this.outsideProcessingCertificationCheckBox.IsEnabled = enabled;
        this.requiredSourceCheckBox.IsEnabled = enabled;

        this.shippingNotesTextBox.IsEnabled = enabled;
        this.notesTextBox.IsEnabled = enabled;

        // The OK button shares the enabled flag, so a line that cannot be edited cannot be saved
        // from this dialog either.
        this.okButton.IsEnabled = enabled;
      }
    }

    protected override void SetMainButtonsStatus()
    {
      // The reset and serial-number buttons work only in Edit mode; every other mode disables all
      // four.
      if (_mode == FileMode.Edit)
      {
        this.resetButton.IsEnabled = base.IsEdit;
        // Add stays enabled until the serial count matches the quantity, or while the quantity is
        // null. For example, quantity 3 with 2 serials allows adding; quantity 2 with 2 serials
        // does not.
        this.addItemSerialNumberButton.IsEnabled = InvoiceLine.Quantity != InvoiceLine.ItemSerialNumberList.Count || !InvoiceLine.Quantity.HasValue;
        // Delete and edit need at least one serial number in the line's list.
        this.deleteItemSerialNumberButton.IsEnabled = InvoiceLine.ItemSerialNumberList.Count > 0;
        this.editItemSerialNumberutton.IsEnabled = InvoiceLine.ItemSerialNumberList.Count > 0;
      }
      else
      {
        this.resetButton.IsEnabled = false;
        this.addItemSerialNumberButton.IsEnabled = false;
        this.deleteItemSerialNumberButton.IsEnabled = false;
        this.editItemSerialNumberutton.IsEnabled = false;
      }
    }

    /// <summary>
    /// Returns a freshly loaded copy of an existing line, or null for a new line, a non-InvoiceLine
    /// argument, or when the line manager has not been initialized.
    /// </summary>
    protected override BusinessEntityBase GetData(BusinessEntityBase existData)
    {
      BusinessEntityBase resultData = null;
      InvoiceLine invoiceLine = existData as InvoiceLine;

      // New lines have nothing stored to reload, so they fall through and null is returned.
      if (invoiceLine != null && !invoiceLine.IsNew && _invoiceLineManager != null)
      {
        // FindById is expected to return the complete line with its related data; a null result is
        // passed on unchanged as the result.
        InvoiceLine invoiceFullLine = _invoiceLineManager.FindById(invoiceLine.Id);

        if (invoiceFullLine != null)
        {
          if (invoiceFullLine.Item != null)
          {
            // For kit items (type code "006") the kit components are loaded separately by line id
            // and attached to the line.
            if (invoiceFullLine.Item.ItemType != null && invoiceFullLine.Item.ItemType.Code == "006") // Kit Item Type
            {
              List<Kit> kitItems = _kitManager.FindByInvoiceLineId(invoiceFullLine.Id);

              if (kitItems != null)
              {
                invoiceFullLine.KitList = new ObservableCollection<Kit>(kitItems);
              }

              // A kit line always ends up with a non-null KitList, empty when the kit manager
              // found nothing, so the kit window can iterate it.
              if (invoiceFullLine.KitList == null)
              {
                invoiceFullLine.KitList = new ObservableCollection<Kit>();
              }
            }
          }
        }

        resultData = invoiceFullLine;
      }

      return resultData;
    }

    /// <summary>
    /// Normalizes a freshly opened line: nullable flags become false, and the shipping address and
    /// tax fields are copied onto the line.
    /// </summary>
    protected override void CorrectOpenData()
    {
      if (this.InvoiceLine != null)
      {
        // These flags back check boxes; setting them to false gives each box a definite unchecked
        // state instead of a null one.
        if (!this.InvoiceLine.LotPrice.HasValue) { this.InvoiceLine.LotPrice = false; }
        if (!this.InvoiceLine.NonCommissionable.HasValue) { this.InvoiceLine.NonCommissionable = false; }
        if (!this.InvoiceLine.CertificationOfPerformanceRequired.HasValue) { this.InvoiceLine.CertificationOfPerformanceRequired = false; }
        if (!this.InvoiceLine.HardwareApprovedSupplierRequired.HasValue) { this.InvoiceLine.HardwareApprovedSupplierRequired = false; }
        if (!this.InvoiceLine.MaterialApprovedSupplierRequired.HasValue) { this.InvoiceLine.MaterialApprovedSupplierRequired = false; }
        if (!this.InvoiceLine.OutsideProcessingApprovedSupplierRequired.HasValue) { this.InvoiceLine.OutsideProcessingApprovedSupplierRequired = false; }
        if (!this.InvoiceLine.RequiresSource.HasValue) { this.InvoiceLine.RequiresSource = false; }

        #region Collect Shipping Address

        // The line's own shipping address wins; the invoice's shipping address is used only when
        // the line has none.
        Address shippingAddress = this.InvoiceLine.ShippingAddress;

        if (shippingAddress == null)
        {
          shippingAddress = _invoice.ShippingAddress;
        }

        // With no address on either the line or the invoice, the shipping and tax fields on the
        // line are left as they are.
        if (shippingAddress != null)
        {
          // Each field is assigned only when it differs from the address value, so fields that
          // already match are not written again.
          if (this.InvoiceLine.ShippingAddress != shippingAddress)
          {
            this.InvoiceLine.ShippingAddress = shippingAddress;
          }

          if (this.InvoiceLine.ShippingAddressName != shippingAddress.Name)
          {
            this.InvoiceLine.ShippingAddressName = shippingAddress.Name;
          }

          if (this.InvoiceLine.ShippingAddress1 != shippingAddress.Address1)
          {
            this.InvoiceLine.ShippingAddress1 = shippingAddress.Address1;
          }

          if (this.InvoiceLine.ShippingAddress2 != shippingAddress.Address2)
          {
            this.InvoiceLine.ShippingAddress2 = shippingAddress.Address2;
          }

          if (this.InvoiceLine.ShippingAddressAlt != shippingAddress.AddressAlt)
          {
            this.InvoiceLine.ShippingAddressAlt = shippingAddress.AddressAlt;
          }

          if (this.InvoiceLine.ShippingAddressCity != shippingAddress.City)
          {
            this.InvoiceLine.ShippingAddressCity = shippingAddress.City;
          }

          if (this.InvoiceLine.ShippingAddressZipCode != shippingAddress.ZipCode)
          {
            this.InvoiceLine.ShippingAddressZipCode = shippingAddress.ZipCode;
          }

          // The address tax slots map one position up on the line: SalesTax goes to slot 1,
          // SalesTax1 to slot 2, SalesTax2 to slot 3 and SalesTax3 to slot 4, with the type
          // descriptions mapped the same way.
          if (shippingAddress.SalesTax != null)
          {
            if (this.InvoiceLine.SalesTax1Name != shippingAddress.SalesTax.Name)
            {
              this.InvoiceLine.SalesTax1Name = shippingAddress.SalesTax.Name;
            }

            if (this.InvoiceLine.SalesTax1Rate != shippingAddress.SalesTax.Rate)
            {
              this.InvoiceLine.SalesTax1Rate = shippingAddress.SalesTax.Rate;
            }
          }

          // A missing tax or tax type on the address leaves that line slot unchanged; it is not
          // cleared.
          if (shippingAddress.SalesTaxType != null)
          {
            if (this.InvoiceLine.SalesTaxType1Description != shippingAddress.SalesTaxType.Description)
            {
              this.InvoiceLine.SalesTaxType1Description = shippingAddress.SalesTaxType.Description;
            }
          }

          if (shippingAddress.SalesTax1 != null)
          {
            if (this.InvoiceLine.SalesTax2Name != shippingAddress.SalesTax1.Name)
            {
              this.InvoiceLine.SalesTax2Name = shippingAddress.SalesTax1.Name;
            }

            if (this.InvoiceLine.SalesTax2Rate != shippingAddress.SalesTax1.Rate)
            {
              this.InvoiceLine.SalesTax2Rate = shippingAddress.SalesTax1.Rate;
            }
          }

          if (shippingAddress.SalesTaxType1 != null)
          {
            if (this.InvoiceLine.SalesTaxType2Description != shippingAddress.SalesTaxType1.Description)
            {
              this.InvoiceLine.SalesTaxType2Description = shippingAddress.SalesTaxType1.Description;
            }
          }

          if (shippingAddress.SalesTax2 != null)
          {
            if (this.InvoiceLine.SalesTax3Name != shippingAddress.SalesTax2.Name)
            {
              this.InvoiceLine.SalesTax3Name = shippingAddress.SalesTax2.Name;
            }

            if (this.InvoiceLine.SalesTax3Rate != shippingAddress.SalesTax2.Rate)
            {
              this.InvoiceLine.SalesTax3Rate = shippingAddress.SalesTax2.Rate;
            }
          }

          if (shippingAddress.SalesTaxType2 != null)
          {
            if (this.InvoiceLine.SalesTaxType3Description != shippingAddress.SalesTaxType2.Description)
            {
              this.InvoiceLine.SalesTaxType3Description = shippingAddress.SalesTaxType2.Description;
            }
          }

          if (shippingAddress.SalesTax3 != null)
          {
            if (this.InvoiceLine.SalesTax4Name != shippingAddress.SalesTax3.Name)
            {
              this.InvoiceLine.SalesTax4Name = shippingAddress.SalesTax3.Name;
            }

            if (this.InvoiceLine.SalesTax4Rate != shippingAddress.SalesTax3.Rate)
            {
              this.InvoiceLine.SalesTax4Rate = shippingAddress.SalesTax3.Rate;
            }
          }

          if (shippingAddress.SalesTaxType3 != null)
          {
            if (this.InvoiceLine.SalesTaxType4Description != shippingAddress.SalesTaxType3.Description)
            {
              this.InvoiceLine.SalesTaxType4Description = shippingAddress.SalesTaxType3.Description;
            }
          }
        }

        #endregion
      }
    }

    /// <summary>
    /// Reloads the line's item through the item manager, so later price searches and kit checks see
    /// the stored item rather than the copy attached to the line.
    /// </summary>
    protected override void LoadControlsDataForOpenExist()
    {
      if (this.InvoiceLine != null)
      {
        _item = this.InvoiceLine.Item;
      }
      else
      {
        _item = null;
      }

      if (_item != null)
      {
        // The id is read from the line's Item, which is non-null here because _item was just taken
        // from it.
        _item = _itemManager.FindById(this.InvoiceLine.Item.Id);
      }
    }

    protected override void SetupControlsForOpenExist()
    {
      // IsProcessing covers the text assignment below so value and selection handlers do not react
      // to it.
      this.IsProcessing = true;

      if (this.InvoiceLine != null)
      {
        #region Item Maintenance
       
        // The part number is written straight into the search box from the reloaded item, in
        // addition to its PartNumber binding.
        this.searchPartNumberTextBox.Text = _item != null ? _item.PartNumber : string.Empty;

        if (this.InvoiceLine.Item != null)
        {
          // The serial-number tab shows only when the item's SerialNumberTracking is true; both
          // false and null collapse it.
          this.itemSerialNumberInformationTabItem.Visibility = this.InvoiceLine.Item.SerialNumberTracking != null ? (this.InvoiceLine.Item.SerialNumberTracking.Value ? Visibility.Visible : System.Windows.Visibility.Collapsed) : System.Windows.Visibility.Collapsed;
        }
        else
        {
          this.itemSerialNumberInformationTabItem.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion
      }

      // The kit button visibility depends on _item, so this runs after
      // LoadControlsDataForOpenExist has reloaded it.
      this.SetChangeKitComponentsStatus();

      this.IsProcessing = false;
      // Focus moves to the due date once processing ends and before the base setup runs.
      this.dueDatePicker.Focus();

      base.SetupControlsForOpenExist();
    }

    /// <summary>
    /// Fills the serial-number list for this line's item on this invoice, and selects the first
    /// entry so edit and delete have a target.
    /// </summary>
    private void LoadItemSerialNumbersListViewData()
    {
      this.IsProcessing = true;

      // The list view is detached and the line gets a new empty collection first, so a null query
      // result leaves an empty list instead of stale rows.
      this.itemSerialNumberListView.ItemsSource = null;
      this.InvoiceLine.ItemSerialNumberList = new ObservableCollection<ItemSerialNumber>();

      // The query uses the invoice number as text and the line's ItemFK; ItemFK must have a value,
      // because .Value throws on null.
      List<ItemSerialNumber> itemSerialNumberList = _itemSerialNumberManager.FindLastByInvoiceNumber(_invoice.InvoiceNumber.ToString(), this.InvoiceLine.ItemFK.Value);

      if (itemSerialNumberList != null)
      {
        this.InvoiceLine.ItemSerialNumberList = new ObservableCollection<ItemSerialNumber>(itemSerialNumberList);
      }

      // The view is bound to the same collection the line holds, so later Add and Remove calls on
      // the line list update the view.
      this.itemSerialNumberListView.ItemsSource = this.InvoiceLine.ItemSerialNumberList;

      SetupItemSerialNumberListView();

      // With at least one row, row 0 becomes both the view selection and the current serial
      // number; with none, the current serial is cleared.
      if (this.itemSerialNumberListView.Items.Count > 0)
      {
        this.itemSerialNumberListView.SelectedIndex = 0;
        _itemSerialNumber = this.itemSerialNumberListView.Items.GetItemAt(0) as ItemSerialNumber;
      }
      else
      {
        _itemSerialNumber = null;
      }

      // Button states are refreshed here because the serial count they depend on has just changed.
      this.SetMainButtonsStatus();

      this.IsProcessing = false;
    }

    /// <summary>
    /// Builds a new read-only grid view each time it is called, then sorts the list by serial
    /// number and installs the view.
    /// </summary>
    private void SetupItemSerialNumberListView()
    {
      GridView sntGridView = new GridView();
      sntGridView.AllowsColumnReorder = true;
      sntGridView.Columns.Clear();

      Int32 i = 0;

      GridViewColumn itemSerialNumberColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"), TextAlignment.Center, "SerialNumber", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, itemSerialNumberColumn); i++;

      GridViewColumn createDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, createDateColumn); i++;

      GridViewColumn purchaseDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "PurchaseDateColumnHeader"), TextAlignment.Center, "PurchaseDate", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, purchaseDateColumn); i++;

      GridViewColumn warrantyDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyDateColumnHeader"), TextAlignment.Center, "WarrantyDate", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, warrantyDateColumn); i++;

      GridViewColumn workOrderNumberColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"), TextAlignment.Center, "WorkOrderNumber", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, workOrderNumberColumn); i++;

      GridViewColumn invoiceNumberColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"), TextAlignment.Center, "InvoiceNumber", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, invoiceNumberColumn); i++;

      GridViewColumn lotNumberColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LotNumber"), TextAlignment.Center, "LotNumber", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, lotNumberColumn); i++;

      // Nested paths such as Party.Name, State.Description and Country.Description display blank
      // when the related object is null, because WPF binding does not throw on a null step in a
      // path.
      GridViewColumn customerColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, customerColumn); i++;

      GridViewColumn endUserColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "User"), TextAlignment.Center, "EndUser", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, endUserColumn); i++;

      GridViewColumn addressOneColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Address1"), TextAlignment.Center, "Address1", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, addressOneColumn); i++;

      GridViewColumn addressTwoColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Address2"), TextAlignment.Center, "Address2", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, addressTwoColumn); i++;

      GridViewColumn addressAltColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "AddressAlt"), TextAlignment.Center, "AddressAlt", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, addressAltColumn); i++;

      GridViewColumn cityColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "City"), TextAlignment.Center, "AddressCity", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, cityColumn); i++;

      GridViewColumn stateColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "State"), TextAlignment.Center, "State.Description", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, stateColumn); i++;

      GridViewColumn zipCode1Column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ZipCode"), TextAlignment.Center, "AddressZipCode", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, zipCode1Column); i++;

      GridViewColumn countryColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Country"), TextAlignment.Center, "Country.Description", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, countryColumn); i++;

      GridViewColumn warrantyNotesColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyNotesColumnHeader"), TextAlignment.Center, "WarrantyNotes", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, warrantyNotesColumn); i++;

      GridViewColumn notesColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Notes"), TextAlignment.Center, "Notes", TextAlignment.Left, null);
      sntGridView.Columns.Insert(i, notesColumn); i++;

      // The sort is applied before the view is assigned, and it orders the rows by the
      // SerialNumber property.
      this.itemSerialNumberListView.Sort("SerialNumber", ListSortDirection.Ascending);
      this.itemSerialNumberListView.View = sntGridView;
    }

    /// <summary>
    /// The kit components button shows only for kit items (type code "006"); otherwise it is
    /// Hidden, which keeps its layout space, not Collapsed.
    /// </summary>
    private void SetChangeKitComponentsStatus()
    {
      Visibility kitVisibility = Visibility.Hidden;

      if (_item != null)
      {
        if (_item.ItemType != null && _item.ItemType.Code == "006")
        {
          kitVisibility = Visibility.Visible;
        }
      }

      this.changeKitComponentsButton.Visibility = kitVisibility;
    }

    #endregion

    #region Control Events

    /// <summary>
    /// An empty price text asks the user to confirm. Declining puts focus on the price box and
    /// blocks the save, while confirming, or any non-empty price, lets the save go ahead.
    /// </summary>
    protected override Boolean ValidateSaveData()
    {     
        if (this.priceTextBox.Text == String.Empty)
        {
          if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoPriceDialogMessage")))
          {
            this.priceTextBox.Focus();
            return false;
          }
        }

      return true;
    }

    private void ChangeKitComponentsButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      this.ChangeKitComponents();
    }

    /// <summary>
    /// Opens the kit editor on a copy of the line with its children, so cancelling the window
    /// leaves the current line untouched.
    /// </summary>
    private void ChangeKitComponents()
    {
      KitInformation kitInformation = new KitInformation();
      // The item is reloaded by id for the kit window; this.InvoiceLine.Item must be non-null
      // here.
      kitInformation.Item = _itemManager.FindById(this.InvoiceLine.Item.Id);

      InvoiceLine invoiceLine = new InvoiceLine();
      invoiceLine.CopyIncludeChildrenFrom(this.InvoiceLine);
      kitInformation.InvoiceLine = invoiceLine;
      // The kit window receives the copy's kit list, not the original line's list.
      kitInformation.KitItems = invoiceLine.KitList;

      KitInformation outKitInformation = UIManager.UIManager.ShowModifyKitWindow(kitInformation, _mode);

      // A null result means the window was cancelled, and nothing is copied back or saved.
      if (outKitInformation != null)
      {        
        // The edited copy, children included, is copied back over the current line.
        this.InvoiceLine.CopyIncludeChildrenFrom(outKitInformation.InvoiceLine);

        // The OK button is switched on here only when it is off, the line changed and the mode is
        // Empty.
        if (!this.okButton.IsEnabled && this.InvoiceLine.IsChanged)
        {
          if (_mode == FileMode.Empty)
          {
            this.okButton.IsEnabled = this.InvoiceLine.IsChanged;
          }
        }

        // Each changed kit is saved at once and replaced in the same position by its reloaded
        // copy. Because the replacement keeps the index, the loop count and positions stay valid.
        for (Int32 i = 0; i < outKitInformation.KitItems.Count; i++)
        {
          Kit kit = outKitInformation.KitItems[i];
          if (kit.IsChanged)
          {
            _kitManager.Save(kit);
            kit = _kitManager.FindById(kit.Id);
            outKitInformation.KitItems.RemoveAt(i);
            outKitInformation.KitItems.Insert(i, kit);
          }
        }

        // The line takes over the returned list, which now holds reloaded copies for every kit
        // that was saved.
        this.InvoiceLine.KitList = outKitInformation.KitItems;

        this.IsProcessing = true;
        // The bindings are applied again under IsProcessing so the controls pick up the copied
        // values without firing the recalculation handlers.
        this.SetBinding();
        this.IsProcessing = false;
      }
    }

    /// <summary>
    /// Selecting a unit of measure set copies its shipping unit value into the line's VendorUnit;
    /// programmatic selections made while IsProcessing is set are ignored.
    /// </summary>
    private void UnitOfMessureComboBox_SelectionChanged(System.Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      if (base.IsProcessing)
      { 
        return; 
      }

      UnitOfMeasureSet unitOfMeasureSet = this.unitOfMessureComboBox.SelectedItem as UnitOfMeasureSet;
      
      if (unitOfMeasureSet != null)
      {
        this.InvoiceLine.VendorUnit = unitOfMeasureSet.ShippingUnitOfMeasureValue;
      }
    }


    private void SearchPriceButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      this.SearchPrice();
    }

    /// <summary>
    /// Asks the price search dialog for a price break and applies it to MSRP, cost, markup and
    /// price, then recalculates the extended amount.
    /// </summary>
    private void SearchPrice()
    {
      Lorrania.BusinessObjects.BreakOut outBreakOut;

      // Prices change only when the dialog returns OK and a break was chosen; otherwise the line
      // is left as it is.
      if (UIManager.UIManager.ShowItemPriceSearchDialog(_item, out outBreakOut) == System.Windows.Forms.DialogResult.OK && outBreakOut != null)
      {
        this.IsProcessing = true;
      
        // A party-specific break is applied as is, and any customer discount is ignored.
        if (outBreakOut.PartyBreakOut == true)
        {

          InvoiceLine.MSRP = outBreakOut.MSRP;
          InvoiceLine.Cost = outBreakOut.Price;
          InvoiceLine.MarkupPercentage = outBreakOut.MarkupPercentage;
          InvoiceLine.Price = outBreakOut.SellPrice;
        }
        else
        {
        
          Boolean DiscountApply = false;
          Decimal percentage = 0;

          //Discounts
          if (_invoice.Customer != null)
          {
            if (_invoice.Customer.Discount != null)
            {
              if (_invoice.Customer.Discount.DiscountPercentage != null)
              {
                DiscountApply = true;
                percentage = (Decimal)_invoice.Customer.Discount.DiscountPercentage;
              }
            }
          }


          if (DiscountApply)
          {

            InvoiceLine.MSRP = outBreakOut.MSRP;
            InvoiceLine.Cost = outBreakOut.Price;
            InvoiceLine.MarkupPercentage = outBreakOut.MarkupPercentage;
            Decimal MS = 0;
            if (InvoiceLine.MSRP != null)
            {
              MS = (Decimal)InvoiceLine.MSRP;
            }
            // The discounted price is worked out from MSRP, not from the break's sell price. For
            // example, MSRP 100 and a 15 percent discount give 100 * (1 - 0.15) = 85. A null MSRP
            // yields a price of 0.
            InvoiceLine.Price = MS * ((1 - (percentage / 100M)));

           

          }
          else
          {

            InvoiceLine.MSRP = outBreakOut.MSRP;
            InvoiceLine.Cost = outBreakOut.Price;
            InvoiceLine.MarkupPercentage = outBreakOut.MarkupPercentage;
            InvoiceLine.Price = outBreakOut.SellPrice;
          
          }

        }

        // The extended amount is recalculated with argument 2, the same argument
        // CalculateTextBox_ValueChanged uses.
        Int32 Calculation = 2;
        InvoiceLine.CalculateExtendedAmount(Calculation);

        this.IsProcessing = false;

        // The edit status is refreshed after IsProcessing drops, so the dialog registers the price
        // change.
        this.ChangeEditStatus();
      }
    }

    /// <summary>
    /// Recalculates the extended amount whenever a linked value box changes, unless the change came
    /// from code running under IsProcessing.
    /// </summary>
    void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (base.IsProcessing)
      {
        return;
      }

      // IsProcessing is raised during the calculation so the amount it writes back does not fire
      // this handler again.
      this.IsProcessing = true;
      Int32 Calculation = 2;
      InvoiceLine.CalculateExtendedAmount(Calculation);
      this.IsProcessing = false;

      this.ChangeEditStatus();
    }

    /// <summary>
    /// The database is queried only the first time the tab gets focus; later focus events reuse the
    /// rows already loaded.
    /// </summary>
    private void ItemSerialNumberTabItem_GotFocus(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      if (!_itemSerialNumberLoad)
      {
        this.LoadItemSerialNumbersListViewData();
        _itemSerialNumberLoad = true;
      }
    }

    private void ItemSerialNumberListView_SelectionChanged(System.Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      if (base.IsProcessing)
      {
        return;
      }

      // A user selection replaces the current serial number; selections made in code under
      // IsProcessing are ignored.
      _itemSerialNumber = this.itemSerialNumberListView.SelectedItem as ItemSerialNumber;
    }

    private void ItemSerialNumberListView_MouseDoubleClick(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Double-click edits only in Edit mode, the same condition under which the edit button is
      // enabled.
      if (_mode == FileMode.Edit)
      {
        this.EditItemSerialNumber();
      }
    }

    private void AddItemSerialNumberButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      this.AddItemSerialNumber();
    }

    /// <summary>
    /// Links the serial numbers picked in the selection window to this line and invoice, saves
    /// them, and then reloads the list.
    /// </summary>
    private void AddItemSerialNumber()
    {
      List<ItemSerialNumber> outItemSerialNumberList = UIManager.UIManager.ShowSerialNumberSelectionWindow(this.InvoiceLine);

      if (outItemSerialNumberList != null)
      {
        Invoice invoice = null;
        Party party = null;

        // The customer is found by re-reading the invoice through the line's InvoiceFK and then
        // looking up its CustomerFK in the cached party list; if any step is missing, the party
        // stays null.
        if (InvoiceLine.InvoiceFK != null)
        {
          invoice = _invoiceManager.FindById(InvoiceLine.InvoiceFK.Value);

          if (invoice != null)
          {
            if (invoice.CustomerFK != null)
            {
              party = CachedData.PartyList.Where(p => p.Id == invoice.CustomerFK.Value).FirstOrDefault();
            }
          }
        }

        Int32 count = outItemSerialNumberList.Count;
        for (Int32 i = 0; i < count; i++)
        {
          // Each picked serial is reloaded by id before it is changed, so the stored version is
          // the one that gets modified.
          ItemSerialNumber itemSerialNumber = _itemSerialNumberManager.FindById(outItemSerialNumberList[i].Id);

          // The stored line is reloaded for each serial and attached to it, together with the
          // current invoice number and the customer party.
          itemSerialNumber.InvoiceLine = _invoiceLineManager.FindById(this.InvoiceLine.Id);
          itemSerialNumber.InvoiceNumber = _invoice.InvoiceNumber.ToString();
          itemSerialNumber.Party = party;

          // IsChanged is set so SaveMultipleItemSerialNumberData picks up these entries.
          itemSerialNumber.IsChanged = true;
          InvoiceLine.ItemSerialNumberList.Add(itemSerialNumber);
        }

        this.SaveMultipleItemSerialNumberData();
        // Reloading after the save replaces the in-memory list with what the database now returns
        // for this invoice and item.
        this.LoadItemSerialNumbersListViewData();        
      }
    }

    /// <summary>
    /// Saves every serial marked as changed in the line's list inside one transaction, and shows an
    /// error message if a save throws.
    /// </summary>
    private void SaveMultipleItemSerialNumberData()
    {
      if (_itemSerialNumberManager != null)
      {
        this.IsProcessing = true;

        using (LorraniaTransaction transaction = new LorraniaTransaction())
        {
          try
          {
            // Entries whose IsChanged is false are skipped, so serials already in the list are not
            // saved again.
            Int32 count = InvoiceLine.ItemSerialNumberList.Count;
            for (Int32 i = 0; i < count; i++)
            {
              ItemSerialNumber itemSerialNumber = InvoiceLine.ItemSerialNumberList[i];

              if (itemSerialNumber.IsChanged)
              {
                _itemSerialNumberManager.Save(itemSerialNumber);
              }
            }
          }
          catch (Exception ex)
          {
            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new String[] { ex.ToString() }));
            this.IsProcessing = false;
          }

          transaction.Complete();
        }
        this.IsProcessing = false;
      }
    }

    /// <summary>
    /// Fills in the line and invoice number only when the serial is not linked to a line yet; an
    /// existing link is kept.
    /// </summary>
    private void CorrectSaveItemSerialNumberData(ref ItemSerialNumber itemSerialNumber)
    {
      this.IsProcessing = true;

      if (itemSerialNumber.InvoiceLine == null)
      {
        itemSerialNumber.InvoiceLine = _invoiceLineManager.FindById(this.InvoiceLine.Id);
        itemSerialNumber.InvoiceNumber = _invoice.InvoiceNumber.ToString();
      }

      this.IsProcessing = false;
    }

    /// <summary>
    /// Saves one serial and swaps the caller's reference for the reloaded copy. It returns false
    /// after showing an error when the save throws, and true when it saved or when there was
    /// nothing to save.
    /// </summary>
    private Boolean SaveItemSerialNumberData(ref ItemSerialNumber itemSerialNumber)
    {
      if (itemSerialNumber != null && _itemSerialNumberManager != null)
      {
        this.IsProcessing = true;

        try
        {
          _itemSerialNumberManager.Save(itemSerialNumber);
          // Because the parameter is by ref, the caller's variable ends up pointing at the freshly
          // loaded object, not the one that was saved.
          itemSerialNumber = _itemSerialNumberManager.FindById(itemSerialNumber.Id);
        }
        catch (Exception ex)
        {
          UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new String[] { ex.ToString() }));
          this.IsProcessing = false;

          return false;
        }

        this.IsProcessing = false;
      }

      return true;
    }

    private void EditItemSerialNumberutton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      this.EditItemSerialNumber();
    }

    /// <summary>
    /// Opens the maintenance dialog on the selected serial and, when it returns a result, links,
    /// saves and swaps the edited copy into the line's list.
    /// </summary>
    private void EditItemSerialNumber()
    {
      if (_itemSerialNumber != null)
      {
        ItemSerialNumber outItemSerialNumber = UIManager.UIManager.ShowItemSerialNumberMaintenanceDialog(_itemSerialNumber);

        if (outItemSerialNumber != null)
        {
          this.CorrectSaveItemSerialNumberData(ref outItemSerialNumber);

          // If the save fails, the list and the selection keep the old serial.
          if (!this.SaveItemSerialNumberData(ref outItemSerialNumber))
          {
            return;
          }

          // IsProcessing keeps the selection handler from reacting while the selection is set in
          // code.
          this.IsProcessing = true;

          // The old instance in the line's list is replaced with the reloaded copy, and the view
          // selection and current serial then point at that copy.
          this.InvoiceLine.ReplaceItemSerialNumber(_itemSerialNumber, outItemSerialNumber);

          this.itemSerialNumberListView.SelectedItem = outItemSerialNumber;
          _itemSerialNumber = outItemSerialNumber;

          this.IsProcessing = false;

          this.SetMainButtonsStatus();
        }
      }
    }

    private void DeleteItemSerialNumberButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      this.DeleteItemSerialNumber();
    }

    /// <summary>
    /// Unlinks the selected serial from this line and invoice by saving it with the link cleared,
    /// then removes it from the list and moves the selection to a neighbouring row.
    /// </summary>
    private void DeleteItemSerialNumber()
    {
      if (_itemSerialNumber != null)
      {
        if (this.ConfirmDeleteDeleteItemSerialNumber())
        {
          // The position is taken before removal so a neighbouring row can be selected afterwards.
          Int32 index = this.itemSerialNumberListView.Items.IndexOf(_itemSerialNumber);
          
          // Clearing the line link and invoice number and then saving detaches the serial; the
          // serial record itself is kept.
          _itemSerialNumber.InvoiceLine = null;
          _itemSerialNumber.InvoiceNumber = String.Empty;
          _itemSerialNumber.IsChanged = true;

          // If the save fails, the serial stays in the list and selected.
          if (!this.SaveItemSerialNumberData(ref _itemSerialNumber))
          {
            return;
          }

          this.IsProcessing = true;

          this.InvoiceLine.ItemSerialNumberList.Remove(_itemSerialNumber);

          // The selection moves to the row above, or stays at 0. For example, deleting B from [A,
          // B, C] selects A; deleting A selects B, now at index 0; deleting the only row leaves no
          // selection.
          if (this.itemSerialNumberListView.Items.Count > 0)
          {
            if (index > 0)
            {
              index--;
            }
          }
          else
          {
            index = -1;
          }

          ItemSerialNumber itemSerialNumber = null;

          if (index >= 0)
          {
            itemSerialNumber = this.itemSerialNumberListView.Items.GetItemAt(index) as ItemSerialNumber;
          }

          this.itemSerialNumberListView.SelectedItem = itemSerialNumber;
          _itemSerialNumber = itemSerialNumber;

          this.IsProcessing = false;

          this.SetMainButtonsStatus();
        }
      }
    }

    /// <summary>
    /// Asks the user to confirm the delete through the shared confirmation message box and returns
    /// the answer.
    /// </summary>
    private Boolean ConfirmDeleteDeleteItemSerialNumber()
    {
      return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
    }

    /// <summary>
    /// Deletes the selected serial record through the manager. It returns false after showing an
    /// error when the delete throws, and true otherwise, including when nothing is selected.
    /// </summary>
    private Boolean DeleteItemSerialNumberData()
    {
      if (_itemSerialNumber != null && _itemSerialNumberManager != null)
      {
        this.IsProcessing = true;

        try
        {
          _itemSerialNumberManager.Delete(_itemSerialNumber);
        }
        catch (Exception ex)
        {
          UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new String[] { ex.ToString() }));
          this.IsProcessing = false;

          return false;
        }


        this.IsProcessing = false;
      }

      return true;
    }

    #endregion
  }
}
