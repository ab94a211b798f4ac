/*
 * Provides the create-or-edit dialog for a purchase order supplier record, layered on a
 * maintenance dialog base class that supplies WorkingData, EditData, IsEdit and the override
 * hooks. One constructor opens an existing record and the other starts a new one tied to a
 * purchase order. Initialize resolves the supplier manager, which GetData later uses to reload
 * saved records. LoadControlsData fills the contact and supplier combo boxes from the cached
 * active party list. SetBinding connects the controls to the record's properties by path.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderSupplierDialog.xaml
    /// </summary>
    public partial class PurchaseOrderSupplierDialog : LorraniaMaintenanceDialogUserControl
    {
        private IPurchaseOrderSupplierManager _purchaseOrderSupplierManager;
        private PurchaseOrder _purchaseOrder;

        /// <summary>
        /// Typed view of the base class's WorkingData; the getter yields null when WorkingData
        /// holds something other than a PurchaseOrderSupplier.
        /// </summary>
        private PurchaseOrderSupplier PurchaseOrderSupplier
        {
            get
            {
                return WorkingData as PurchaseOrderSupplier;
            }
            set
            {
                WorkingData = value;
            }
        }

        /// <summary>
        /// Edit mode: the given record becomes EditData and _purchaseOrder stays null.
        /// </summary>
        public PurchaseOrderSupplierDialog(PurchaseOrderSupplier purchaseOrderSupplier)
        {
            EditData = purchaseOrderSupplier;

            InitializeComponent();
        }

        /// <summary>
        /// Create mode: only the parent order is kept, and CreateData later copies its Id into the
        /// new record.
        /// </summary>
        public PurchaseOrderSupplierDialog(PurchaseOrder purchaseOrder)
        {
            _purchaseOrder = purchaseOrder;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // The manager is resolved before base initialization runs; if it were still null,
            // GetData would return null for any saved record.
            _purchaseOrderSupplierManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderSupplierManager>();

            base.Initialize();
        }
        
        protected override void LoadControlsData()
        {
            LoadContactComboBoxData();
            LoadSupplierComboBoxData();

            base.LoadControlsData();
        }

        private void LoadContactComboBoxData()
        {
            // IsProcessing is raised for the duration of the cached load and cleared afterwards.
            IsProcessing = true;
            
			GenericUtil<Party>.LoadBuyerComboBoxCachedData(
                CachedData.PartyActiveList, new ComboBox[] { contactComboBox.ComboBox });
            // Items are ordered by Name ascending, matching the DisplayMemberPath set next.
            contactComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            contactComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            // Both combo boxes draw from the same cached active party list, each through its own
            // loader.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(
                CachedData.PartyActiveList, new ComboBox[] { supplierComboBox.ComboBox });
            supplierComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            supplierComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            PurchaseOrderSupplier = new PurchaseOrderSupplier();
            // A new record starts unchecked, and it stays unlinked to any order when the dialog
            // was opened without one.
            PurchaseOrderSupplier.IsUsed = false;
            if (_purchaseOrder != null)
            {
                PurchaseOrderSupplier.PurchaseOrderFK = _purchaseOrder.Id;
            }
            
            // The initial bid status is the first cached entry whose Code is "004", or null when
            // none matches.
            PurchaseOrderSupplier.PurchaseOrderBidStatus = CachedData.PurchaseOrderBidStatusList.Where(p => p.Code == "004").FirstOrDefault();
        }

        protected override void SetBinding()
        {
            bidStatusLabel1.SetBinding(ContentControl.ContentProperty, "PurchaseOrderBidStatus.Description");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            // The contact selection binds to Party and the supplier selection to Party1.
            contactComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party");
            isUsedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "IsUsed");
            // The label shows the raw purchase order key rather than a description.
            purchaseOrderLabel1.SetBinding(ContentControl.ContentProperty, "PurchaseOrderFK");
            supplierComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party1");
        }

        protected override void SetupControlsForCreateNew()
        {
            supplierComboBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when an existing record is being edited.
            if (IsEdit)
            {
                resetButton.IsEnabled = true;
            }
            else
            {
                resetButton.IsEnabled = false;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase getData = null;
            PurchaseOrderSupplier purchaseOrderSupplier = existData as PurchaseOrderSupplier;
            if (purchaseOrderSupplier != null)
            {
                // An unsaved record is copied with its children into a fresh instance, leaving the
                // original untouched.
                if (purchaseOrderSupplier.IsNew)
                {
                    PurchaseOrderSupplier newPurchaseOrderSupplierData = new PurchaseOrderSupplier();
                    newPurchaseOrderSupplierData.CopyIncludeChildrenFrom(purchaseOrderSupplier);
                    getData = newPurchaseOrderSupplierData;
                }
                else
                {
                    if (_purchaseOrderSupplierManager != null)
                    {
                        // A saved record is reloaded by Id through the manager instead of reusing
                        // the passed instance.
                        getData = _purchaseOrderSupplierManager.FindById(purchaseOrderSupplier.Id);
                    }
                }
            }

            // Null is returned when existData is not a PurchaseOrderSupplier or when the manager
            // is unavailable.
            return getData;
        }

        /// <summary>
        /// The body is empty, so opened data stays exactly as GetData returned it.
        /// </summary>
        protected override void CorrectOpenData()
        {
        }

        protected override void SetupControlsForOpenExist()
        {
            supplierComboBox.ComboBox.Focus();

            base.SetupControlsForOpenExist();
        }
    }
}
