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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class ScheduleResourceMaintenance : Lorrania.Client.Controls.LorraniaDetailUserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        private System.Windows.Controls.GridViewColumnHeader _lastHeaderClicked = null;
        
        private System.ComponentModel.ListSortDirection _lastDirection;
        
        #pragma warning disable 649
        
        internal Lorrania.Controls.LorraniaGrid mainGrid;
        
        internal Lorrania.Controls.LorraniaTabControl detailTabControl;
        
        internal Lorrania.Controls.LorraniaTabItem detailTabItem;
        
        internal Lorrania.Controls.LorraniaGrid detailGrid;
        
        internal Lorrania.Controls.LorraniaTextBox DescriptionTextBox;
        
        internal Lorrania.Controls.LorraniaTextBox MachineTextBox;
        
        internal Lorrania.Controls.LorraniaCheckBox MondayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox TuesdayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox WednesdayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox ThursdayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox FridayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox SaturdayCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox SundayCheckBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox MondayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox TuesdayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox WednesdayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox ThursdayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox FridayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox SaturdayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeTextBox SundayStartTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox MondayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox TuesdayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox WednesdayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox ThursdayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox FridayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox SaturdayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaTimeQuantityTextBox SundayDurationTextBox;
        
        internal Lorrania.Controls.LorraniaImageButton SaveButton;
        
        internal Lorrania.Controls.LorraniaImageButton DeleteButton;
        
        internal Lorrania.Controls.LorraniaImageButton ResetButton;
        
        internal Lorrania.Controls.LorraniaImageButton CloseButton;
        
        internal Lorrania.Controls.LorraniaTabItem ExceptionTabItem;
        
        internal Lorrania.Controls.LorraniaListView exceptionListView;
        
        internal Lorrania.Controls.LorraniaImageButton Close2Button;
        
        #pragma warning restore 649
        
        private bool _contentLoaded;
        
        public static int WINDOW_WIDTH = 700;
        
        public static int WINDOW_HEIGHT = 600;
        
        /// <summary>
        /// ScheduleResource
        /// </summary>
        protected Lorrania.BusinessObjects.ScheduleResource ScheduleResource {
            get {
                return this.WorkingData as Lorrania.BusinessObjects.ScheduleResource;
            }
            set {
                this.WorkingData = value;
            }
        }
        
        private Lorrania.Services.WorkOrders.Service.IScheduleResourceManager _mainManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IScheduleResourceManager>();
        
        private Lorrania.Services.WorkOrders.Service.IScheduleResourceExceptionManager _scheduleResourceExceptionManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IScheduleResourceExceptionManager>();
        
        public ScheduleResourceMaintenance() {
            this.InitializeComponent();
            this.Initialize();
        }
        
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize() {
            BaseResetButton = ResetButton;
            BaseSaveButton = SaveButton;
            BaseDeleteButton = DeleteButton;
        }
        
        protected override void SetWorkingObject(Lorrania.BusinessObjects.BusinessEntityBase bo) {
            IsProcessing = true;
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
            this.LoadExceptions();
            DescriptionTextBox.Focus();

            if(this.ScheduleResource != null)
            {
                this.ScheduleResource.PropertyChanged += new PropertyChangedEventHandler(ScheduleResource_PropertyChanged);
            }

            base.SetWorkingObject(bo);
            IsProcessing = false;
        }

        void ScheduleResource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ScheduleResource.IsChanged = true;
            ChangeEditStatus();
        }

        public void SetScheduleResource(int id)
        {
            Lorrania.BusinessObjects.ScheduleResource scheduleResource = _mainManager.FindById(id);
            SetWorkingObject(scheduleResource);
        }
        
        private void LoadExceptions() {
            exceptionListView.ItemsSource = null;
            if (((this.WorkingData != null) 
                        && (this.WorkingData.IsNew == false))) {
                exceptionListView.ItemsSource = _scheduleResourceExceptionManager.FindByScheduleResourceID(this.WorkingData.Id);
            }
            this.exceptionListView.IsEnabled = ((this.WorkingData != null) 
                        && (this.WorkingData.IsNew == false));
        }
        
        private void NewException() {
            if (((this.WorkingData != null) 
                        && (Lorrania.WorkOrders.UIManager.UIManager.ShowScheduleResourceExceptionEditWindow(this.ScheduleResource) == System.Windows.Forms.DialogResult.OK))) {
                this.WorkingData = _mainManager.FindById(this.WorkingData.Id);
            }
        }
        
        private void EditExceptionEntry(Lorrania.BusinessObjects.ScheduleResourceException scheduleResourceException) {
            Lorrania.WorkOrders.UIManager.UIManager.ShowScheduleResourceExceptionEditWindow(scheduleResourceException);
            this.LoadExceptions();
        }
        
        private void DeleteExceptionEntry(Lorrania.BusinessObjects.ScheduleResourceException scheduleResourceException) {
            if ((this.ConfirmDelete() == false)) {
                return;
            }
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

            if (this.ScheduleResource != null && this.ScheduleResource.Machine != null)
            {
                MachineTextBox.Text = this.ScheduleResource.Machine.MachineDescription;
            }
            else
            {
                MachineTextBox.Text = "";
            }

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
            if ((DescriptionTextBox.Text.Length == 0)) {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                DescriptionTextBox.Focus();
                return false;
            }
            return base.BeforeSaving();
        }
        
        protected override bool SaveData() {
            try {
                _mainManager.Save(ScheduleResource);
                return true;
            }
            catch {
                return false;
            }
        }
        
        protected override bool DeleteData() {
            try {                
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
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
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
                if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                {
                    LorraniaListViewColumn column = (LorraniaListViewColumn)headerClicked.Column;
                    sortByColumnName = column.BindingText;
                }
                else
                {
                    sortByColumnName = headerClicked.Column.Header as string;
                }
                Sort(sortByColumnName, direction, (ListView)sender);
                if (direction == ListSortDirection.Ascending)
                {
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
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {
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
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lorrania.WorkOrders;component/scheduling/scheduleresourcemaintenance.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.mainGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 2:
            this.detailTabControl = ((Lorrania.Controls.LorraniaTabControl)(target));
            return;
            case 3:
            this.detailTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 4:
            this.detailGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 5:
            this.DescriptionTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 6:
            this.MachineTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 7:
            this.MondayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 8:
            this.TuesdayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 9:
            this.WednesdayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 10:
            this.ThursdayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 11:
            this.FridayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 12:
            this.SaturdayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 13:
            this.SundayCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 14:
            this.MondayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 15:
            this.TuesdayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 16:
            this.WednesdayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 17:
            this.ThursdayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 18:
            this.FridayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 19:
            this.SaturdayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 20:
            this.SundayStartTextBox = ((Lorrania.Controls.LorraniaTimeTextBox)(target));
            return;
            case 21:
            this.MondayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 22:
            this.TuesdayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 23:
            this.WednesdayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 24:
            this.ThursdayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 25:
            this.FridayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 26:
            this.SaturdayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 27:
            this.SundayDurationTextBox = ((Lorrania.Controls.LorraniaTimeQuantityTextBox)(target));
            return;
            case 28:
            this.SaveButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 81 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.SaveButton.Click += new System.Windows.RoutedEventHandler(this.SaveButton_Click);
            
            #line default
            #line hidden
            return;
            case 29:
            this.DeleteButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 82 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.DeleteButton.Click += new System.Windows.RoutedEventHandler(this.DeleteButton_Click);
            
            #line default
            #line hidden
            return;
            case 30:
            this.ResetButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 83 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.ResetButton.Click += new System.Windows.RoutedEventHandler(this.ResetButton_Click);
            
            #line default
            #line hidden
            return;
            case 31:
            this.CloseButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 84 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.CloseButton.Click += new System.Windows.RoutedEventHandler(this.CloseButton_Click);
            
            #line default
            #line hidden
            return;
            case 32:
            this.ExceptionTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 33:
            this.exceptionListView = ((Lorrania.Controls.LorraniaListView)(target));
            
            #line 96 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.exceptionListView.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new System.Windows.RoutedEventHandler(this.GridViewColumnHeaderClickedHandler));
            
            #line default
            #line hidden
            return;
            case 37:
            this.Close2Button = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 145 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            this.Close2Button.Click += new System.Windows.RoutedEventHandler(this.CloseButton_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 34:
            
            #line 99 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            ((Lorrania.Controls.LorraniaButton)(target)).Click += new System.Windows.RoutedEventHandler(this.Exception_Add);
            
            #line default
            #line hidden
            break;
            case 35:
            
            #line 101 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            ((Lorrania.Controls.LorraniaDataGridButton)(target)).Click += new System.Windows.RoutedEventHandler(this.Exception_Edit);
            
            #line default
            #line hidden
            break;
            case 36:
            
            #line 108 "..\..\..\Scheduling\ScheduleResourceMaintenance.xaml"
            ((Lorrania.Controls.LorraniaDataGridButton)(target)).Click += new System.Windows.RoutedEventHandler(this.Exception_Delete);
            
            #line default
            #line hidden
            break;
            }
        }
    }
}

#pragma warning restore 1591
