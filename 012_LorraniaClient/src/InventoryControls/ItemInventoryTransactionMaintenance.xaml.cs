/*
 * A dialog control for entering one inventory transaction for an item at a location, overriding
 * the hooks of LorraniaMaintenanceDialogUserControl. The constructor stores the transaction type,
 * item, location and the item's stock record at that location, and Initialize fetches the
 * transaction manager from ManagerFactory. CreateData builds a new transaction from the stored
 * values, and SetBinding ties the quantity, cost, comment and standard-cost controls to it.
 * SetControlsStatus locks cost entry for the type whose Code is "012". Unless the current division
 * allows negative inventory, ValidateSaveData and QuantityTextBox_LostFocus reject a quantity that
 * would push stock below zero, and CorrectSaveData clears SetAsStandardCost for negative
 * quantities.
 */
namespace Lorrania.Client.InventoryControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Maintenance.Service;

    /// <summary>
    /// Interaction logic for ItemInventoryTransactionMaintenance.xaml
    /// </summary>
    public partial class ItemInventoryTransactionMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Null until Initialize runs. While it is null, GetData returns null for a saved
        /// transaction.
        /// </summary>
        private IItemInventoryTransactionManager _itemInventoryTransactionManager = null;
        /// <summary>
        /// The transaction type, item and location are passed to the constructor. CreateData copies
        /// them onto each new transaction, and SetBinding reads _location.Description with no null
        /// check, so a location must be supplied.
        /// </summary>
        private ItemInventoryTransactionType _itemInventoryTransactionType = null;
        private Item _item = null;
        private Location _location = null;
        /// <summary>
        /// Stock of the item at the location, added to the entered quantity to get the resulting
        /// stock. When it is null, QuantityTextBox_LostFocus skips its check and ValidateSaveData
        /// adds nothing to the entered quantity.
        /// </summary>
        private ItemInventoryLocation _itemInventoryLocation = null;
        #region Properties

        /// <summary>
        /// Gets or sets the current ItemInventoryTransaction.
        /// </summary>
        private ItemInventoryTransaction ItemInventoryTransaction
        {
            // Views the base class's WorkingData as a transaction, giving null when WorkingData is
            // empty or holds another type.
            get { return WorkingData as ItemInventoryTransaction; }
            set { WorkingData = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ItemInventoryTransactionMaintenance class.
        /// </summary>
        /// <param name="currentItemInventoryTransactionType">The transaction type.</param>
        /// <param name="currentItem">The current item.</param>
        /// <param name="currentLocation">The current location.</param>
        /// <param name="itemInventoryLocation">The inventory of the item at the location.</param>
        public ItemInventoryTransactionMaintenance(ItemInventoryTransactionType currentItemInventoryTransactionType, Item currentItem, Location currentLocation, ItemInventoryLocation itemInventoryLocation)
        {
            // Only stores the context. The manager is not fetched until Initialize is called.
            _itemInventoryTransactionType = currentItemInventoryTransactionType;
            _item = currentItem;
            _location = currentLocation;
            _itemInventoryLocation = itemInventoryLocation;
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        #region Public

        /// <summary>
        /// Perform initialization
        /// </summary>
        public override void Initialize()
        {
            // The manager is set before base.Initialize is called, so it is available to any hook
            // the base runs from there.
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();

            base.Initialize();
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Create data
        /// </summary>
        protected override void CreateData()
        {
            // Replaces WorkingData with a fresh transaction, so the assignments below, made
            // through the property, fill this new object.
            ItemInventoryTransaction = new ItemInventoryTransaction();

            //Set Default Values:
            ItemInventoryTransaction.Item = _item;
            ItemInventoryTransaction.Location = _location;
            // The user is taken from UserContext when the data is created, not from the
            // constructor.
            ItemInventoryTransaction.User = UserContext.CurrentUser;
            ItemInventoryTransaction.ItemInventoryTransactionType = _itemInventoryTransactionType;
            
            
            // New transactions default to updating the last cost. SetBinding binds no control to
            // SetAsLastCost, so no field on this dialog changes it.
            ItemInventoryTransaction.SetAsLastCost = true;
        }

        /// <summary>
        /// Set data bindings
        /// </summary>
        protected override void SetBinding()
        {
            // The bindings have no Source, so they resolve against the controls' DataContext.
            // Quantity binds to the decimal box's Value, and the other fields bind to Text or
            // IsChecked.
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, new Binding("Quantity"));
            
            costTextBox.SetBinding(TextBox.TextProperty, new Binding("Cost"));

            commentTextBox.SetBinding(TextBox.TextProperty, new Binding("Comment"));

            setAsStandardCostCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("SetAsStandardCost"));

            // The type label is filled only when WorkingData is a transaction that has a type.
            // Otherwise it keeps its markup content.
            if (ItemInventoryTransaction != null)
            {
                if (ItemInventoryTransaction.ItemInventoryTransactionType != null)
                {
                    transactionTypeLabel1.Content = ItemInventoryTransaction.ItemInventoryTransactionType.Name;
                }
            }

            // The location label always comes from the constructor argument, not from the
            // transaction.
            locationLabel1.Content = _location.Description;
        }

        /// <summary>
        /// Setup controls properties and behavior after creating new data.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            //Initial focus control
            quantityTextBox.Focus();
            // Each new entry starts with the standard-cost box cleared.
            setAsStandardCostCheckBox.IsChecked = false;

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets the state of the content area
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (ItemInventoryTransaction != null)
            {
                ItemInventoryTransactionType t = ItemInventoryTransaction.ItemInventoryTransactionType;
                if (t != null)
                {
                    // The "012" type, which QuantityTextBox_LostFocus treats as a transfer,
                    // disables cost and standard-cost entry. Any other type, or no type, enables
                    // them. Nothing changes when there is no transaction.
                    if (t.Code == "012")
                    {
                        this.costTextBox.IsEnabled = false;
                        this.setAsStandardCostCheckBox.IsEnabled = false;
                    }
                    else
                    {
                        this.costTextBox.IsEnabled = true;
                        this.setAsStandardCostCheckBox.IsEnabled = true;
                    }
                }
                else
                {
                    this.costTextBox.IsEnabled = true;
                    this.setAsStandardCostCheckBox.IsEnabled = true;
                }
            }

            base.SetControlsStatus();
        }

        /// <summary>
        /// Sets the state of the main buttons.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while IsEdit is true. With no pending edits there is nothing
            // to reset.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Get data 
        /// </summary>
        /// <param name="existData">The data that performed the search.</param>
        /// <returns>The data obtained.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            // Input that is null or not a transaction yields null.
            ItemInventoryTransaction parentItemInventoryTransaction = existData as ItemInventoryTransaction;

            if (parentItemInventoryTransaction != null)
            {
                // For unsaved data the passed object itself is returned, so the dialog keeps
                // working on the caller's instance. A saved transaction is reloaded by Id instead.
                if (parentItemInventoryTransaction.IsNew)
                {
                    ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();
                    // Copy input data (parentItemInventoryTransaction data) into a new ItemInventoryTransaction
                    itemInventoryTransaction.CopyIncludeChildrenFrom(parentItemInventoryTransaction);

                    result = parentItemInventoryTransaction;
                }
                else
                {
                    if (_itemInventoryTransactionManager != null)
                    {
                        result = _itemInventoryTransactionManager.FindById(parentItemInventoryTransaction.Id);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Setup controls properties and behavior after opening existing data.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            //Initial focus control
            quantityTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Validate the content of the data to be saved
        /// </summary>
        /// <returns>Returns true if data is valid, that is, it has passed the validations; otherwise returns false.</returns>
        protected override bool ValidateSaveData()
        {
            // Quantity may be blank only when SetAsStandardCost is true. Otherwise a blank
            // quantity shows an error, moves focus to the box and fails validation.
            if (ItemInventoryTransaction.SetAsStandardCost == false)
            {
                if (ItemInventoryTransaction.Quantity == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                    quantityTextBox.Focus();
                    return false;
                }
            }
            bool validationPassed = false;
            // Negative stock is allowed only when the current division has parameters with
            // NegativeInventory set, in which case the stock check is skipped.
            if (UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.NegativeInventory == true)
            {
                validationPassed = true;
            }
            if (validationPassed == false)
            {
                //Evaluate inventory adjustment (Out) to not allow negative inventories  
                decimal inventoryQuantity = 0;
                // Resulting stock is the entered quantity plus the stock Quantity, with a blank
                // value counted as 0. For example, -8 entered with 5 on hand gives -3, which is
                // rejected, and the quantity is cleared so it must be re-entered. Unlike
                // QuantityTextBox_LostFocus, this check never uses QuantityReserved.
                if (ItemInventoryTransaction.Quantity != null)
                {
                    inventoryQuantity = ItemInventoryTransaction.Quantity.Value;
                }

                if (_itemInventoryLocation != null)
                {
                    if (_itemInventoryLocation.Quantity != null)
                    {
                        inventoryQuantity = inventoryQuantity + _itemInventoryLocation.Quantity.Value;
                    }
                }
                if (inventoryQuantity < 0)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoNegativeInventoryDialogMessage"));
                    ItemInventoryTransaction.Quantity = null;
                    quantityTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        protected override void CorrectSaveData()
        {
            // Applies only to a type other than "012". A negative quantity turns SetAsStandardCost
            // off, while a blank quantity counts as 0 and leaves it unchanged.
            if (ItemInventoryTransaction.ItemInventoryTransactionType != null && ItemInventoryTransaction.ItemInventoryTransactionType.Code  != "012")
            {
                decimal qa = 0;
                if (ItemInventoryTransaction.Quantity != null)
                {
                    qa = ItemInventoryTransaction.Quantity.Value;
                }
                if (qa < 0)
                {
                    this.ItemInventoryTransaction.SetAsStandardCost = false;
                }
            }
        }

        /// <summary>
        /// Early check when the quantity box loses focus. It returns at once when no stock record
        /// was given, before reading the transaction.
        /// </summary>
        private void QuantityTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_itemInventoryLocation == null)
            {
                return;
            }
            ItemInventoryTransactionType type = ItemInventoryTransaction.ItemInventoryTransactionType;
            bool allowsNegative = false;
            bool isTransfer = false;
            decimal qa = 0;
            // Uses the same division setting as ValidateSaveData; when negative stock is allowed,
            // nothing is checked.
            if (UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.NegativeInventory == true)
            {
                allowsNegative = true;
            }
            if (type != null)
            {
                if (type.Code == "012")
                {
                    isTransfer = true;
                }
            }
            if (allowsNegative == false)
            {
                //Evaluate if Inventory Adjustment does not generate negative inventory.
                qa = 0;
                if (ItemInventoryTransaction.Quantity != null)
                {
                    qa = ItemInventoryTransaction.Quantity.Value;
                }

                if (_itemInventoryLocation != null)
                {
                    if (_itemInventoryLocation.Quantity != null)
                    {
                        // For the "012" type, the entered quantity is added to QuantityReserved
                        // rather than Quantity, and only when Quantity is also set. With no
                        // reserved value it falls back to Quantity. For example, -4 with 10 on
                        // hand and 3 reserved gives -1, which is rejected.
                        if (isTransfer && _itemInventoryLocation.QuantityReserved != null)
                        {
                            qa = qa + _itemInventoryLocation.QuantityReserved.Value;
                        }
                        else
                        {
                            if (_itemInventoryLocation.Quantity != null)
                            {
                                qa = qa + _itemInventoryLocation.Quantity.Value;
                            }
                        }
                    }
                }
                if (qa < 0)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoNegativeInventoryDialogMessage"));
                    // Unlike ValidateSaveData, this only shows the error and clears the quantity.
                    // Focus is not moved back to the box.
                    ItemInventoryTransaction.Quantity = null;
                }
            }
        }

        #endregion Protected
        #endregion Methods
    }
}
