/*
 * Dialog control that quickly creates a party, pre-filled from a name, a phone/fax value and an
 * optional type code, and saves it. Its overrides are hooks of the base maintenance dialog.
 * Initialize obtains the party manager, LoadControlsData fills the combo boxes from cached lists,
 * CreateData builds a new Party, and SetBinding ties the controls to that party's properties.
 * SaveData persists it inside a transaction, EndSaveData reloads the party caches, and
 * GetReturnData fetches the saved party again by Id. The party being edited is shared through the
 * base WorkingData, seen here as the Party property.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.QuickAdd
{
    /// <summary>
    /// Party quick add
    /// </summary>
    public partial class PartyQuickAdd : LorraniaMaintenanceDialogUserControl
    { 
        /// <summary>
        /// Set in Initialize; while it is null, SaveData saves nothing and GetReturnData returns
        /// null.
        /// </summary>
        private IPartyManager _partyManager;
        //---
        private string _name = string.Empty;
        private string _phonefax = string.Empty; 
        /// <summary>
        /// Held from the constructor until CreateData reads it; null means the new party gets all
        /// four role flags.
        /// </summary>
        private int? _partyType = null;
        
        //---
        public PartyQuickAdd(string name, string phonefax, int? partyType)
        {
            // The constructor only stores these values; they are copied into a party later, in
            // CreateData.
            this._name = name;
            this._phonefax = phonefax;
            this._partyType = partyType;
            
            InitializeComponent();
        }


        /// <summary>
        /// Typed view of the base WorkingData; the getter yields null whenever WorkingData is not a
        /// Party.
        /// </summary>
        private Party Party
        {
            get { return WorkingData as Party; }
            set { WorkingData = value; }
        }


        /// <summary>
        /// Initialize manager objects
        /// </summary>
        public override void Initialize()
        {
            // Fetched before base.Initialize runs, so the manager is already set when the base
            // continues.
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();

            base.Initialize();
        }

        /// <summary>
        /// Load all controls data
        /// </summary>
        protected override void LoadControlsData()
        {
            // Each loader fills one combo box from its cached list and sets how items are sorted
            // and shown.
            LoadPaymentMethodComboBoxData();
            LoadShipViaComboBoxData();
            LoadTermComboBoxData();
            LoadDiscountComboBoxData();
            LoadCurrencyCodeComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Load paymentMethodComboBox data
        /// </summary>
        private void LoadPaymentMethodComboBoxData()
        {
            // IsProcessing is raised while the combo is filled and lowered once loading and
            // sorting are set up.
            IsProcessing = true;

            GenericUtil<PaymentMethod>.LoadComboBoxCachedData(CachedData.PaymentMethodList, paymentMethodComboBox.ComboBox);
            // The sort applies to the items view, so the displayed order follows Description
            // rather than the order of the cached list.
            paymentMethodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            paymentMethodComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Load shipViaComboBox data
        /// </summary>
        private void LoadShipViaComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<ShipVia>.LoadComboBoxCachedData(CachedData.ShipViaList, shipViaComboBox.ComboBox);
            shipViaComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            shipViaComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Load termComboBox data
        /// </summary>
        private void LoadTermComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Term>.LoadComboBoxCachedData(CachedData.TermList, termComboBox.ComboBox);
            termComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            termComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Load discountComboBox data
        /// </summary>
        private void LoadDiscountComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Discount>.LoadComboBoxCachedData(CachedData.DiscountList, discountComboBox.ComboBox);
            // Unlike the other combos, discounts are sorted and displayed by Code.
            discountComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            discountComboBox.DisplayMemberPath = "Code";

            IsProcessing = false;
        }

        /// <summary>
        /// Load currencyCodeComboBox data
        /// </summary>
        private void LoadCurrencyCodeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(CachedData.CurrencyCodeList, currencyCodeComboBox.ComboBox);
            currencyCodeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            currencyCodeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Create data
        /// </summary>
        protected override void CreateData()
        {
            // Assigning here replaces WorkingData, so the bindings and SaveData work on this new
            // instance.
            Party = new Party();
            Party.Name = _name;
            // The single constructor value fills both Phone and Fax.
            Party.Phone = _phonefax;
            Party.Fax = _phonefax;
            // Each flag is true only for its own code: a value of 3 gives Supplier true and the
            // other three false, and 5 leaves all four false.
            if (_partyType.HasValue) // partyType : 1客户  2买主档	3供应商	4承包商
            {
                Party.Customer = _partyType.Value == 1;
                Party.Buyer = _partyType.Value == 2;
                Party.Supplier = _partyType.Value == 3;
                Party.Salesperson = _partyType.Value == 4;
            }
            else
            {
                Party.Customer = true;
                Party.Buyer = true;
                Party.Supplier = true;
                Party.Salesperson = true;
            }

            // These flags are set to false explicitly rather than left to Party's defaults.
            Party.RequiresSource = false;
            Party.Taxable = false;
            Party.Visitor = false;

            #region VendorEvaluation
            Party.CertificationOfPerformanceRequired = false;
            Party.HardwareApprovedSupplierRequired = false;
            Party.MaterialApprovedSupplierRequired = false;
            Party.OutsideProcessingApprovedSupplierRequired = false;
            // FirstOrDefault yields null when no cached type has this code; the same instance,
            // possibly null, goes to all three certifications.
            CertificationType certificationType = CachedData.CertificationTypeList.Where(c => c.Code == "001").FirstOrDefault();
            Party.HardwareCertification = certificationType;
            Party.MaterialCertification = certificationType;
            Party.OutsideProcessingCertification = certificationType;

            #endregion VendorEvaluation
            // 新增partyDivision for group division separation
            var partyDivision = new PartyDivision();
            partyDivision.Party = Party;
            // The division is the cached entry whose Id matches the user's current division, or
            // null if the cache has none.
            partyDivision.Division = CachedData.DivisionList.Where(d => d.Id == UserContext.CurrentDivision.Id).FirstOrDefault();
            // The link is set in both directions: partyDivision points to the party, and the party
            // receives it through AddPartyDivision.
            Party.AddPartyDivision(partyDivision);
        }

        /// <summary>
        /// Setup controls for create new
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Puts the cursor in the name field first when a new party is being entered.
            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Set binding
        /// </summary>
        protected override void SetBinding()
        {
            // Paths are Party property names, resolved against the controls' data context; for the
            // name box and the combos, the binding goes on the inner TextBox or ComboBox.
            cellPhoneTextBox.SetBinding(TextBox.TextProperty, "CellPhone");
            emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
            shortNameTextBox.SetBinding(TextBox.TextProperty, "ShortName");

            buyerCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Buyer");
            customerCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Customer");
            salespersonCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Salesperson");
            supplierCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Supplier");
            taxableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Taxable");

            currencyCodeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "CurrencyCode");
            discountComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Discount");
            paymentMethodComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "PaymentMethod");
            shipViaComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "ShipVia");
            termComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Term");
        }

        /// <summary>
        /// Set main buttons status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Save and reset are enabled only while there are unsaved edits.
            if (IsEdit)
            {
                saveButton.IsEnabled = true;
                resetButton.IsEnabled = true;
            }
            else
            {
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Validate save data
        /// </summary>
        /// <returns>True if save data successfully, otherwise false.</returns>
        protected override bool ValidateSaveData()
        {
            // No checks are made here, so every save attempt proceeds to SaveData.
            return true;
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <returns>True if save successfully, otherwise false.</returns>
        protected override bool SaveData()
        {
            // When either the party or the manager is null, nothing is saved but true is still
            // returned.
            if (Party != null && _partyManager != null)
            {
                IsProcessing = true;

                try
                {
                    #region Data

                    #region Save Party

                    // tx.Complete is reached only if Save returns without throwing.
                    using (LorraniaTransaction tx = new LorraniaTransaction())
                    {
                        _partyManager.Save(Party);

                        tx.Complete();
                    }

                    #endregion Save Party

                    #endregion Data

                    // Edit state is cleared only after the transaction block finishes without an
                    // exception.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text goes into the message; IsProcessing is then reset
                    // and false is returned, so the caller sees the save as failed.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        ///重载之
        /// </summary>
        protected override void EndSaveData()
        {
            // The three party caches are reloaded so lists built from them include the newly saved
            // party.
            CachedData.LoadPartyList();
            CachedData.LoadPartyActiveList();
            CachedData.LoadPartyFromCurrentDivisionList();

            base.EndSaveData();
        }

        /// <summary>
        /// Get return data
        /// </summary>
        /// <param name="workingData">Working data</param>
        /// <returns>Return data</returns>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            // Returns null when there is no manager or the working data is not a Party; otherwise
            // returns a fresh copy loaded by Id rather than the edited instance.
            Party returnData = null;

            if (_partyManager != null)
            {
                Party party = workingData as Party;

                if (party != null)
                {
                    returnData = _partyManager.FindById(party.Id);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Checking or unchecking the box runs the same two steps: update the discount combo, then
        /// mark the dialog as edited.
        /// </summary>
        private void CustomerCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SetCustomerBoxes();
            ChangeEditStatus();
        }

        private void CustomerCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SetCustomerBoxes();
            ChangeEditStatus();
        }

        private void SetCustomerBoxes()
        {
            // The discount combo is enabled only while the party is marked as a customer.
            if ((Party.Customer == true))
            {
                this.discountComboBox.IsEnabled = true;
            }
            else
            {
                this.discountComboBox.IsEnabled = false;
            }
        }
    }
}
