/*
 * Provides the WPF dialog for creating or editing a PartySalesperson, which links a salesperson
 * chosen from the cached active party list with a commission percentage and a default flag. The
 * base dialog drives the work through the overridden hooks: the constructor stores the record as
 * EditData, Initialize obtains the manager, LoadControlsData fills the combo box, and SetBinding
 * ties the controls to the record's properties. GetData supplies the working copy, and
 * CorrectOpenData and the SetupControls methods prepare that copy and the controls for a new or
 * opened record.
 */
#region

using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query;

#endregion

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for PartySalespersonMaintenance.xaml
    /// </summary>
    public partial class PartySalespersonMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Fields

        /// <summary>
        /// Stays null until Initialize runs; GetData checks for null, so an existing record yields
        /// no data without it.
        /// </summary>
        private IPartySalespersonManager _partySalespersonManager = null;

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view of WorkingData; the getter returns null when WorkingData holds some other
        /// type.
        /// </summary>
        PartySalesperson PartySalesperson
        {
            get
            {
                return this.WorkingData as PartySalesperson;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        #endregion

        #region Public Constructor

        public PartySalespersonMaintenance(PartySalesperson currentPartySalesperson)
        {
            this.EditData = currentPartySalesperson;

            InitializeComponent();
        }

        #endregion

        #region Public Method

        public override void Initialize()
        {
            // Assigned before base.Initialize runs, so the manager is already set for that call.
            _partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
            base.Initialize();
        }
        #endregion

        #region Load Controls Data

        protected override void LoadControlsData()
        {
            LoadSalespersonComboBoxData();
            //Always put to end for save highlighted and dirty marked
            base.LoadControlsData();
        }

        private void LoadSalespersonComboBoxData()
        {
            this.IsProcessing = true;
            var cachedData = Services.Cache.CachedData.PartyActiveList;

            GenericUtil<Party>.LoadSalespersonComboBoxCachedData(cachedData, this.salespersonComboBox.ComboBox);
            // Orders the item view by Name ascending, so the combo lists salespeople
            // alphabetically and shows their Name.
            this.salespersonComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            salespersonComboBox.DisplayMemberPath = "Name";
            this.IsProcessing = false;
        }

        #endregion

        #region Public Override Methods

        protected override void CreateData()
        {

            this.PartySalesperson = new PartySalesperson();
            // Starts the flag at false rather than null so the bound check box opens unchecked.
            this.PartySalesperson.DefaultSalesperson = false;
        }

        protected override void SetBinding()
        {
            // Binding paths resolve against the data context; the combo's selected Party object
            // goes to Party1.
            this.salespersonComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Party1");
            this.commisionPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommissionPercentage");
            this.defaultSalespersonCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "DefaultSalesperson");
        }

        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;
            // With an empty list the index stays -1 and nothing is selected; with items, index 0
            // picks the first name in sorted order.
            int selectedIndex = -1;
            if (this.salespersonComboBox.ComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            this.salespersonComboBox.ComboBox.SelectedIndex = selectedIndex;
            this.IsProcessing = false;

            salespersonComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when editing an existing record, never for a new one.
            if (IsEdit == false)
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
            BusinessEntityBase newData = null;
            PartySalesperson partySalesperson = existData as PartySalesperson;
            if (partySalesperson != null)
            {
                // Unsaved records are copied, children included, into a new instance, so edits do
                // not touch the passed object; saved ones are reloaded by Id, and anything else
                // returns null.
                if (partySalesperson.IsNew == true)
                {
                    PartySalesperson partySalespersonNew = new PartySalesperson();
                    partySalespersonNew.CopyIncludeChildrenFrom(partySalesperson);
                    newData = partySalespersonNew;
                }
                else if (_partySalespersonManager != null)
                {
                    newData = _partySalespersonManager.FindById(partySalesperson.Id);
                }
            }
            return newData;
        }

        protected override void CorrectOpenData()
        {
            // DefaultSalesperson can be null on a loaded record; it is set to false so the check
            // box shows a definite state.
            if (this.PartySalesperson.DefaultSalesperson == null)
            {
                this.PartySalesperson.DefaultSalesperson = false;
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            salespersonComboBox.Focus();
            base.SetupControlsForOpenExist();
        }

        #endregion
    }
}
