/*
 * Provides a maintenance screen for Party records, built on LorraniaMaintenanceWindowUserControl
 * by overriding its setup hooks. The constructor takes the party being edited. Initialize resolves
 * the manager services from ManagerFactory, registers the module codes and the party list view,
 * then defers to the base. LoadControlsData fills each lookup combo box from CachedData, sorting
 * it and choosing its display member. LoadMainListControlData fills the party list with all
 * parties or only those whose names begin with the search text; the combo box loaders and the
 * filtered list loader raise IsProcessing while they run and clear it afterwards.
 */
#region Using Directives

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System;
using Lorrania.Client.Security;

#endregion Using Directives

namespace Lorrania.Maintenance
{
    public partial class PartyMaintenance : LorraniaMaintenanceWindowUserControl
    {

        #region Services

        /// <summary>
        /// Manager services, resolved once in Initialize and null until it runs.
        /// </summary>
        private IPartyManager _partyManager;
        private IAddressManager _addressManager;
        private IPartyBuyerManager _partyBuyerManager;
        private IPartyCustomerGroupManager _partyCustomerGroupManager;
        private IPartyDivisionManager _partyDivisionManager;
        private IPartySalespersonManager _partySalespersonManager;
        private IPartySupplierManager _partySupplierManager;

        #endregion Services

        /// <summary>
        /// Typed view over WorkingData; the `as` cast gives null when WorkingData holds something
        /// other than a Party, and setting it replaces WorkingData.
        /// </summary>
        private Party Party
        {
            get
            {
                return this.WorkingData as Party;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        /// <summary>
        /// Holds the certification type list read from the cache in LoadControlsData.
        /// </summary>
        private ObservableCollection<CertificationType> _certificationTypeList;
        private Address _address;
        private PartyBuyer _partyBuyer;
        private PartyCustomerGroup _partyCustomerGroup;
        private PartyDivision _partyDivision;
        private PartySalesperson _partySalesperson;
        private PartySupplier _partySupplier;
        private PartySearchEnum _partySearchEnum;
        /// <summary>
        /// Permission for the address module codes, read in LoadSecurityPermissions.
        /// </summary>
        private SecurityGroupModulePermission _addressMaintenancePermission;
        private int _priority = 500;

        public PartyMaintenance(Party currentParty)
        {
            // The party being edited is stored in EditData before InitializeComponent builds the
            // XAML controls.
            this.EditData = currentParty;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Each manager comes from the shared ManagerFactory instance, looked up by its
            // interface type.
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
            _partyBuyerManager = ManagerFactory.GetInstance().GetManager<IPartyBuyerManager>();
            _partyCustomerGroupManager = ManagerFactory.GetInstance().GetManager<IPartyCustomerGroupManager>();
            _partyDivisionManager = ManagerFactory.GetInstance().GetManager<IPartyDivisionManager>();
            _partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
            _partySupplierManager = ManagerFactory.GetInstance().GetManager<IPartySupplierManager>();
            // The module and permission codes and the main list control are set before
            // base.Initialize, so they are already in place when the base code runs.
            this.MaintenanceModuleCode = "007";
            this.MaintenanceModulePermissionCode = "007001";
            this.MainListControl = this.partyListListView;
            base.Initialize();
        }

        protected override void LoadSecurityPermissions()
        {
            // Fetches a permission for the current user and division using its own pair of codes,
            // separate from the codes this screen registers in Initialize.
            _addressMaintenancePermission = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "001", "001001");
            base.LoadSecurityPermissions();
            // Set after the base call, so the import button ends up visible whatever the base step
            // did with it.
            this.importButton.Visibility = Visibility.Visible;
        }

        protected override void LoadControlsData()
        {
            // Keeps the cached certification list in a field; the combo boxes below are filled
            // from CachedData directly.
            this._certificationTypeList = CachedData.CertificationTypeList;
            LoadCertificationTypeComboBoxesData();
            LoadCurrencyCodeComboBoxData();
            LoadDiscountComboBoxData();
            LoadEstimatorComboBoxData();
            LoadPaymentMethodComboBoxData();
            LoadQualityLevelComboBox();
            LoadShipViaComboBoxData();
            LoadTermComboBoxData();
            base.LoadControlsData();
        }

        private void LoadCertificationTypeComboBoxesData()
        {
            this.IsProcessing = true;
            // One cached list feeds all three certification combo boxes. Each shows Description
            // but is sorted by Code, so an item's position follows its code rather than its
            // displayed text.
            GenericUtil<CertificationType>.LoadComboBoxCachedData(
                CachedData.CertificationTypeList,
                materialCertificationComboBox.ComboBox,
                hardwareCertificationComboBox.ComboBox,
                outsideProcessingCertificationComboBox.ComboBox);

            this.materialCertificationComboBox.DisplayMemberPath = "Description";
            this.materialCertificationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            this.hardwareCertificationComboBox.DisplayMemberPath = "Description";
            this.hardwareCertificationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            this.outsideProcessingCertificationComboBox.DisplayMemberPath = "Description";
            this.outsideProcessingCertificationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            this.IsProcessing = false;
        }

        private void LoadCurrencyCodeComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<CurrencyCode>.LoadComboBoxCachedData(
                CachedData.CurrencyCodeList,
                currencyCodeComboBox.ComboBox);
            // Currency codes are both sorted and displayed by Description.
            this.currencyCodeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.currencyCodeComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        private void LoadDiscountComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<Discount>.LoadComboBoxCachedData(
                CachedData.DiscountList,
                discountComboBox);
            // discountComboBox is used directly, not through a .ComboBox member, because it
            // carries its own grid columns, set up in SetupDiscountComboBoxData.
            SetupDiscountComboBoxData();
            this.IsProcessing = false;
        }

        private void SetupDiscountComboBoxData()
        {
            // The closed box shows CodeDescription, while the open list shows separate Code,
            // Description and DiscountPercentage columns sorted by Code.
            this.discountComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            this.discountComboBox.DisplayMemberPath = "CodeDescription";

            // Clearing first means a second call rebuilds the three columns instead of adding
            // three more.
            this.discountComboBox.Columns.Clear();
            // index runs 0, 1, 2, so the columns appear in the order Code, Description,
            // DiscountPercentage.
            int index = 0;

            LorraniaDataGridTextColumn codeColumn = new LorraniaDataGridTextColumn();
            // Header text comes from LorraniaGUILanguage under the "Common" group, using the key
            // given.
            codeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code"));
            codeColumn.ColumnMode = ColumnMode.None;
            codeColumn.Binding = new System.Windows.Data.Binding("Code");
            codeColumn.Width = DataGridLength.Auto;
            this.discountComboBox.Columns.Insert(index, codeColumn);
            index = index + 1;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.None;
            descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            this.discountComboBox.Columns.Insert(index, descriptionColumn);
            index = index + 1;

            // The percentage uses the decimal column type rather than the text column type used
            // for the other two.
            LorraniaDataGridDecimalColumn discountPercentageColumn = new LorraniaDataGridDecimalColumn();
            discountPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DiscountPercentage"));
            discountPercentageColumn.ColumnMode = ColumnMode.None;
            discountPercentageColumn.Binding = new System.Windows.Data.Binding("DiscountPercentage");
            discountPercentageColumn.Width = DataGridLength.Auto;
            this.discountComboBox.Columns.Insert(index, discountPercentageColumn);
            index = index + 1;
        }

        private void LoadEstimatorComboBoxData()
        {
            this.IsProcessing = true;
            // Only users of the current division are offered as estimators, and they are listed
            // and shown by FullName.
            GenericUtil<User>.LoadComboBoxCachedData(
                CachedData.UserFromCurrentDivisionList,
                estimatorComboBox.ComboBox);

            this.estimatorComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            this.estimatorComboBox.DisplayMemberPath = "FullName";
            this.IsProcessing = false;
        }

        private void LoadPaymentMethodComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<PaymentMethod>.LoadComboBoxCachedData(
                    CachedData.PaymentMethodList,
                    paymentMethodComboBox.ComboBox);

            this.paymentMethodComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.paymentMethodComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        private void LoadQualityLevelComboBox()
        {
            this.IsProcessing = true;
            GenericUtil<QualityLevel>.LoadComboBoxCachedData(
                    CachedData.QualityLevelList,
                    qualityLevelComboBox.ComboBox);

            this.qualityLevelComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.qualityLevelComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        private void LoadShipViaComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<ShipVia>.LoadComboBoxCachedData(
                CachedData.ShipViaList,
                shipViaComboBox.ComboBox);
            this.shipViaComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.shipViaComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        private void LoadTermComboBoxData()
        {
            this.IsProcessing = true;
            GenericUtil<Term>.LoadComboBoxCachedData(
                CachedData.TermList,
                termComboBox.ComboBox);

            this.termComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            this.termComboBox.DisplayMemberPath = "Description";
            this.IsProcessing = false;
        }

        protected override void LoadMainListControlData()
        {
            // An empty search box loads the unfiltered list; any text, even a single space, goes
            // through the filtered path.
            if (searchTextBox.Text == string.Empty)
            {
                LoadPartyListView();
            }
            else
            {
                LoadPartyListViewWithConditions();
            }
        }

        private void LoadPartyListViewWithConditions()
        {
            List<Party> t;
            // With "show all" checked, the archive checkbox chooses between the active list and
            // the full list. Otherwise only the current division's parties are searched and the
            // archive checkbox has no effect. Comparing IsChecked to true treats a null state as
            // unchecked.
            if (showAllPartiesRadioButton.IsChecked == true)
            {
                if (includeArchiveCheckBox.IsChecked.Value == false)
                {
                    // StartsWith with ignoreCase true and a null culture compares
                    // case-insensitively in the current culture; a search of "ac" keeps "Acme" and
                    // "ACE Tools" but not "Pacific".
                    t = CachedData.PartyActiveList.Where(p => p.Name.StartsWith(searchTextBox.Text, true, null)).ToList();
                }
                else
                {
                    t = CachedData.PartyList.Where(p => p.Name.StartsWith(searchTextBox.Text, true, null)).ToList();
                }
            }
            else
            {
                t = CachedData.PartyFromCurrentDivisionList.Where(p => p.Name.StartsWith(searchTextBox.Text, true, null)).ToList();
            }
            // The filtered list is copied into a new ObservableCollection before being handed to
            // the list view.
            ObservableCollection<Party> result = new ObservableCollection<Party>(t);
            this.IsProcessing = true;
            GenericUtil<Party>.LoadListViewCachedData(result, this.MainListControl as LorraniaListView);
            this.IsProcessing = false;
            // The base step runs only after the list view has been loaded with the filtered
            // parties.
            base.LoadMainListControlData();
        }
    }
}
