/*
 * Edits one schedule resource in WPF: which weekdays are enabled, plus the hours and start time
 * for each day, and a list of exceptions tied to that resource. SetWorkingObject reloads a saved
 * record by id, sets it as the detail grid's data context, loads its exceptions and subscribes to
 * its PropertyChanged so any edit marks it changed. SetBinding then ties each day's controls to
 * properties by path name. Validation, saving and deleting are overrides that return false on
 * failure instead of throwing. The exception list is enabled only for saved records, and clicking
 * its column headers sorts it, toggling direction on repeat clicks.
 */
#pragma warning disable 1591

namespace Lorrania.WorkOrders.Scheduling {
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// ScheduleResourceMaintenance
    /// </summary>
    public partial class ScheduleResourceMaintenance : Lorrania.Client.Controls.LorraniaDetailUserControl {
        
        /// <summary>
        /// Header sorted most recently. The next click compares against it to decide the direction,
        /// and its arrow template is cleared when a different header is sorted.
        /// </summary>
        private System.Windows.Controls.GridViewColumnHeader _lastHeaderClicked = null;
        
        /// <summary>
        /// Direction used for the last sort, read only when the same header is clicked again.
        /// </summary>
        private System.ComponentModel.ListSortDirection _lastDirection;
        
        public static int WINDOW_WIDTH = 700;
        
        public static int WINDOW_HEIGHT = 600;
        
        /// <summary>
        /// ScheduleResource
        /// </summary>
        protected Lorrania.BusinessObjects.ScheduleResource ScheduleResource {
            get {
                // The as cast yields null when WorkingData is null or not a ScheduleResource, so
                // the code below null-checks this property before use.
                return this.WorkingData as Lorrania.BusinessObjects.ScheduleResource;
            }
            set {
                this.WorkingData = value;
            }
        }
        
        /// <summary>
        /// Both managers come from the factory in field initializers, which run before the
        /// constructor body.
        /// </summary>
        private Lorrania.Services.WorkOrders.Service.IScheduleResourceManager _mainManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IScheduleResourceManager>();
        
        private Lorrania.Services.WorkOrders.Service.IScheduleResourceExceptionManager _scheduleResourceExceptionManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IScheduleResourceExceptionManager>();
        
        public ScheduleResourceMaintenance() {
            // Named XAML controls exist only after InitializeComponent, so it must come before
            // Initialize reads the buttons.
            this.InitializeComponent();
            this.Initialize();
        }
        
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize() {
            // Registers this view's reset, save and delete buttons with the base class before any
            // record is set.
            BaseResetButton = ResetButton;
            BaseSaveButton = SaveButton;
            BaseDeleteButton = DeleteButton;
        }
        
        protected override void SetWorkingObject(Lorrania.BusinessObjects.BusinessEntityBase bo) {
            IsProcessing = true;
            // An existing record is replaced by a fresh copy fetched by id, so the editor shows
            // stored values. A null or new object is kept as passed, and the detail tab is brought
            // forward for entry.
            if (((bo != null) 
                        && (bo.IsNew == false))) {
                bo = _mainManager.FindById(bo.Id);
                IsNew = false;
            }
            else {
                IsNew = true;
                detailTabItem.IsSelected = true;
            }
            this._workingdata = bo;
            detailGrid.DataContext = _workingdata;
            // New or null records get an empty, disabled exception list.
            this.LoadExceptions();
            DescriptionTextBox.Focus();

            if(this.ScheduleResource != null)
            {
                // From here on, every property change on this record, including those pushed by
                // the bindings, runs the handler below.
                this.ScheduleResource.PropertyChanged += new PropertyChangedEventHandler(ScheduleResource_PropertyChanged);
            }

            base.SetWorkingObject(bo);
            IsProcessing = false;
        }

        void ScheduleResource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change counts as an edit, whatever the property, and the edit status is
            // refreshed right away.
            this.ScheduleResource.IsChanged = true;
            ChangeEditStatus();
        }

        /// <summary>
        /// The record is fetched by id here, and SetWorkingObject fetches it again by the same id
        /// when it is not new.
        /// </summary>
        public void SetScheduleResource(int id)
        {
            Lorrania.BusinessObjects.ScheduleResource scheduleResource = _mainManager.FindById(id);
            SetWorkingObject(scheduleResource);
        }
        
        private void LoadExceptions() {
            // Clearing first means a new or null record never shows the previous record's
            // exceptions.
            exceptionListView.ItemsSource = null;
            if (((this.WorkingData != null) 
                        && (this.WorkingData.IsNew == false))) {
                exceptionListView.ItemsSource = _scheduleResourceExceptionManager.FindByScheduleResourceID(this.WorkingData.Id);
            }
            this.exceptionListView.IsEnabled = ((this.WorkingData != null) 
                        && (this.WorkingData.IsNew == false));
        }
        
        private void NewException() {
            // && short-circuits, so no dialog opens without a record. On OK the resource is
            // reloaded by id and assigned to WorkingData.
            if (((this.WorkingData != null) 
                        && (Lorrania.WorkOrders.UIManager.UIManager.ShowScheduleResourceExceptionEditWindow(this.ScheduleResource) == System.Windows.Forms.DialogResult.OK))) {
                this.WorkingData = _mainManager.FindById(this.WorkingData.Id);
            }
        }
        
        private void EditExceptionEntry(Lorrania.BusinessObjects.ScheduleResourceException scheduleResourceException) {
            // The dialog's result is ignored; the list is reloaded whether the user saved or
            // cancelled.
            Lorrania.WorkOrders.UIManager.UIManager.ShowScheduleResourceExceptionEditWindow(scheduleResourceException);
            this.LoadExceptions();
        }
        
        private void DeleteExceptionEntry(Lorrania.BusinessObjects.ScheduleResourceException scheduleResourceException) {
            // Declining the confirmation returns before any delete call or list reload.
            if ((this.ConfirmDelete() == false)) {
                return;
            }
            // A failed delete shows a generic error box; the list is reloaded in both cases.
            try {
                this._scheduleResourceExceptionManager.Delete(scheduleResourceException);
            }
            catch {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
            }
            this.LoadExceptions();
        }
        
        private bool ConfirmDelete() {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }
        
        protected override void SetBinding() {
            IsProcessing = true;

            // The machine description is copied once as plain text, not bound, so it shows the
            // machine as of this call. It is blank when there is no resource or no machine.
            if (this.ScheduleResource != null && this.ScheduleResource.Machine != null)
            {
                MachineTextBox.Text = this.ScheduleResource.Machine.MachineDescription;
            }
            else
            {
                MachineTextBox.Text = "";
            }

            // Path-only bindings resolve against the controls' DataContext, so they follow
            // whichever record is current.
            DescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            MondayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "MondayEnabled");
            TuesdayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "TuesdayEnabled");
            WednesdayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "WednesdayEnabled");
            ThursdayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "ThursdayEnabled");
            FridayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "FridayEnabled");
            SaturdayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "SaturdayEnabled");
            SundayCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "SundayEnabled");
            MondayDurationTextBox.SetBinding(TextBox.TextProperty, "MondayDurationHours");
            TuesdayDurationTextBox.SetBinding(TextBox.TextProperty, "TuesdayDurationHours");
            WednesdayDurationTextBox.SetBinding(TextBox.TextProperty, "WednesdayDurationHours");
            ThursdayDurationTextBox.SetBinding(TextBox.TextProperty, "ThursdayDurationHours");
            FridayDurationTextBox.SetBinding(TextBox.TextProperty, "FridayDurationHours");
            SaturdayDurationTextBox.SetBinding(TextBox.TextProperty, "SaturdayDurationHours");
            SundayDurationTextBox.SetBinding(TextBox.TextProperty, "SundayDurationHours");
            // Start times bind to the custom time box's Value property rather than its text.
            MondayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "MondayStartTime");
            TuesdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "TuesdayStartTime");
            WednesdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "WednesdayStartTime");
            ThursdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "ThursdayStartTime");
            FridayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "FridayStartTime");
            SaturdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "SaturdayStartTime");
            SundayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "SundayStartTime");
            IsProcessing = false;
        }
        
        public override bool BeforeSaving() {
            // Only an empty text box fails; whitespace-only text passes. The text box is checked,
            // not the bound property.
            if ((DescriptionTextBox.Text.Length == 0)) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                DescriptionTextBox.Focus();
                return false;
            }
            // Past the description check, the base class's checks still decide.
            return base.BeforeSaving();
        }
        
        protected override bool SaveData() {
            try {
                // Any exception from the manager is swallowed and reported only as false.
                _mainManager.Save(ScheduleResource);
                return true;
            }
            catch {
                return false;
            }
        }
        
        protected override bool DeleteData() {
            try {                
                // As with saving, any failure becomes a false return with no message from this
                // method.
                _mainManager.Delete(ScheduleResource);
                return true;
            }
            catch {
            }
            return false;
        }
        
        private void Exception_Add(object sender, System.Windows.RoutedEventArgs e) {
            this.NewException();
        }
        
        private void Exception_Edit(object sender, System.Windows.RoutedEventArgs e) {
            Lorrania.Controls.LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            // The clicked grid button carries its row's exception object in ObjectData.
            this.EditExceptionEntry(((Lorrania.BusinessObjects.ScheduleResourceException)(button.ObjectData)));
        }
        
        private void Exception_Delete(object sender, System.Windows.RoutedEventArgs e) {
            Lorrania.Controls.LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            this.DeleteExceptionEntry(((Lorrania.BusinessObjects.ScheduleResourceException)(button.ObjectData)));
        }
        
        /// <summary>
        /// ListView ColumnHeader Click Event
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // OriginalSource is used because the click routes up from the header to the list view.
            // Padding is the filler header past the last column and is ignored.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // Trace: click A gives Ascending, A again gives Descending, A a third time gives
                // Ascending, then B gives Ascending.
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Descending)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        direction = ListSortDirection.Descending;
                    }
                }
                string sortByColumnName = "";
                // The type match is exact, so a subclass of LorraniaListViewColumn falls to the
                // else branch. That branch sorts by the header text, which is null when the header
                // is not a string.
                if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                {
                    LorraniaListViewColumn column = (LorraniaListViewColumn)headerClicked.Column;
                    sortByColumnName = column.BindingText;
                }
                else
                {
                    sortByColumnName = headerClicked.Column.Header as string;
                }
                // The cast assumes this handler is attached to a ListView.
                Sort(sortByColumnName, direction, (ListView)sender);
                if (direction == ListSortDirection.Ascending)
                {
                    // Arrow templates come from this control's Resources; a missing key leaves the
                    // header with a null template.
                    headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }
                // Remove arrow from previously sorted header
                if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }
                // Stored so the next click can toggle or reset the direction.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {
                // Sorting acts on the collection's default view. Clearing first keeps a single
                // sort column. Any exception, such as a null ItemsSource, is swallowed and leaves
                // the list unsorted.
                ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);
                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch
            {
            }
        }
    }
}

#pragma warning restore 1591
