/*
 * Lets the user pick the division for a single days-off division record, new or existing, through
 * one combo box. Initialize fetches the manager first, then the base dialog runs. LoadControlsData
 * fills and sorts the combo box from cached divisions before the base loading continues. For a new
 * record the combo box's SelectedItem is bound to Division and preset to the user's current
 * division. GetData returns either a detached copy of an unsaved record or a fresh reload of a
 * saved one by Id.
 */
using System.ComponentModel;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    public partial class DaysOffDivisionMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Fields
        /// <summary>
        /// Stays null until Initialize runs; GetData checks for null rather than assuming it is
        /// set.
        /// </summary>
        private IDaysOffDivisionManager _daysOffDivisionManager;
        #endregion

        #region Properties
        #region WorkingData properties

        /// <summary>
        /// Typed view over the base WorkingData; yields null when the working data is not a
        /// DaysOffDivision.
        /// </summary>
        private DaysOffDivision DaysOffDivision
        {
            get { return WorkingData as DaysOffDivision; }
            set { WorkingData = value; }
        }
        #endregion
        #endregion

        #region Constructors
        public DaysOffDivisionMaintenance(DaysOffDivision currentDaysOffDivision)
        {
            EditData = currentDaysOffDivision;
            InitializeComponent();
        }
        #endregion

        #region Override methods

        public override void Initialize()
        {
            // Assigned before base.Initialize so the manager is already in place when the base
            // code runs.
            _daysOffDivisionManager = ManagerFactory.GetInstance().GetManager<IDaysOffDivisionManager>();
            base.Initialize();
        }

        #region Load Data
        protected override void LoadControlsData()
        {
            LoadDivisionComboBoxData();

            // Divisions are loaded before the base step, so the items exist when later setup
            // selects one.
            base.LoadControlsData();
        }

        private void LoadDivisionComboBoxData()
        {
            // IsProcessing brackets the fill and is cleared again at the end.
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            // Sorting is applied after loading, so cached divisions appear alphabetically by Name
            // whatever their cached order.
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        #endregion

        protected override void CreateData()
        {
            DaysOffDivision = new DaysOffDivision();
        }

        protected override void SetBinding()
        {
            // The path is relative to the bound data, so picking an item writes the Division of
            // the working record.
            divisionComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // Only preselects when the list has items; with an empty cache nothing is selected.
            if (divisionComboBox.ComboBox.Items.Count > 0)
            {
                divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            }
            IsProcessing = false;

            divisionComboBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // The reset button is usable only while editing an existing record.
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
            BusinessEntityBase newData = null;
            var daysOffDivision = existData as DaysOffDivision;
            if (daysOffDivision != null)
            {
                // An unsaved record cannot be looked up by Id, so its values and children are
                // copied into a new instance instead.
                if (daysOffDivision.IsNew)
                {
                    var dayOffDivision = new DaysOffDivision();
                    dayOffDivision.CopyIncludeChildrenFrom(daysOffDivision);
                    newData = dayOffDivision;
                }
                else if (_daysOffDivisionManager != null)
                {
                    // A saved record is reloaded from the manager by Id; if the manager was never
                    // obtained, null is returned.
                    newData = _daysOffDivisionManager.FindById(daysOffDivision.Id);
                }
            }
            return newData;
        }

        protected override void SetupControlsForOpenExist()
        {
            divisionComboBox.Focus();

            base.SetupControlsForOpenExist();
        }

        #endregion
    }
}
