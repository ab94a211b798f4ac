/*
 * Edits one salesperson's share of an invoice in a maintenance dialog: the constructor takes the
 * record as EditData, and the overrides give the inherited dialog its manager, fill the
 * salesperson combo box from the cached party list of the current division, create a zeroed new
 * record, bind the controls and set focus and reset-button state. The combo box is filled in
 * LoadControlsData and sorted by Name, and a new record starts with the first of those names
 * chosen. GetData copies an unsaved record or reloads a saved one by Id, and InvoiceSalesperson is
 * a typed view over WorkingData.
 */
namespace Lorrania.Invoices
{
    #region Reference Namespaces

    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Services;
    using Lorrania.Services.Invoices.Service;
    using Lorrania.Controls;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Util;
    using Lorrania.Services.Cache;
    #endregion

    /// <summary>
    /// Interaction logic for InvoiceSalespersonMaintenance.xaml
    /// </summary>
    public partial class InvoiceSalespersonMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region variable declarations
        private IInvoiceSalespersonManager _invoiceSalespersonManager;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor to create object-literal new for this type.
        /// </summary>
        /// <param name="currentInvoiceSalesperson"></param>
        public InvoiceSalespersonMaintenance(InvoiceSalesperson currentInvoiceSalesperson)
        {
            this.EditData = currentInvoiceSalesperson;
            this.InitializeComponent();
        }
        #endregion

        #region Initialization
        public override void Initialize()
        {
            // Set before base.Initialize; while this field is null, GetData returns null for a
            // saved record.
            this._invoiceSalespersonManager = ManagerFactory.GetInstance().GetManager<IInvoiceSalespersonManager>();

            base.Initialize();
        }
        protected override void LoadControlsData()
        {
            // The combo box is filled before the inherited LoadControlsData runs.
            this.LoadSalespersonComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSalespersonComboBoxData()
        {
            // IsProcessing stays true only while the list is filled and sorted, and is reset to
            // false at the end.
            this.IsProcessing = true;
            Lorrania.Client.Util.GenericUtil<Lorrania.BusinessObjects.Party>.LoadSalespersonComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, this.salespersonComboBox.ComboBox);
            // The sort applies to the combo box's item view, so index positions follow name order:
            // with parties named "Cole" and "Adams", index 0 is "Adams".
            this.salespersonComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.salespersonComboBox.DisplayMemberPath = "Name";
            this.IsProcessing = false;
        }


        /// <summary>
        /// A new record starts with percentage, amount and paid amount all 0, and no party until
        /// SetupControlsForCreateNew selects one.
        /// </summary>
        protected override void CreateData()
        {
            this.InvoiceSalesperson = new InvoiceSalesperson();
            this.InvoiceSalesperson.CommissionPercentage = 0;
            this.InvoiceSalesperson.CommissionAmount = 0;
            this.InvoiceSalesperson.PaidAmount = 0;
        }

        protected override void SetBinding()
        {
            // The selected Party object is written to the record's Party property;
            // percentageTextBox edits CommissionPercentage, commissionPercentTextBox edits
            // CommissionAmount and paidAmountTextBox edits PaidAmount.
            this.salespersonComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party");
            percentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommissionPercentage");
            commissionPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommissionAmount");
            paidAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PaidAmount");
        }

        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;

            // With an empty list nothing is selected and the new record keeps no party; otherwise
            // the first name in sorted order is chosen.
            if (this.salespersonComboBox.ComboBox.Items.Count > 0)
            {
                this.salespersonComboBox.ComboBox.SelectedIndex = 0;
            }

            this.IsProcessing = false;

            this.salespersonComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when an existing record is being edited.
            if (!this.IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }
        #endregion

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            InvoiceSalesperson existingData = existData as InvoiceSalesperson;
            // A null argument or an entity of another type gives null.
            if (existingData != null)
            {
                if (existingData.IsNew)
                {
                    // An unsaved record has no stored copy to load, so it is copied with its
                    // children into a new object for the dialog to work on.
                    InvoiceSalesperson tempInvoiceSalesperson = new InvoiceSalesperson();
                    tempInvoiceSalesperson.CopyIncludeChildrenFrom(existingData);
                    data = tempInvoiceSalesperson;
                }
                else
                {
                    if (this._invoiceSalespersonManager != null)
                    {
                        // A saved record is loaded again by Id through the manager.
                        data = this._invoiceSalespersonManager.FindById(existingData.Id);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Get or set the current invoice salesperson object
        /// </summary>
        public InvoiceSalesperson InvoiceSalesperson
        {
            get
            {
                return this.WorkingData as InvoiceSalesperson;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            this.salespersonComboBox.ComboBox.Focus();
            base.SetupControlsForOpenExist();
        }
    }
}
