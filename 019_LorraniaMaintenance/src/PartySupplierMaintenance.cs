/*
 * Runs a dialog that creates or edits a supplier entry under a given parent party. The
 * quality-level and supplier combos are filled from cached lists, and SetBinding connects the
 * text, date and combo controls to properties of the working PartySupplier. Picking a supplier
 * copies its quality level, audit and review dates, and contact details onto the working entry,
 * and the user can then adjust them. A new entry gets the cached instance of the parent party. An
 * existing entry is reloaded through the manager, and a not-yet-saved one is deep-copied.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for PartySupplierMaintenance.xaml
    /// </summary>
    public partial class PartySupplierMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Member

        private IPartySupplierManager _partySupplierManager;
        /// <summary>
        /// Used only in CreateData to look up the matching cached party, so it must be non-null
        /// whenever a new entry is created.
        /// </summary>
        private Party _parentParty = null;

        #endregion Member

        #region Properties

        private PartySupplier PartySupplier
        {
            get { return WorkingData as PartySupplier; }
            set { WorkingData = value; }
        }

        #endregion Properties

        #region Constructor

        public PartySupplierMaintenance(PartySupplier currentPartySupplier, Party parentParty)
        {
            EditData = currentPartySupplier;
            _parentParty = parentParty;
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        public override void Initialize()
        {
            _partySupplierManager = ManagerFactory.GetInstance().GetManager<IPartySupplierManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadQualityLevelComboBox();
            LoadSupplierComboBoxBoxData();

            base.LoadControlsData();
        }

        private void LoadQualityLevelComboBox()
        {
            IsProcessing = true;
            GenericUtil<QualityLevel>.LoadComboBoxCachedData(CachedData.QualityLevelList, new ComboBox[] { qualityLevelComboBox.ComboBox });
            qualityLevelComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            qualityLevelComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void LoadSupplierComboBoxBoxData()
        {
            IsProcessing = true;
            // The supplier choices come from the cached active-party list, sorted by Name below to
            // match the display member.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyActiveList, new ComboBox[] { supplierComboBox.ComboBox });
            supplierComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            supplierComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        private void SupplierComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Party supplier = supplierComboBox.ComboBox.SelectedItem as Party;
            // Returns when the selection is cleared, leaving all previously copied values in
            // place.
            if (supplier == null)
            {
                return;
            }
            // The quality level is replaced only when the supplier has one, so choosing a supplier
            // without a level keeps the current choice. For a foreign key of 5, the cached level
            // with primary key 5 is taken, or null if none matches.
            if (supplier.QualityLevelFK.HasValue)
            {
                PartySupplier.QualityLevel = CachedData.QualityLevelList.Where(q => q.QualityLevelPK == supplier.QualityLevelFK).FirstOrDefault();
            }
            // The dates and contact fields are overwritten without any condition, so null values
            // on the supplier clear whatever the user had entered.
            PartySupplier.LastAuditDate = supplier.LastAuditDate;
            PartySupplier.LastReviewDate = supplier.LastReviewDate;
            PartySupplier.Email = supplier.Email;
            PartySupplier.Fax = supplier.Fax;
            PartySupplier.Website = supplier.Website;
            PartySupplier.Phone = supplier.Phone;
        }

        protected override void CreateData()
        {
            PartySupplier = new PartySupplier();
            // The parent is resolved from the cached PartyList by Id instead of being assigned
            // directly, and it becomes null when that Id is not cached.
            PartySupplier.ParentParty = CachedData.PartyList.Where(p => p.Id == _parentParty.Id).FirstOrDefault();
        }

        protected override void SetBinding()
        {
            emailTextBox.SetBinding(TextBox.TextProperty, "Email");
            faxTextBox.SetBinding(TextBox.TextProperty, "Fax");
            lastAuditPicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastAuditDate");
            lastReviewDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastReviewDate");
            phoneTextBox.SetBinding(TextBox.TextProperty, "Phone");
            qualityLevelComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "QualityLevel");
            // The supplier combo's selection is bound to the Party1 property of the working entry.
            supplierComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party1");
            webSiteAddressTextBox.SetBinding(TextBox.TextProperty, "Website");
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // With at least one supplier, the first one is preselected; with an empty list the
            // index stays -1, meaning no selection.
            int index = -1;
            if (supplierComboBox.ComboBox.Items.Count > 0)
            {
                index = 0;
            }
            supplierComboBox.ComboBox.SelectedIndex = index;
            IsProcessing = false;
            supplierComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while editing an existing entry. This override sets the button
            // directly and does not call the base method.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            PartySupplier partySupplier = existData as PartySupplier;
            if (partySupplier != null)
            {
                if (partySupplier.IsNew)
                {
                    // A new entry has nothing stored to reload, so a deep copy with children is
                    // edited, leaving the passed object unchanged.
                    PartySupplier newPartySupplier = new PartySupplier();
                    newPartySupplier.CopyIncludeChildrenFrom(partySupplier);
                    data = newPartySupplier;
                }
                else
                {
                    if (_partySupplierManager != null)
                    {
                        // An existing entry is fetched again by Id; a non-PartySupplier input or a
                        // missing manager returns null.
                        data = _partySupplierManager.FindById(partySupplier.Id);
                    }
                }
            }
            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            supplierComboBox.Focus();
            base.SetupControlsForOpenExist();
        }

        #endregion Methods
    }
}
