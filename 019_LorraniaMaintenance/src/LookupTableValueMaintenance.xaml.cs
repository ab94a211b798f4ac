/*
 * Code-behind for the dialog that edits one lookup-table entry. The constructor stores the entry
 * in EditData, and a null entry means a new one. The overridden base-class hooks then supply the
 * data and UI state. Initialize gets the manager, GetData picks the object to work on, and
 * CreateData builds a blank entry. SetBinding ties the two decimal boxes to the entry. The current
 * entry lives in the base class's WorkingData and is reached through the typed LookupTableValue
 * property.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for LookupTableValueMaintenance.xaml
    /// </summary>
    public partial class LookupTableValueMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Fields
        /// <summary>
        /// Referenced to the LookupTableValue Manager
        /// </summary>
        private ILookupTableValueManager _lookupTableValueManager;
        #endregion

        /// <summary>
        /// Typed view of WorkingData. The getter uses as, so it yields null while WorkingData is
        /// null or holds another type.
        /// </summary>
        private LookupTableValue LookupTableValue
        {
            get
            {
                return this.WorkingData as LookupTableValue;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentLookupTableValue">The instance to be edited. If this value is null, that means user wants to create a new record.</param>
        public LookupTableValueMaintenance(LookupTableValue currentLookupTableValue)
        {
            // Null here selects the create path.
            this.EditData = currentLookupTableValue;
            InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            // The manager is assigned before base.Initialize runs. While this field is unset,
            // GetData returns null for an existing entry.
            this._lookupTableValueManager = ManagerFactory.GetInstance().GetManager<ILookupTableValueManager>();
            base.Initialize();
        }
        
        /// <summary>
        /// Create a new LookupTableValue
        /// </summary>
        protected override void CreateData()
        {
            // Create a new LookupTableValue
            this.LookupTableValue = new LookupTableValue();
            // Both values start at 0, which is the lowest value the text boxes accept
            // (MinValue="0" in the XAML).
            this.LookupTableValue.LookupValue = 0;
            this.LookupTableValue.ReturnValue = 0;
        }

        /// <summary>
        /// Set the binding of text boxes to the LookupTableValue object
        /// </summary>
        protected override void SetBinding()
        {
            // Data Binding
            this.lookupValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, new System.Windows.Data.Binding("LookupValue"));
            // These bindings give a path but no source, so they resolve against the boxes'
            // inherited DataContext. The paths must match the LookupTableValue property names
            // exactly.
            this.returnValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, new System.Windows.Data.Binding("ReturnValue"));
        }
        
        /// <summary>
        /// Set the status of Save, Reset button
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when IsEdit is true, so it stays disabled for a new record.
            // Save is left unchanged here.
            if (!this.IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }
        
        /// <summary>
        /// Method to set default selection 
        /// </summary>
        protected override void SetControlsStatus()
        {
            this.lookupValueTextBox.Focus();
        }

        /// <summary>
        /// Gets a LookupTableValue either by creating a new instance to save a new data or retrieving data from server if the instance is in edit mode (not new)
        /// </summary>
        /// <param name="existData">The existing data to be displayed</param>
        /// <returns>A businessobject</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The result stays null when existData is null or not a LookupTableValue.
            BusinessEntityBase result = null;

            // Get the LookupTableValue
            LookupTableValue currentLookupTableValue = existData as LookupTableValue;

            // A new entry is not returned as is. Its values go into a fresh instance through
            // CopyIncludeChildrenFrom, so the result is always a different object from existData.
            if (currentLookupTableValue != null)
            {
                // See if it is a new LookupTableValue
                if (currentLookupTableValue.IsNew)
                {
                    // Create a new LookupTableValue
                    LookupTableValue newLookupTableValue = new LookupTableValue();

                    // Copy Value from current LookupTableValue to the new LookupTableValue
                    newLookupTableValue.CopyIncludeChildrenFrom(currentLookupTableValue);

                    // Get the new LookupTableValue
                    result = newLookupTableValue;
                }
                else
                {
                    // If it is not a new LookupTableValue, get an existing LookupTableValue
                    if (this._lookupTableValueManager != null)
                    {
                        // An existing entry is read again from the manager by Id rather than
                        // reusing existData.
                        result = this._lookupTableValueManager.FindById(currentLookupTableValue.Id);
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
