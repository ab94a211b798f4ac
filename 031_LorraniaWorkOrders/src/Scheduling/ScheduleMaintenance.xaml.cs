/*
 * A WPF maintenance screen lists schedules and, for the selected schedule, its schedule resources,
 * with one column per weekday. The schedule list is built from cached data sorted by description.
 * Choosing a schedule loads its resources through the resource manager, narrowed by the optional
 * work center selection. The selected-schedule field is shared state read by resource loading,
 * deletion, re-initialization and the enabling of the edit and delete buttons. Reloads set
 * IsProcessing so that the selection handlers skip the selection events raised while ItemsSource
 * is reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using MR = Lorrania.Resources;
using MCC = Lorrania.Client.Controls;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services;
using MC = Lorrania.Client;
using WO = Lorrania.WorkOrders;
using GU = Lorrania.Client.Util.GenericUtil<Lorrania.BusinessObjects.WorkCenter>;
using Lorrania.Services.Cache;

namespace Lorrania.WorkOrders.Scheduling
{
    /// <summary>
    /// Interaction logic for ScheduleMaintenance.xaml
    /// </summary>
    public partial class ScheduleMaintenance : MCC.LorraniaMaintenanceWindowUserControl
    {
        #region Members
        /// <summary>
        /// Obtained once, when the field is initialized; used only to delete and to re-initialize
        /// schedules.
        /// </summary>
        IScheduleManager _scheduleManager = ManagerFactory.GetInstance().GetManager<IScheduleManager>();
        /// <summary>
        /// Used to query resources by schedule id and work center, and to delete single resources.
        /// </summary>
        IScheduleResourceManager _scheduleResourceManager = ManagerFactory.GetInstance().GetManager<IScheduleResourceManager>();

        /// <summary>
        /// Null means no schedule is chosen: the resource list stays empty and the edit and delete
        /// schedule buttons are disabled.
        /// </summary>
        Schedule _selectedSchedule = null;

        /// <summary>
        /// Header-click sort state; together with the direction below, it decides whether the next
        /// click on the same header flips the order.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked = null;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;
        #endregion

        #region Constructor/destructor


        /// <summary>
        /// Initializes a new instance of the ScheduleMaintenance class.
        /// </summary>
        public ScheduleMaintenance()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because every loader touches named controls
            // created by it.
            Initialize();
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            // At construction the selected schedule is still null, so this fills the list without
            // selecting anything.
            LoadScheduleListView();

            LoadFilterWorkCenterList();

            SetupScheduleResourceColumns();

            base.Initialize();

            // Runs last, so the buttons reflect the final selection; at startup both end up
            // disabled.
            SetScheduleButtonStatus();
        }

        /// <summary>
        /// load filter
        /// </summary>
        private void LoadFilterWorkCenterList()
        {
            // While true, Filter_SelectionChanged ignores selection events, so rebuilding the
            // filter list does not reload resources.
            IsProcessing = true;

            WorkCenterListView.ItemsSource = null;

            // Fills the filter from the cached work centers of the current division; items display
            // their Description.
            GU.LoadListViewCachedData(CachedData.WorkCenterFromCurrentDivisionList, WorkCenterListView);
            WorkCenterListView.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadScheduleListView()
        {
            IsProcessing = true;

            ScheduleListView.ItemsSource = null;

            // load data
            List<Schedule> scheduleList = CachedData.ScheduleList.ToList();
            // A new sorted list is assigned on every reload, so its ordering by Description is the
            // starting order.
            scheduleList = scheduleList.OrderBy(s => s.Description).ToList();

            ScheduleListView.ItemsSource = scheduleList;
            // Reselects the remembered schedule. IsProcessing is still true, so the resulting
            // SelectionChanged skips the resource reload but still refreshes button status.
            ScheduleListView.SelectedItem = _selectedSchedule;

            IsProcessing = false;
        }

        protected void LoadScheduleResourceListView()
        {
            IsProcessing = true;

            ScheduleResourceListView.ItemsSource = null;

            // With no schedule chosen, the resource list is simply left without items.
            if (_selectedSchedule != null)
            {
                // Passes null as the work center whenever no filter item is selected, for example
                // after the unselect button is used.
                List<ScheduleResource> mainList = _scheduleResourceManager.FindByFilter(
                    _selectedSchedule.Id, (WorkCenter)WorkCenterListView.SelectedItem);
                mainList = mainList.OrderBy(sr => sr.Description).ToList();
                ScheduleResourceListView.ItemsSource = mainList;
                // Tries to restore the record the base class holds as WorkingData within the
                // freshly loaded list.
                ScheduleResourceListView.SelectedItem = base.WorkingData;

            }

            IsProcessing = false;
        }

        private void OnScheduleChanged(Schedule schedule)
        {
            // Reads the selection from the list itself, not from the argument; when called from
            // the selection handler both refer to the same object.
            _selectedSchedule = ScheduleListView.SelectedItem as Schedule;

            // Clears the resource selection before reloading, so a resource from the previous
            // schedule is not carried over.
            ScheduleResourceListView.SelectedItem = null; // always set to null on changed

            LoadScheduleResourceListView();
        }

        private void SetupScheduleResourceColumns()
        {
            // The cast assumes the XAML gives this list a GridView; any other view type would
            // throw here.
            GridView gridView = (GridView)ScheduleResourceListView.View;
            gridView.Columns.Clear();
            // The counter places columns in order: Description, then Monday through Sunday, eight
            // columns of width 110 bound to the *Display properties.
            int i = 0;

            LorraniaListViewColumn col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Description"), 110, "Description");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Monday"), 110, "MondayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Tuesday"), 110, "TuesdayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Wednesday"), 110, "WednesdayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Thursday"), 110, "ThursdayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Friday"), 110, "FridayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Saturday"), 110, "SaturdayDisplay");
            gridView.Columns.Insert(i++, col);

            col = Lorrania.Client.Setup.Setup.TextBorderColumn(MR.LorraniaGUILanguage.GetGUIText("Common", "Sunday"), 110, "SundayDisplay");
            gridView.Columns.Insert(i++, col);

            // Adds per-row edit and delete buttons; their handlers read the row's resource from
            // the clicked button's ObjectData.
            ScheduleResourceListView.ShowButtons(false, true, true, null,
                new RoutedEventHandler(EditScheduleResourceButton_Click),
                new RoutedEventHandler(DeleteScheduleResourceButton_Click));
        }

        /// <summary>
        /// Edit schedule
        /// </summary>
        private void EditSchedule(Schedule schedule)
        {
            // The schedule list is reloaded whatever the edit window returns, so it always
            // reflects the current cache.
            WO.UIManager.UIManager.ShowScheduleEditWindow(schedule);
            LoadScheduleListView();
        }

        /// <summary>
        /// create new schedule
        /// </summary>
        private void CreateNewSchedule()
        {
            // Passes null rather than an existing schedule; the list is then reloaded from the
            // cache.
            WO.UIManager.UIManager.ShowScheduleEditWindow(null);
            LoadScheduleListView();
        }

        /// <summary>
        /// Sets the schedule button status.
        /// </summary>
        private void SetScheduleButtonStatus()
        {
            // Both buttons follow the same rule: enabled only while a schedule is selected.
            EditScheduleButton.IsEnabled = _selectedSchedule != null;
            DeleteScheduleButton.IsEnabled = _selectedSchedule != null;
        }

        /// <summary>
        /// Deletes this schedule.
        /// </summary>
        private void DeleteSchedule()
        {
            if (_selectedSchedule != null)
            { 
                // confirm
                bool? result = MC.UIManager.UIManager.ShowConfirmationInputMessageBox(
                    MR.LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "ConfirmDeleteScheduleMessage",
                        _selectedSchedule.Description));
                // Only an explicit yes proceeds; false or a null result from the dialog leaves
                // everything unchanged.
                if (result == true && result.HasValue)
                {
                    try
                    {
                        // Order matters: the field is cleared before the reloads, so the schedule
                        // list reselects nothing and the resource list comes back empty, and the
                        // cache is refreshed before the schedule list reads it.
                        _scheduleManager.Delete(_selectedSchedule);
                        _selectedSchedule = null;
                        CachedData.LoadScheduleList();

                        LoadScheduleListView();
                        LoadScheduleResourceListView();
                    }
                    catch
                    {
                        // Any exception from the delete or the reloads ends here; if Delete itself
                        // throws, the selection is kept.
                        MC.UIManager.UIManager.ShowErrorMessageBox(
                            MR.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the schedule resource from the schedule.
        /// </summary>
        private void DeleteScheduleResource(ScheduleResource scheduleResource)
        {
            // A null resource, as from a button with no ObjectData, is ignored without prompting.
            if (scheduleResource != null)
            {
                // confirm
                bool? result = MC.UIManager.UIManager.ShowConfirmationInputMessageBox(
                    MR.LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
                if (result == true && result.HasValue)
                {
                    try
                    {
                        // After a successful delete the list is queried again with the current
                        // schedule and filter.
                        _scheduleResourceManager.Delete(scheduleResource);
                        LoadScheduleResourceListView();
                    }
                    catch
                    {
                        MC.UIManager.UIManager.ShowErrorMessageBox(
                            MR.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
                    }
                }
            }
        }


        /// <summary>
        /// Edits the schedule resource.
        /// </summary>
        private void EditScheduleResource(ScheduleResource scheduleResource)
        {
            // Reloads only when the window reports true; false or null leaves the list as it was.
            if (WO.UIManager.UIManager.ShowScheduleResourceWindow(scheduleResource) == true)
            {
                LoadScheduleResourceListView();
            }
        }

        /// <summary>
        /// Re-initialize all resource in this schedule
        /// </summary>
        private void ReInitializeAll()
        {
            if (_selectedSchedule != null)
            {
                // prompt
                bool? confirm = MC.UIManager.UIManager.ShowConfirmationInputMessageBox(
                    MR.LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "ConfirmInitalizeSchedule"));

                if (confirm != null && confirm == true)
                {
                    // The manager reports success as a bool; the list is refreshed only on
                    // success, after the success message.
                    bool result = _scheduleManager.ReInitializeSchedule(_selectedSchedule);

                    if (result)
                    {
                        MC.UIManager.UIManager.ShowSuccessMessage(
                            MR.LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "InitalizeScheduleSuccessMessage"));
                        LoadScheduleResourceListView();
                    }
                    else
                    {
                        MC.UIManager.UIManager.ShowErrorMessageBox(
                            MR.LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "InitalizeScheduleFailMessage"));
                    }
                }

            }
        }

        #endregion

        #region Interface implementation
        /// <summary>
        /// Empty: closing the screen needs no cleanup here.
        /// </summary>
        public void OnClosing()
        {
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Schedules the list view_ selection changed.
        /// </summary>
        private void ScheduleListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection events raised during a reload are skipped, but the button status is always
            // refreshed.
            if (!IsProcessing)
            {
                OnScheduleChanged((Schedule)ScheduleListView.SelectedItem);
            }

            SetScheduleButtonStatus();
        }

        /// <summary>
        /// Clicked on schedule new button
        /// </summary>
        private void NewScheduleButton_Click(object sender, RoutedEventArgs e)
        {
            CreateNewSchedule();
        }

        /// <summary>
        /// Clicked on schedule edit button
        /// </summary>
        private void EditScheduleButton_Click(object sender, RoutedEventArgs e)
        {
            // The edit button is disabled without a selection, and this check guards against a
            // click arriving anyway.
            if (ScheduleListView.SelectedItem != null)
            {
                EditSchedule((Schedule)ScheduleListView.SelectedItem);
            }
        }

        /// <summary>
        /// Clicked on schedule delete button
        /// </summary>
        private void DeleteScheduleButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSchedule();
        }

        /// <summary>
        /// Initializes all button_ click.
        /// </summary>
        private void InitializeAllButton_Click(object sender, RoutedEventArgs e)
        {
            ReInitializeAll();
        }

        /// <summary>
        /// Filters the selection changed.
        /// </summary>
        private void Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the work center filter re-queries resources for the current schedule unless
            // a reload is in progress.
            if (!IsProcessing)
            {
                LoadScheduleResourceListView();
            }
        }

        /// <summary>
        /// Edits the schedule resource button_ click.
        /// </summary>
        private void EditScheduleResourceButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender is expected to be a grid row button; its ObjectData holds that row's
            // ScheduleResource.
            LorraniaDataGridButton scheduleResourceButton = sender as LorraniaDataGridButton;
            EditScheduleResource((ScheduleResource)scheduleResourceButton.ObjectData);
        }

        /// <summary>
        /// Deletes the schedule resource button_ click.
        /// </summary>
        private void DeleteScheduleResourceButton_Click(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton scheduleResourceButton = sender as LorraniaDataGridButton;
            DeleteScheduleResource((ScheduleResource)scheduleResourceButton.ObjectData);
        }

        /// <summary>
        /// click on header to sort list view item
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // OriginalSource is used because the click routes up from the header; clicks from any
            // other element give null and are ignored.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null)
            {
                // The padding header fills the empty space right of the last column and has no
                // column to sort by.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    // Example: the first click on Monday sorts ascending, a second click
                    // descending, a third ascending again; then clicking Tuesday starts over at
                    // ascending.
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string header = "";

                    // An exact type match, so subclasses fall through to the header text; for a
                    // LorraniaListViewColumn the sort key is its binding path, such as
                    // "MondayDisplay".
                    if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                    {
                        LorraniaListViewColumn column = (LorraniaListViewColumn)headerClicked.Column;
                        header = column.BindingText;
                    }
                    else
                    {
                        // Otherwise the header text itself is used as the property name, which
                        // only sorts correctly when the text matches a property.
                        header = headerClicked.Column.Header as string;
                    }

                    // The sender is the ListView the handler is attached to, so one handler serves
                    // any list.
                    Sort(header, direction, (ListView)sender);

                    if (direction == ListSortDirection.Ascending)
                    {
                        // Ascending shows the up-arrow header template and descending the
                        // down-arrow one, both looked up from this control's resources.
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        // Only one header shows an arrow at a time; reclicking the same header
                        // keeps the template just set.
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // Stored after sorting, so the next click compares against this header and
                    // direction.
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Sorted by specified header
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            // Any failure, such as a list with no ItemsSource or an unknown property, leaves the
            // view unsorted with no message.
            try
            {
                // Sorts the default collection view of the current ItemsSource; the list instance
                // itself keeps its order.
                ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);

                // Previous sort keys are cleared, so only the latest column is used as the key.
                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Unselects the wc_ click.
        /// </summary>
        private void UnselectWCButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the selection makes later resource loads receive a null work center.
            WorkCenterListView.SelectedItem = null;
        }
        #endregion
    }
}
