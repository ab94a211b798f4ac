/*
 * Lists the training help entries of one module, found by the module code passed to the
 * constructor, and opens a selected entry with the program of its application type. Initialize
 * fetches the module and training help managers from the factory before calling the base
 * Initialize. LoadControlsData looks up the module, binds its entries to the grid and rebuilds the
 * grid's columns. SetupControls selects the first row, and the grid's View event launches the
 * selected entry.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Client.TrainingHelper
{
    /// <summary>
    /// Interaction logic for TrainingHelpWindow.xaml
    /// </summary>
    public partial class TrainingHelpWindow : LorraniaWindowUserControl
    {
        private ITrainingHelpManager _trainingHelpManager;
        private IModuleManager _moduleManager;
        /// <summary>
        /// Set only by the constructor and used solely for the module lookup.
        /// </summary>
        private string _moduleCode = "";

        public TrainingHelpWindow(string moduleCode)
            : base(UIManager.UIManager.CurrentUserContext)
        {
            _moduleCode = moduleCode;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Both managers are assigned before base.Initialize, so they are already set when that
            // call runs.
            _moduleManager = ManagerFactory.GetInstance().GetManager<IModuleManager>();
            _trainingHelpManager = ManagerFactory.GetInstance().GetManager<ITrainingHelpManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadTrainingHelpWindowDataGridData();
        }

        private void LoadTrainingHelpWindowDataGridData()
        {

            Module module = _moduleManager.FindByCode(_moduleCode);

            // For an unknown code the method returns at once and leaves the grid's items and
            // columns as they were.
            if (module == null)
                return;

            linksDataGrid.ItemsSource = null;

            List<TrainingHelp> trainingHelps = _trainingHelpManager.FindByModuleId(module.Id);
            // A null result becomes an empty list, so the grid is bound to zero rows instead of to
            // null.
            if (trainingHelps == null)
                trainingHelps = new List<TrainingHelp>();

            linksDataGrid.ItemsSource = trainingHelps;

            SetupTrainingHelpWindowDataGrid();
        }

        private void SetupTrainingHelpWindowDataGrid()
        {
            // Clearing first means a reload rebuilds the two columns rather than adding copies of
            // them.
            linksDataGrid.Columns.Clear();

            int colIndex = 0;
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Fixed;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            linksDataGrid.Columns.Insert(colIndex, descriptionColumn);
            colIndex++;

            LorraniaDataGridTextColumn applicationColumn = new LorraniaDataGridTextColumn();
            applicationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("TrainingHelpWindow", "ApplicationDataGridColumn"));
            applicationColumn.ColumnMode = ColumnMode.Fixed;
            // Nested path that shows the Description of each entry's ApplicationType.
            applicationColumn.Binding = new Binding("ApplicationType.Description");
            applicationColumn.Width = DataGridLength.Auto;
            linksDataGrid.Columns.Insert(colIndex, applicationColumn);

            colIndex++;

            linksDataGrid.ShowButtons(false, false, false, true);
            linksDataGrid.View += new System.Windows.RoutedEventHandler(LinksDataGrid_View);

            // Preferences are applied only after both columns exist.
            linksDataGrid.LoadUserPreferences();
        }

        protected override void SetupControls()
        {
            IsProcessing = true;

            // With 3 rows the index becomes 0; with an empty grid it stays at -1, which means no
            // selection.
            int selIndex = -1;
            if (linksDataGrid.Items.Count > 0)
                selIndex = 0;
            linksDataGrid.SelectedIndex = selIndex;

            IsProcessing = false;
        }

        void LinksDataGrid_View(object sender, System.Windows.RoutedEventArgs e)
        {
            TrainingHelp selTrainingHelp = linksDataGrid.SelectedItem as TrainingHelp;

            // Nothing selected, such as on an empty grid, means nothing is launched.
            if (selTrainingHelp == null)
                return;

            // Program is the executable to start, and Link is passed to it as the argument string.
            System.Diagnostics.Process.Start(selTrainingHelp.ApplicationType.Program, selTrainingHelp.Link);
        }
    }
}
