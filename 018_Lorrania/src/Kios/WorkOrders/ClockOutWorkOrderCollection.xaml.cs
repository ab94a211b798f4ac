/*
 * Shows one existing work order record so the user can clock out of it, with its fields bound to
 * touch-screen inputs. The constructor stores the record as EditData, and Initialize fetches the
 * collection and assembly managers before base initialization. GetData hands the base class a new
 * copy of a record, and CorrectOpenData then turns null flags into false and fills blank time
 * estimates from the linked assembly. SaveData writes nothing to storage in this class: it clears
 * IsEdit and reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client.Util;

namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// Interaction logic for ClockOutWorkOrderCollection.xaml
    /// </summary>
    public partial class ClockOutWorkOrderCollection : LorraniaMaintenanceDialogUserControl
    {
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        private WorkOrderAssembly _workOrderAssembly;

        /// <summary>
        /// This is a typed view of WorkingData and gives null if WorkingData is not a
        /// WorkOrderCollection. CorrectOpenData dereferences it directly, so it must be set before
        /// that method runs.
        /// </summary>
        public WorkOrderCollection WorkOrderCollection
        {
            get
            {
                return WorkingData as WorkOrderCollection;
            }
            set
            {
                WorkingData = value;
            }
        }

        public ClockOutWorkOrderCollection(WorkOrderCollection workOrderCollection)
        {
            // EditData holds the record exactly as passed in, while the WorkOrderCollection
            // property reads WorkingData instead.
            this.EditData = workOrderCollection;

            this.InitializeComponent();
        }

        public override void Initialize()
        {
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        /// <summary>
        /// This must be overriden so the functions this control needs are loaded.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            // FindById is compiled for both managers; CorrectOpenData calls the assembly manager's
            // version to load the linked assembly.
            return new List<Action>()
            {
                () => _workOrderCollectionManager.CompileFunction("FindById"),
                () => _workOrderAssemblyManager.CompileFunction("FindById")
            };
        }

        /// <summary>
        /// This must be overriden so someone can load data done after connection to database made (for launcher use).
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadTypeOfHoursListViewData();
        }

        /// <summary>
        /// Load listview data.
        /// </summary>
        private void LoadTypeOfHoursListViewData()
        {
            this.IsProcessing = true;

            // Resetting ItemsSource first drops the previous items, and the deferred query below
            // lists the cached hour types sorted by Description.
            this.typeOfHoursListView.ItemsSource = null;
            this.typeOfHoursListView.ItemsSource = from type in CachedData.WorkOrderTypeOfHourList
                                                   orderby type.Description
                                                   select type;
            this.SetupTypeOfHoursListView();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup the TypeOfHoursListView listview control.
        /// </summary>
        private void SetupTypeOfHoursListView()
        {
            // This builds the same single localized Description column as the clock-in dialog,
            // using the touch-screen item style.
            this.typeOfHoursListView.ItemContainerStyle = (Style)this.FindResource("TouchScreenListViewItem");

            GridView gridView = new GridView();

            // Define whether the user can change column order
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            int indexTmp = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(indexTmp, gridViewColumn);

            this.typeOfHoursListView.View = gridView;
        }

        /// <summary>
        /// Bind the controls to the data.
        /// </summary>
        protected override void SetBinding()
        {
            // Each path is resolved against the control's data context, so every input reads and
            // writes the matching property of the bound record.
            this.typeOfHoursListView.SetBinding(LorraniaListView.SelectedItemProperty, "TypeOfHours");
            this.machinesListView.SetBinding(LorraniaListView.SelectedItemProperty, "Machine");

            // These three boxes show assembly texts through the record's WorkOrderAssembly
            // property, not through the _workOrderAssembly field that CorrectOpenData loads.
            this.routerCommentTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.Comment");
            this.instructionsTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.Instructions");
            this.toolingCommentTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.ToolingComment");

            this.multiplePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MultiplePercent");
            this.quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            this.scrappedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Scrapped");
            this.unattendedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Unattended");
            this.unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
            this.isOvertimeCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "IsOvertime");
            this.helperCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Helper");
            this.reworkCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Rework");
            this.completedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Completed");
            this.commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
        }

        /// <summary>
        /// Get data for user control.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when the manager is missing or existData is not a WorkOrderCollection.
            // Otherwise it returns a new object filled by CopyFrom, so bound edits land on a
            // separate top-level object instead of the given record.
            BusinessEntityBase workOrderCollection = null;

            if (_workOrderCollectionManager != null)
            {
                WorkOrderCollection tempWorkOrderCollection = existData as WorkOrderCollection;
                if (tempWorkOrderCollection != null)
                {
                    workOrderCollection = new WorkOrderCollection();
                    workOrderCollection.CopyFrom(tempWorkOrderCollection);
                }
            }

            return workOrderCollection;
        }

        /// <summary>
        /// This method is called when user control is opened.
        /// In this method search data is corrected in order to make program work properly. 
        /// </summary>
        protected override void CorrectOpenData()
        {
            // Change new Nullable<bool> to new Nullable<bool>(false).
            if (!this.WorkOrderCollection.Completed.HasValue)
            {
                // Null flags become false so the bound checkboxes start unchecked instead of
                // indeterminate. IsOvertime is left as loaded.
                this.WorkOrderCollection.Completed = new Nullable<bool>(false);
            }

            if (!this.WorkOrderCollection.Rework.HasValue)
            {
                this.WorkOrderCollection.Rework = new Nullable<bool>(false);
            }

            if (!this.WorkOrderCollection.Unattended.HasValue)
            {
                this.WorkOrderCollection.Unattended = new Nullable<bool>(false);
            }

            if (!this.WorkOrderCollection.Helper.HasValue)
            {
                this.WorkOrderCollection.Helper = new Nullable<bool>(false);
            }

            // The field is reset first so that reopening a record with no assembly number does not
            // keep a previously loaded assembly.
            this._workOrderAssembly = null;

            if (this.WorkOrderCollection.WorkOrderAssemblyNumber.HasValue)
            {
                // The assembly is looked up only when the record carries an assembly number.
                _workOrderAssembly = this._workOrderAssemblyManager.FindById(this.WorkOrderCollection.WorkOrderAssemblyNumber.Value);
            }

            if (this._workOrderAssembly != null)
            {
                // Only blank estimates are filled. An empty EstimatedRunTime takes the assembly's
                // MinutesPerPart and an empty EstimatedSetupTime takes its SetupTime, while values
                // already on the record are kept.
                if (!this.WorkOrderCollection.EstimatedRunTime.HasValue)
                {
                    this.WorkOrderCollection.EstimatedRunTime = this._workOrderAssembly.MinutesPerPart;
                }

                if (!this.WorkOrderCollection.EstimatedSetupTime.HasValue)
                {
                    this.WorkOrderCollection.EstimatedSetupTime = this._workOrderAssembly.SetupTime;
                }
            }
        }

        /// <summary>
        /// Perform service to save data.
        /// </summary>
        /// <returns>True if successfull.</returns>
        protected override bool SaveData()
        {
            // this.EditData was changed inside of user control.
            this.IsEdit = false;

            // No manager Save is called here; clearing IsEdit on the line above and returning true
            // is all this override does.
            return true;
        }
    }
}
