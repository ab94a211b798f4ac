/*
 * The work order nest list that the Nest ribbon button opens (UIManager.ShowWorkOrderNestWindow):
 * finds nests by number, or by a created, due or closed date range and a status, and from the
 * selected nest creates nests and programs, edits programs and their labor collections, and clocks
 * employees in and out of the nest. The program and collection dialogs return what was entered;
 * this screen saves it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Dictionary;
using Lorrania.Controls;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;
using WorkOrderNestSearchTypeEnum = Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum;

namespace Lorrania.WorkOrders
{
    public partial class WorkOrderNestMain : LorraniaWindowUserControl
    {
        /// <summary>
        /// Null until Initialize assigns it; Search, LoadPrograms, LoadCollections and the edit
        /// handlers all call through these managers, so none of them can run before Initialize.
        /// </summary>
        private IWorkOrderNestManager _workOrderNestManager;
        private IWorkOrderProgramManager _workOrderProgramManager;
        private IWorkOrderProgramCollectionManager _workOrderProgramCollectionManager;
        /// <summary>
        /// One criteria object is reused for every search: SetupControls resets it, and Search
        /// overwrites each field it sends before querying, so values from an earlier search never
        /// carry over.
        /// </summary>
        private readonly WorkOrderNestMainSearchCriteria _criteria = new WorkOrderNestMainSearchCriteria();

        public WorkOrderNestMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when no row is selected or the row is not a WorkOrderNest; every caller checks for
        /// null before using it.
        /// </summary>
        private WorkOrderNest SelectedNest
        {
            get { return workOrderNestListView.SelectedItem as WorkOrderNest; }
        }

        private WorkOrderProgram SelectedProgram
        {
            get { return workOrderProgramListView.SelectedItem as WorkOrderProgram; }
        }

        public override void Initialize()
        {
            // The three managers are resolved before base.Initialize is called, so they are
            // already set for anything that runs after it.
            _workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
            _workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
            _workOrderProgramCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramCollectionManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Each entry shows its Value text, and SelectedValue yields its Key, which Search
            // casts to WorkOrderNestSearchTypeEnum.
            searchTypeComboBox.ItemsSource = WorkOrderNestDictionary.WorkOrderNestSearchType;
            searchTypeComboBox.DisplayMemberPath = "Value";
            searchTypeComboBox.SelectedValuePath = "Key";
            // No SelectedValuePath is set here, because Search reads the whole WorkOrderNestStatus
            // from SelectedItem.
            statusComboBox.ItemsSource = CachedData.WorkOrderNestStatusList;
            statusComboBox.DisplayMemberPath = "Description";
            base.LoadControlsData();
        }

        /// <summary>
        /// Starts with the open nests due in the last month, the search the nest DAO keeps compiled.
        /// </summary>
        protected override void SetupControls()
        {
            // The old criteria are cleared before the default controls are set and searched.
            _criteria.ResetAll();
            searchTypeComboBox.SelectedValue = WorkOrderNestSearchTypeEnum.DueDate;
            // Picks the cached status whose Code is "001". If none matches, SelectedItem stays
            // null and Search sends an empty WorkOrderNestStatus instead.
            statusComboBox.SelectedItem = CachedData.WorkOrderNestStatusList.FirstOrDefault(s => s.Code == "001");
            // The default range runs from one month before today through today.
            dateFromPicker.SelectedDate = DateTime.Today.AddMonths(-1);
            dateToPicker.SelectedDate = DateTime.Today;
            // Search reads its values from the controls, so it must run after every default above
            // has been set.
            Search();
            base.SetupControls();
        }

        private void Search()
        {
            // With no search type chosen, no query is run and the nest list keeps its previous
            // items.
            if (searchTypeComboBox.SelectedValue == null)
                return;
            _criteria.Search = (WorkOrderNestSearchTypeEnum)searchTypeComboBox.SelectedValue;
            // A missing status is replaced by an empty WorkOrderNestStatus, so the criteria never
            // hold null here.
            _criteria.WorkOrderNestStatus = statusComboBox.SelectedItem as WorkOrderNestStatus ?? new WorkOrderNestStatus();
            _criteria.SeachValue = searchValueTextBox.Text;
            // A cleared date picker falls back to today, so clearing both pickers searches from
            // today to today.
            _criteria.DateRangeFrom = dateFromPicker.SelectedDate ?? DateTime.Today;
            _criteria.DateRangeTo = dateToPicker.SelectedDate ?? DateTime.Today;
            workOrderNestListView.ItemsSource = _workOrderNestManager.FindByCriteria(_criteria);
        }

        private void LoadPrograms()
        {
            // With no nest selected, the program list is emptied rather than left showing the
            // previous nest's programs.
            workOrderProgramListView.ItemsSource = SelectedNest == null ? null : _workOrderProgramManager.FindByWorkOrderNestId(SelectedNest.Id);
        }

        private void LoadCollections()
        {
            // With no program selected, the collection list is cleared in the same way.
            workOrderProgramCollectionListView.ItemsSource = SelectedProgram == null ? null : _workOrderProgramCollectionManager.FindByWorkOrderProgramId(SelectedProgram.Id);
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void WorkOrderNestListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadPrograms();
        }

        private void WorkOrderProgramListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCollections();
        }

        private void NewNestButton_Click(object sender, RoutedEventArgs e)
        {
            // All-null arguments open the dialog for a new nest. The list is then searched again
            // with the current criteria, so the new nest shows only if it matches them.
            UIManager.UIManager.WorkOrderNestNewDialogBox(null, null, null);
            Search();
        }

        private void NewProgramButton_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedNest == null)
                return;
            // The same dialog gets the selected nest's Id and DueDate, which makes it a new
            // program under that nest. Afterwards only that nest's programs are reloaded.
            UIManager.UIManager.WorkOrderNestNewDialogBox(SelectedNest.Id, SelectedNest.DueDate, null);
            LoadPrograms();
        }

        private void EditProgramButton_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedProgram == null)
                return;
            // The program is fetched again by Id from the manager instead of handing the list row
            // to the window. A null result means nothing was entered.
            WorkOrderProgram workOrderProgram = UIManager.UIManager.ShowWorkOrderProgramWindow(_workOrderProgramManager.FindById(SelectedProgram.Id));
            if (workOrderProgram != null)
            {
                // The window only returns the program; saving happens here, followed by a reload
                // so the list shows what was saved.
                _workOrderProgramManager.Save(workOrderProgram);
                LoadPrograms();
            }
        }

        private void NewCollectionButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing null asks EditCollection for a new collection under the selected program.
            EditCollection(null);
        }

        private void EditCollectionButton_Click(object sender, RoutedEventArgs e)
        {
            WorkOrderProgramCollection selected = workOrderProgramCollectionListView.SelectedItem as WorkOrderProgramCollection;
            if (selected != null)
                EditCollection(selected);
        }

        /// <summary>
        /// Serves both new and edit. It needs a selected program, which becomes the parent passed
        /// to the window.
        /// </summary>
        private void EditCollection(WorkOrderProgramCollection workOrderProgramCollection)
        {
            if (SelectedProgram == null)
                return;
            WorkOrderProgramCollection result = UIManager.UIManager.ShowWorkOrderProgramCollectionWindow(SelectedProgram, workOrderProgramCollection);
            if (result != null)
            {
                // The window only returns the collection; it is saved here and the collection list
                // is reloaded.
                _workOrderProgramCollectionManager.Save(result);
                LoadCollections();
            }
        }

        private void ClockInButton_Click(object sender, RoutedEventArgs e)
        {
            // The null check short-circuits before the window opens. Programs are reloaded only
            // when the window returns the Windows Forms DialogResult.OK.
            if (SelectedNest != null && UIManager.UIManager.ShowClockInWorkOrderNest(SelectedNest) == System.Windows.Forms.DialogResult.OK)
                LoadPrograms();
        }

        private void ClockOutButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors clock-in: it needs a selected nest and reloads programs only on OK.
            if (SelectedNest != null && UIManager.UIManager.ShowClockOutWorkOrderNest(SelectedNest) == System.Windows.Forms.DialogResult.OK)
                LoadPrograms();
        }
    }
}
