/*
 * Provides a dialog for creating or editing one quote assembly machine, where the user picks a
 * machine from those belonging to a single work center. The constructor stores the record and the
 * work center. Initialize obtains the manager, and LoadControlsData fills and configures the
 * machine combo box before the base loading runs. SetBinding ties the combo box's selected item to
 * a Machine property. GetData rebuilds the record to reopen, copying an unsaved one or reading a
 * saved one back by Id.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    /// <summary>
    /// QuoteAssemblyMachineWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuoteAssemblyMachineWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Used only by GetData to reload saved records; while it is null, GetData returns null for
        /// them.
        /// </summary>
        private IQuoteAssemblyMachineManager _quoteAssemblyMachineManager;
        /// <summary>
        /// Supplies the Id that filters the machine list; it is dereferenced without a null check.
        /// </summary>
        private WorkCenter _workCenter;

        /// <summary>
        /// Typed view of the base WorkingData; the getter yields null if WorkingData holds another
        /// type.
        /// </summary>
        private BusinessObjects.QuoteAssemblyMachine QuoteAssemblyMachine
        {
            get
            {
                return WorkingData as BusinessObjects.QuoteAssemblyMachine;
            }
            set
            {
                WorkingData = value;
            }
        }

        public QuoteAssemblyMachineWindow(BusinessObjects.QuoteAssemblyMachine currentQuoteAssemblyMachine, WorkCenter workCenter)
        {
            EditData = currentQuoteAssemblyMachine;

            _workCenter = workCenter;
            
            InitializeComponent();
        }

        public override void Initialize()
        {
            _quoteAssemblyMachineManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyMachineManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Items are loaded before the base call, and SetupControlsForCreateNew later checks
            // Items.Count to choose a preselection.
            LoadMachineComboBoxData();
            
            base.LoadControlsData();
        }

        private void LoadMachineComboBoxData()
        {
            // The processing flag stays set while items are loaded and columns rebuilt, then is
            // cleared.
            base.IsProcessing = true;

            // Keeps only cached machines whose WorkCenterFK equals the work center's Id; for Id 7,
            // a machine with WorkCenterFK 3 is dropped. No match leaves the combo box empty.
            List<Machine> machineList = CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList();
            ObservableCollection<Machine> machineCollection = new ObservableCollection<Machine>(machineList);
            GenericUtil<Machine>.LoadComboBoxCachedData(machineCollection, machineComboBox);

            SetupMachineComboBox();

            base.IsProcessing = false;
        }

        private void SetupMachineComboBox()
        {
            // Each call adds one more sort description to the items view.
            machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));
            machineComboBox.DisplayMemberPath = "MachineDescription";

            // Columns are cleared before inserting so a repeated setup does not duplicate them;
            // number goes at index 0 and description at index 1.
            machineComboBox.Columns.Clear();

            int columnIndex = 0;
            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineNumber"));
            machineNumberColumn.ColumnMode = ColumnMode.Custom;
            machineNumberColumn.Binding = new Binding("MachineNumber");
            machineNumberColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(columnIndex, machineNumberColumn);
            columnIndex++;

            LorraniaDataGridTextColumn machineDescriptionColumn = new LorraniaDataGridTextColumn();
            machineDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineDescription"));
            machineDescriptionColumn.ColumnMode = ColumnMode.Custom;
            machineDescriptionColumn.Binding = new Binding("MachineDescription");
            machineDescriptionColumn.Width = DataGridLength.Auto;
            machineComboBox.Columns.Insert(columnIndex, machineDescriptionColumn);
            columnIndex++;
        }

        protected override void CreateData()
        {
            QuoteAssemblyMachine = new BusinessObjects.QuoteAssemblyMachine();
        }

        protected override void SetBinding()
        {
            // The path Machine is resolved against the combo box's data context.
            machineComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, new Binding("Machine"));
        }

        protected override void SetupControlsForCreateNew()
        {
            base.IsProcessing = true;

            // Picks the first item of the description-sorted view when any exist; an empty list
            // gets -1, meaning no selection.
            int index = -1;
            if (machineComboBox.Items.Count > 0)
            {
                index = 0;
            }
            machineComboBox.SelectedIndex = index;

            base.IsProcessing = false;

            // Focus is set after the processing flag is cleared.
            machineComboBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is available only when editing an existing record.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        protected override BusinessObjects.BusinessEntityBase GetData(BusinessObjects.BusinessEntityBase existData)
        {
            BusinessObjects.BusinessEntityBase newData = null;

            // Any input that is not a QuoteAssemblyMachine, including null, yields null.
            BusinessObjects.QuoteAssemblyMachine existQuoteAssemblyMachine = existData as BusinessObjects.QuoteAssemblyMachine;
            if (existQuoteAssemblyMachine != null)
            {
                // An unsaved record is copied with its children into a new object, so the result
                // does not share identity with existData.
                if (existQuoteAssemblyMachine.IsNew)
                {
                    BusinessObjects.QuoteAssemblyMachine newQuoteAssemblyMachine = new BusinessObjects.QuoteAssemblyMachine();
                    newQuoteAssemblyMachine.CopyIncludeChildrenFrom(existQuoteAssemblyMachine);
                    newData = newQuoteAssemblyMachine;
                }
                else
                {
                    if (_quoteAssemblyMachineManager != null)
                    {
                        // A saved record is read again by Id, replacing any unsaved edits in the
                        // working copy.
                        newData = _quoteAssemblyMachineManager.FindById(existQuoteAssemblyMachine.Id);
                    }
                }                
            }

            return newData;
        }

        protected override void CorrectOpenData()
        {
        }

        protected override void SetupControlsForOpenExist()
        {
            // Focus goes to the machine combo box before the base setup runs.
            machineComboBox.Focus();

            base.SetupControlsForOpenExist();
        }
    }
}
