/*
 * Lists projects filtered by status, ID or name text, and creation and due date ranges. It feeds
 * the selected project into a detail control through the lookup base class. Initialize hands the
 * buttons, the module and permission codes, the detail control and the list view to the base,
 * fills the status combo with Open as the default, and then calls base.Initialize.
 * LoadMainListView queries the project manager with the current filter values, rebinds the list,
 * reselects WorkingData and rebuilds the two columns.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Client.Controls;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    /// <summary>
    ///  Maintains <see cref="Project" />
    /// </summary>
    public partial class ProjectMaintenance : Lorrania.Client.Controls.LorraniaLookupUserControl
    {
        public static int WINDOW_WIDTH = 1000;
        public static int WINDOW_HEIGHT = 600;

        /// <summary>
        ///  Manager which provides services managing List of <see cref="Project" />.
        /// </summary>
        private IProjectManager _projectManager =
            Lorrania.Services.ManagerFactory.GetInstance().GetManager<IProjectManager>();


        public ProjectMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            SelectButton = selectButton;
            NewButton = newButton;
          
            MaintenanceModuleCode = "045";
            MaintenanceModulePermissionCode = "045001";
            BaseDetailUserControl = ProjectDetailControl;
            BaseMainListView = MainListView;
            // The combo is filled before base.Initialize so that SelectedValue is already set.
            // LoadMainListView unboxes SelectedValue to ProjectStatusSearchCondition, which throws
            // on null.
            SetupStatusComboBox();
            base.Initialize();
        }

        private void SetupStatusComboBox()
        {
            IsProcessing = true;
            // The shared status dictionary is copied, so this combo binds to its own instance.
            // Entries display Value and select by Key.
            var dictionary = new Dictionary<BusinessObjects.Enums.ProjectStatusSearchCondition, string>
                (Client.Dictionary.ProjectDictionary.ProjectStatusSearchConditions);
            StatusComboBox.ItemsSource = dictionary;
            StatusComboBox.DisplayMemberPath = "Value";
            StatusComboBox.SelectedValuePath = "Key";
            StatusComboBox.SelectedValue = BusinessObjects.Enums.ProjectStatusSearchCondition.Open;
            IsProcessing = false;
        }

        protected override void LoadMainListView()
        {
            IsProcessing = true;

            //Remove Currently bind data
            MainListView.ItemsSource = null;

            //Bind new data
            List<Project> allList = _projectManager.FindByFilter(
                    (BusinessObjects.Enums.ProjectStatusSearchCondition)StatusComboBox.SelectedValue,
                     ProjectIDNameTextBox.Text,
                     CreateDatePicker.StartDate,
                     CreateDatePicker.EndDate,
                     DueDatePicker.StartDate,
                     DueDatePicker.EndDate);
                        
            MainListView.ItemsSource = allList;
            // WorkingData is reselected so the highlighted row survives a reload when that project
            // is still among the results.
            MainListView.SelectedItem = WorkingData;

            // Columns are rebuilt after each load, replacing the list view's View.
            SetupMainListViewColumns();
            IsProcessing = false;
        }

        protected override void SetupMainListViewColumns()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Headers are looked up by key under the ProjectMaintenance section of the GUI text.
            // Cells bind to ProjectID at index 0 and ProjectName at index 1, and column reordering
            // is allowed.
            var projectIDColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fix,
                LorraniaGUILanguage.GetGUIText("ProjectMaintenance", "ProjectIDColumn"),
                System.Windows.TextAlignment.Center,
                "ProjectID", System.Windows.TextAlignment.Left, null);

            gridView.Columns.Insert(0, projectIDColumn);

            var projectNameColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fix,
                LorraniaGUILanguage.GetGUIText("ProjectMaintenance", "ProjectNameColumn"),
                System.Windows.TextAlignment.Center,
                "ProjectName", System.Windows.TextAlignment.Left, null);

            gridView.Columns.Insert(1, projectNameColumn);

            MainListView.View = gridView;
        }

        protected override void ClearSearchFilters()
        {
            IsProcessing = true;
            IsProcessing = false;
        }

        protected override void CreateNew()
        {
           Project project = new Project();

            project = new Project();
            // The new project becomes WorkingData before base.CreateNew runs.
            WorkingData = project;
            base.CreateNew();
        }

        #region ProjectDetailControl_Loaded

        private void ProjectDetailControl_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
        #endregion
    }
}
