/*
 * Fills the party maintenance list according to the selected filter and the archive check box,
 * defines the list's columns, builds a new party with default values and binds the detail controls
 * to party properties. LoadPartyListView takes its source either from CachedData lists or from
 * _partyManager queries, passes it to GenericUtil<Party>.LoadListViewCachedData, and then calls
 * LoadMainListControlData. CreateData and SetBinding both fall back to the certification type
 * whose Code is "001". SetBinding also writes false into nullable flags that are null before
 * binding them, so it can change an existing party just by showing it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Client.Setup;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    public partial class PartyMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Methods - LoadPartyListView
        /// <summary>
        /// Does nothing unless both _partyManager and MainListControl are non-null. Exactly one
        /// source is loaded into the list, chosen by the checked radio button and by
        /// includeArchiveCheckBox.
        /// </summary>
        private void LoadPartyListView()
        {
            if ((_partyManager != null) && (MainListControl != null))
            {
                // IsProcessing is true only while the list source is replaced. It is already false
                // again when LoadMainListControlData runs at the end.
                IsProcessing = true;
 
                // If no filter button is checked, show-all is checked, so a branch below always
                // has a button to match. Each IsChecked.Value read assumes that control's
                // IsChecked is not null, or reading Value throws.
                if ((!showAllPartiesRadioButton.IsChecked.Value)
                    && (!showByDivisionRadioButton.IsChecked.Value)
                    && (!showCustomersRadioButton.IsChecked.Value)
                    && (!showContactsRadioButton.IsChecked.Value)
                    && (!showSalespersonRadioButton.IsChecked.Value)
                    && (!showSuppliersRadioButton.IsChecked.Value))
                    showAllPartiesRadioButton.IsChecked = true;

                // Without archived parties, show-all and by-division use cached lists directly.
                // The other filters query the manager with a condition number and false, where the
                // archive branch passes true.
                if (!includeArchiveCheckBox.IsChecked.Value)
                {
                    if (showAllPartiesRadioButton.IsChecked == true)
                        GenericUtil<Party>.LoadListViewCachedData(CachedData.PartyActiveList, (MainListControl as LorraniaListView));
                    else if (showByDivisionRadioButton.IsChecked.Value)
                        GenericUtil<Party>.LoadListViewCachedData(CachedData.PartyFromCurrentDivisionList, (MainListControl as LorraniaListView));
                    else if (showCustomersRadioButton.IsChecked.Value)
                    {
                        ObservableCollection<Party> oc = CachedData.PartyConditionList;
                        // The customers filter uses condition 0. The mapping in both branches is 0
                        // customers, 1 salespersons, 2 contacts, 3 suppliers.
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(0, false));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showContactsRadioButton.IsChecked.Value)
                    {
                        ObservableCollection<Party> oc = CachedData.PartyConditionList;
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(2, false));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showSuppliersRadioButton.IsChecked.Value)
                    {
                        ObservableCollection<Party> oc = CachedData.PartyConditionList;
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(3, false));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showSalespersonRadioButton.IsChecked.Value)
                    {
                        ObservableCollection<Party> oc = CachedData.PartyConditionList;
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(1, false));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                }
                else
                {
                    // With archived parties included, show-all loads the full cached PartyList.
                    // Every other filter builds a new collection from a manager call.
                    ObservableCollection<Party> oc = CachedData.PartyList;

                    if (showAllPartiesRadioButton.IsChecked == true)
                        GenericUtil<Party>.LoadListViewCachedData(CachedData.PartyList, (MainListControl as LorraniaListView));

                    // By-division with archive uses IncludeInactive for the current division's Id,
                    // not FindByCondition.
                    if (showByDivisionRadioButton.IsChecked.Value)
                    {
                        oc = new ObservableCollection<Party>(_partyManager.IncludeInactive(UserContext.CurrentDivision.Id));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showCustomersRadioButton.IsChecked.Value)
                    {
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(0, true));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showContactsRadioButton.IsChecked.Value)
                    {
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(2, true));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showSuppliersRadioButton.IsChecked.Value)
                    {
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(3, true));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                    else if (showSalespersonRadioButton.IsChecked.Value)
                    {
                        oc = new ObservableCollection<Party>(_partyManager.FindByCondition(1, true));
                        GenericUtil<Party>.LoadListViewCachedData(oc, (MainListControl as LorraniaListView));
                    }
                }

                IsProcessing = false;
                // Runs after the list source has been replaced, whichever branch loaded it.
                LoadMainListControlData();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds a GridView with six fixed columns, in order: Name, ShortName, then Customer,
        /// Contact, Supplier and Salesperson as boolean columns. Headers come from the "Common" GUI
        /// text section, and the list starts sorted ascending by Name.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                            System.Windows.TextAlignment.Center, "Name", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "ShortName"),
                                      System.Windows.TextAlignment.Center, "ShortName", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(1, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "Customer"),
                              System.Windows.TextAlignment.Center, "Customer");
            gridView.Columns.Insert(2, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "Contact"),
                              System.Windows.TextAlignment.Center, "Buyer");
            gridView.Columns.Insert(3, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "Supplier"),
                              System.Windows.TextAlignment.Center, "Supplier");
            gridView.Columns.Insert(4, gridViewColumn);

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Fix, LorraniaGUILanguage.GetGUIText("Common", "Salesperson"),
                              System.Windows.TextAlignment.Center, "Salesperson");
            gridView.Columns.Insert(5, gridViewColumn);

            partyListListView.View = gridView;
            partyListListView.Sort("Name", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Creates a new Party with every flag false except KeepDocumentOnFile, which is true. The
        /// three certifications are set to the "001" type, and the party gets one PartyDivision for
        /// the user's current division.
        /// </summary>
        protected override void CreateData()
        {
            Party = new Party();
 
            Party.Customer = false;
            Party.Buyer = false;
            Party.Supplier = false;
            Party.Salesperson = false;
            Party.Taxable = false;
            Party.InvoiceToBeEmailed = false;
            Party.CertificationOfPerformanceRequired = false;
            Party.HardwareApprovedSupplierRequired = false;
            Party.MaterialApprovedSupplierRequired = false;
            Party.OutsideProcessingApprovedSupplierRequired = false;
            Party.RequiresSource = false;
            Party.KeepDocumentOnFile = true;

            // FirstOrDefault returns null when no certification type has this code. In that case
            // the three certifications stay null, and the same lookup in SetBinding also finds
            // nothing.
            var certification = _certificationTypeList.Where(c => c.Code == "001").FirstOrDefault();

            Party.HardwareCertification = certification;
            Party.MaterialCertification = certification;
            Party.OutsideProcessingCertification = certification;

            PartyDivision partyDivision = new PartyDivision();
            partyDivision.Party = Party;
            // The division is looked up by Id in CachedData.DivisionList. It is null if the
            // current division's Id is not in that list.
            partyDivision.Division = CachedData.DivisionList.Where(d => d.Id == UserContext.CurrentDivision.Id).FirstOrDefault();

            Party.AddPartyDivision(partyDivision);

            // Sets the _priority field to 500. This is a separate member from the Priority
            // property bound to priorityTextBox in SetBinding.
            _priority = 500;
        }

        /// <summary>
        /// For a new party, only the addresses list is loaded here.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadAddressesListViewData();
        }

        /// <summary>
        /// Binds each control by property path, so a renamed Party property breaks only its own
        /// binding. Some nullable values are first replaced with defaults on Party itself, so
        /// loading an existing record can change it.
        /// </summary>
        protected override void SetBinding()
        {
            auditCommentTextBox.SetBinding(TextBox.TextProperty, "AuditComments");
            cellPhoneTextBox.SetBinding(TextBox.TextProperty, "CellPhone");
            emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            // nameTextBox and the ComboBox wrappers below bind their inner control, while
            // discountComboBox is bound directly.
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
            shortNameTextBox.SetBinding(TextBox.TextProperty, "ShortName");
            // Integer fields bind LorraniaIntegerTextBox.ValueProperty, not Text, so the path
            // targets a numeric value.
            daysEarlyTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysEarly");
            daysLateTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysLate");
            priorityTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Priority");
            referenceIdTextBox.SetBinding(TextBox.TextProperty, "ReferenceId");
            woShipDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "WorkOrderShipDays");
            woSchedulingDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "WorkOrderSchedulingDays");
            buyerCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Buyer");
            customerCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Customer");
            salespersonCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Salesperson");
            supplierCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Supplier");
            // Null Taxable becomes false before binding, so the check box starts unchecked instead
            // of holding null.
            if (Party.Taxable == null)
                Party.Taxable = false;

            taxableCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Taxable");
            inactiveDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "InactiveDate");
            lastAuditPicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastAuditDate");
            lastReviewDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastReviewDate");
            onHoldDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "OnHoldDate");
            currencyCodeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "CurrencyCode");
            discountComboBox.SetBinding(ComboBox.SelectedItemProperty, "Discount");
            paymentMethodComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "PaymentMethod");
            shipViaComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "ShipVia");
            termComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Term");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");

            // Same lookup as in CreateData. Each certification is filled only when it is null, so
            // values already on the party are kept.
            var certification = _certificationTypeList.Where(c => c.Code == "001").FirstOrDefault();

            if (Party.HardwareCertification == null)
                Party.HardwareCertification = certification;

            hardwareCertificationComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "HardwareCertification");

            if (Party.MaterialCertification == null)
                Party.MaterialCertification = certification;

            materialCertificationComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "MaterialCertification");

            if (Party.OutsideProcessingCertification == null)
                Party.OutsideProcessingCertification = certification;

            outsideProcessingCertificationComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "OutsideProcessingCertification");

            if (Party.CertificationOfPerformanceRequired == null)
                Party.CertificationOfPerformanceRequired = false;

            certificationOfPerformanceRequiredCheckbox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "CertificationOfPerformanceRequired");

            if (Party.HardwareApprovedSupplierRequired == null)
                Party.HardwareApprovedSupplierRequired = false;

            hardwareApprovedRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "HardwareApprovedSupplierRequired");

            if (Party.MaterialApprovedSupplierRequired == null)
                Party.MaterialApprovedSupplierRequired = false;

            materialApprovedRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "MaterialApprovedSupplierRequired");

            if (Party.OutsideProcessingApprovedSupplierRequired == null)
                Party.OutsideProcessingApprovedSupplierRequired = false;

            outsideProcessingApprovedRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "OutsideProcessingApprovedSupplierRequired");

            // RequiresSource is defaulted here, but its check box is bound further down, after
            // invoiceToBeEmailedCheckBox.
            if (Party.RequiresSource == null)
                Party.RequiresSource = false;

            if (Party.InvoiceToBeEmailed == null)
                Party.InvoiceToBeEmailed = false;

            invoiceToBeEmailedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "InvoiceToBeEmailed");
            // KeepDocumentOnFile has no null default here. Only CreateData sets it, to true.
            keepDocumentOnFileCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "KeepDocumentOnFile");
            qualityLevelComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "QualityLevel");
            requiresSourceCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "RequiresSource");
            taxIDOrSSNTextBox.SetBinding(LorraniaTextBox.TextProperty, "SSNOrTaxID");
            webSiteAddressTextBox.SetBinding(LorraniaTextBox.TextProperty, "Website");
            // The estimator combo box edits the party's User property.
            estimatorComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
        }

        /// <summary>
        /// Prepares the form for a new party after its data exists. It clears the address
        /// selection, shows the details tab, focuses the name box and then runs the base setup.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // The selection index and _address are cleared while IsProcessing is true, and both
            // are reset together.
            IsProcessing = true;
            addressesListView.SelectedIndex = -1;
            _address = null;
            IsProcessing = false;

            // The details tab is selected before Focus, so the name box is on the visible tab when
            // it receives focus.
            if (!detailsInformationTabItem.IsSelected)
                detailsInformationTabItem.IsSelected = true;

            nameTextBox.Focus();

            // The base class setup runs last, after this form's own controls are prepared.
            base.SetupControlsForCreateNew();
        }
        #endregion
    }
}
