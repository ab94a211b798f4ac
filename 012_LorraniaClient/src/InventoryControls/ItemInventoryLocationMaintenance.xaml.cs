/*
 * Edits or creates a single item inventory location record for an item, optionally tied to a work
 * order. The constructor stores the item and work order and sets EditData, and Initialize resolves
 * the two managers. The other overrides fill the record, bind its fields and validate a save. The
 * chosen location is tracked in _loc, which is resolved through a search dialog whenever the
 * location text is confirmed or loses focus. A save is refused while the text is blank or _loc is
 * unresolved. Negative quantities are rejected unless the current division's parameter allows
 * negative inventory.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Windows;

namespace Lorrania.Client.InventoryControls
{
    /// <summary>
    /// Interaction logic for ItemInventoryLocationMaintenance.xaml
    /// </summary>
    public partial class ItemInventoryLocationMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Resolved in Initialize. GetData checks the item inventory location manager for null
        /// before using it.
        /// </summary>
        private IItemInventoryLocationManager _itemInventoryLocationManager;
        private ILocationManager _locationManager;
        private Item _item;
        private WorkOrder _workOrder;
        private decimal _originalQuantity;
        /// <summary>
        /// The location last resolved by the search dialog, or taken from an existing record when
        /// it opens; ValidateSaveData refuses to save while it is null.
        /// </summary>
        private Location _loc;

        #endregion

        /// <summary>
        /// A typed view of WorkingData that returns null if WorkingData holds another entity type.
        /// </summary>
        private ItemInventoryLocation ItemInventoryLocation
        {
            get
            {
                return WorkingData as ItemInventoryLocation;
            }
            set
            {
                WorkingData = value;
            }
        }

        public ItemInventoryLocationMaintenance(Item currentItem, WorkOrder currentWorkOrder, ItemInventoryLocation currentItemInventoryLocation)
        {
            _item = currentItem;
            _workOrder = currentWorkOrder;
            EditData = currentItemInventoryLocation;
            InitializeComponent();
        }

        #region Virtual Methods

        public override void Initialize()
        {
            // The managers are set before base.Initialize is called.
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void CreateData()
        {
            // The new record is built from the current item. With a work order numbered 1234, the
            // lot number becomes "WO1234".
            ItemInventoryLocation = ItemInventoryUtil.CreateItemInventoryLocation(_item, null, false);
            if (_workOrder != null)
            {
                ItemInventoryLocation.LotNumber = "WO" + _workOrder.WorkOrderNumber;
            }
        }

        protected override void SetBinding()
        {
            // Location Tab
            this.locationTextBox.TextBox.SetBinding(TextBox.TextProperty, "Location.FullLocation");
            this.containerTextBox.SetBinding(TextBox.TextProperty, "Container");
            this.lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            this.quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            this.createDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            this.expirationDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ExpirationDate");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            this.defaultLocationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "DefaultLocation");
            // The last transaction date is written once as text rather than bound, so later
            // changes to it are not shown.
            this.lastTransactionDateLabel1.Content = ItemInventoryLocation.LastTransactionDate.ToString();
        }

        protected override void SetupControlsForCreateNew()
        {
            // The eraser is enabled only for new records.
            this.locationTextBox.TextBox.ShowEraser = true;
            this.locationTextBox.Focus();

            quantityTextBox.Value = 0;

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is available only when an existing record is being edited.
            resetButton.IsEnabled = IsEdit;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase oldData = null;
            ItemInventoryLocation iil = existData as ItemInventoryLocation;

            // A new record yields a copy including its children. An existing one is reloaded by Id
            // through the manager. Anything else, or a missing manager, yields null.
            if (iil != null)
            {
                if (iil.IsNew)
                {
                    ItemInventoryLocation newIil = new ItemInventoryLocation();
                    newIil.CopyIncludeChildrenFrom(iil);
                    oldData = newIil;
                }
                else if (_itemInventoryLocationManager != null)
                {
                    oldData = _itemInventoryLocationManager.FindById(iil.Id);
                }
            }
            return oldData;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.containerTextBox.Focus();

            // A null quantity is recorded as 0.
            _originalQuantity = (ItemInventoryLocation.Quantity.HasValue) ? ItemInventoryLocation.Quantity.Value : 0;
            // Seeding _loc from the record lets an unchanged existing location pass validation
            // without a new search.
            _loc = ItemInventoryLocation.Location;

            base.SetupControlsForOpenExist();
        }

        private void AddLocationButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowLocationQuickAddDialog();
        }

        private void QuantityTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Negatives are allowed only when a division parameter exists and NegativeInventory
            // equals true; otherwise they are rejected.
            bool isAllowNegativeValue = UserContext.CurrentDivision.DivisionParameter != null ? (UserContext.CurrentDivision.DivisionParameter.NegativeInventory == true) : false;
            if (!isAllowNegativeValue)
            {
                decimal qty = 0;
                if (ItemInventoryLocation.Quantity != null)
                {
                    qty = ItemInventoryLocation.Quantity.Value;
                }

                if (qty < 0)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoNegativeInventoryDialogMessage"));
                    // The quantity is cleared to null and focus returns to the field so the user
                    // can re-enter it.
                    ItemInventoryLocation.Quantity = null;
                    quantityTextBox.Focus();
                }
            }
        }

        protected override bool ValidateSaveData()
        {
            if (locationTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "LocationBlankValidationDialogMessage"));
                locationTextBox.Focus();
                return false;
            }

            if (_loc == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "LocationDoesNotExistValidationDialogMessage"));
                locationTextBox.Focus();
                return false;
            }

            // A null quantity skips the negative check entirely, so it does not block the save.
            if (ItemInventoryLocation.Quantity != null)
            {
                bool isAllowNegativeValue = UserContext.CurrentDivision.DivisionParameter != null ? (UserContext.CurrentDivision.DivisionParameter.NegativeInventory == true) : false;
                if (!isAllowNegativeValue)
                {
                    if (ItemInventoryLocation.Quantity.Value < 0)
                    {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoNegativeInventoryDialogMessage"));
                        ItemInventoryLocation.Quantity = null;
                        quantityTextBox.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region Private Methods

        private void SearchLocationButton_Click(object sender, RoutedEventArgs e)
        {
            SearchForLocation();
        }

        private void SearchForLocation()
        {
            string locationText = locationTextBox.Text;
            // The text and _loc are passed by ref, so the dialog can replace both.
            UIManager.UIManager.ShowLocationSearchDialog(ref locationText, ref _loc);
            if (_loc != null)
            {
                // A new record gets only the foreign key. An existing record gets the full
                // Location reloaded from the location manager by Id.
                if (IsNew)
                {
                    ItemInventoryLocation.LocationFK = _loc.Id;
                } 
                else
                {
                    ItemInventoryLocation.Location = _locationManager.FindById(_loc.Id);
                }

                // Writing the resolved full location back makes the LostFocus check match, so
                // leaving the box does not search again.
                locationTextBox.TextBox.Text = _loc.FullLocation;
            }
        }

        private void LocationTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // In WPF, Return and Enter are the same key value, so either check matches the same
            // key press.
            if (e.Key == Key.Return
                || e.Key == Key.Enter
                || e.Key == Key.Tab)
            {
                SearchForLocation();
            }
        }

        private void LocationTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A search runs only when no location is resolved or the user has typed text that no
            // longer matches it.
            if (_loc == null || locationTextBox.Text != _loc.FullLocation)
            {
                SearchForLocation();
            }
        }

        #endregion
    }
}
