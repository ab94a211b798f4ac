/*
 * Provides the add/edit dialog for a router work center machine record, whose one editable value
 * is a machine picked from a grid-style combo box. The constructor stores the record and the
 * owning work center, and the overridden hooks of the base maintenance dialog do the rest.
 * Initialize obtains the manager. LoadControlsData offers only cached machines of the current
 * division that belong to that work center, and SetBinding ties the selected machine to the
 * Machine property. GetData hands back a fresh instance for new records or a reload by Id for
 * existing ones.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.Cache;

namespace Lorrania.WorkOrders
{
    public partial class RouterWorkCenterMachineWindow : LorraniaMaintenanceDialogUserControl 
    {
        #region Fields

        /// <summary>
        /// Assigned in Initialize, not in the constructor; GetData checks it for null, so an
        /// existing record cannot be reloaded before Initialize has run.
        /// </summary>
        private IRouterWorkCenterMachineManager _routerWorkCenterMachineManager;
        /// <summary>
        /// Its Id filters the machine list, and it is read without a null check, so it must be
        /// non-null by the time LoadMachineComboBoxData runs.
        /// </summary>
        private WorkCenter _workCenter;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// RouterWorkCenterMachineWindow
        /// </summary>
        /// <param name="currentRouterWorkCenterMachine"></param>
        /// <param name="workCenter"></param>
        public RouterWorkCenterMachineWindow(RouterWorkCenterMachine currentRouterWorkCenterMachine, WorkCenter workCenter)
            : base()
        {
            this.EditData = currentRouterWorkCenterMachine;
            _workCenter = workCenter;
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over the base WorkingData; the as cast makes the getter return null when
        /// WorkingData holds some other type.
        /// </summary>
        private RouterWorkCenterMachine RouterWorkCenterMachine
        {
            get { return this.WorkingData as RouterWorkCenterMachine; }
            set { this.WorkingData = value; }
        }

        #endregion

        #region Methods

        #region Instanciation
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            _routerWorkCenterMachineManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IRouterWorkCenterMachineManager>();
            base.Initialize();
        }

        #endregion Instanciation

        #region Get data

        /// <summary>
        /// LoadControlsData
        /// </summary>
        protected override void LoadControlsData()
        {
            // The items are loaded before the base call, so the base step already sees the
            // filtered machine list.
            LoadMachineComboBoxData();
            base.LoadControlsData();
        }

        private void LoadMachineComboBoxData() {
            IsProcessing = true;
            // Example: if the cached machines have WorkCenterFK values 3, 3 and 7 and
            // _workCenter.Id is 3, only the two matching machines are offered; if none match, the
            // combo box is empty.
            List<Machine> machinesFilteredByWorkCenter = CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList<Machine>();
            ObservableCollection<Machine> machineData = new ObservableCollection<Machine>(machinesFilteredByWorkCenter);
            GenericUtil<Machine>.LoadComboBoxCachedData(machineData, new ComboBox[] { this.machineComboBox });
            SetupMachineComboBox();
            IsProcessing = false;
        }

        private void SetupMachineComboBox() {
            // The sort applies to the combo box's item view, and DisplayMemberPath shows the
            // description as the selected text; the drop-down grid shows the number and
            // description columns.
            this.machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));
            this.machineComboBox.DisplayMemberPath = "MachineDescription";
            // Existing columns are removed first so that only these two remain; columnIndex puts
            // the machine number at 0 and the description at 1.
            this.machineComboBox.Columns.Clear();
            int columnIndex = 0;
            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            // Header captions are looked up by key in the "Common" GUI text section.
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"));
            machineNumberColumn.ColumnMode = ColumnMode.Auto;
            machineNumberColumn.Binding = new System.Windows.Data.Binding("MachineNumber");
            machineNumberColumn.Width = DataGridLength.Auto;
            this.machineComboBox.Columns.Insert(columnIndex, machineNumberColumn);
            columnIndex++;
            //Machine description column
            LorraniaDataGridTextColumn machineDescriptionColumn = new LorraniaDataGridTextColumn();
            machineDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineDescription"));
            machineDescriptionColumn.ColumnMode = ColumnMode.Auto;
            machineDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineDescription");
            machineDescriptionColumn.Width = DataGridLength.Auto;
            this.machineComboBox.Columns.Insert(columnIndex, machineDescriptionColumn);
            columnIndex++;
        }

        /// <summary>
        /// CreateData
        /// </summary>
        protected override void CreateData()
        {
            RouterWorkCenterMachine = new RouterWorkCenterMachine();
        }

        protected override void SetBinding() {
            // The path "Machine" is resolved against the combo box's DataContext, so picking an
            // item writes the Machine property of whatever object that context holds.
            machineComboBox.SetBinding(ComboBox.SelectedItemProperty, "Machine");
        }

        /// <summary>
        /// SetupControls
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // With four machines, index becomes 0, which selects the first entry of the
            // description-sorted view; with no machines it stays -1, meaning nothing is selected.
            int index = -1;
            //Select first row in Combobx
            if (this.machineComboBox.Items.Count > 0)
            {
                index = 0;
            }
            this.machineComboBox.SelectedIndex = index;
            IsProcessing = false;
            this.machineComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// SetMainButtonsStatus
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // The reset button is enabled only when an existing record is being edited.
            if (IsEdit)
            {
                resetButton.IsEnabled = true;
            }
            else
            {
                resetButton.IsEnabled = false;
            }
        }

        #endregion Get data

        #region Save data

        /// <summary>
        /// GetData
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null when existData is not a RouterWorkCenterMachine, or when an existing
            // record is requested while the manager is unset.
            BusinessEntityBase returnBusinessEntityBase = null;
            RouterWorkCenterMachine routerWorkCenterMachine = existData as RouterWorkCenterMachine;
            if (routerWorkCenterMachine != null)
            {
                if (routerWorkCenterMachine.IsNew)
                {
                    // A new record is returned as a new instance filled by
                    // CopyIncludeChildrenFrom. An existing record is instead fetched again by Id,
                    // so the result reflects stored data rather than the working object.
                    RouterWorkCenterMachine returnRouterWorkCenterMachine = new RouterWorkCenterMachine();
                    returnRouterWorkCenterMachine.CopyIncludeChildrenFrom(routerWorkCenterMachine);                  
                    returnBusinessEntityBase = returnRouterWorkCenterMachine;
                }
                else
                {
                    if (_routerWorkCenterMachineManager != null)
                    {
                        returnBusinessEntityBase = this._routerWorkCenterMachineManager.FindById(routerWorkCenterMachine.Id);
                    }
                }
            }
            return returnBusinessEntityBase;
        }

        #endregion Save data

        #region Open data

        /// <summary>
        /// CorrectOpenData
        /// </summary>
        protected override void CorrectOpenData()
        {

        }

        /// <summary>
        /// SetupControlsForOpenExist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Mirrors the create-new path, which also focuses the combo box before calling the
            // base setup.
            this.machineComboBox.Focus();
            base.SetupControlsForOpenExist();
        }

        #endregion Open data

        #endregion Methods
    }
}
