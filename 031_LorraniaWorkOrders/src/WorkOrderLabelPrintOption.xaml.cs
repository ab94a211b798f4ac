/*
 * Lists a work order's releases in a grid with a Picked checkbox per row, lets the user tick some
 * or all of them, and on OK builds a copy of the work order that holds only the ticked releases.
 * The constructor takes the release list that the grid binds to, and the check-all, uncheck-all
 * and OK handlers all read or write it. ReturnWorkOrder is assigned only when at least one release
 * is ticked; the dialog closes on OK either way.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.WorkOrders
{
    public partial class WorkOrderLabelPrintOption : LorraniaListMaintenanceDialogUserControl
    {
        WorkOrder _workOrder;

        #region Public Properties

        public WorkOrder ReturnWorkOrder { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Built with ToList, so it is a new list, but it holds the same release objects as the
        /// order; setting Picked here also changes those releases in the passed-in order.
        /// </summary>
        public List<WorkOrderRelease> _workOrderReleaseList;
        public WorkOrderLabelPrintOption(WorkOrder order)
        {
            _workOrder = order;
            _workOrderReleaseList = order.WorkOrderReleaseList.ToList();
            InitializeComponent();
        }

        public override void Initialize()
        {

            base.Initialize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Implements "LorraniaListMaintenanceDialogUserControl.LoadMainListControlData".
        /// </summary>
        protected override void LoadMainListControlData()
        {            
            // While IsProcessing is true, LinesDataGrid_CellValueChanged returns early, so cell
            // changes raised by this rebinding do not reach SetMainButtonsStatus.
            IsProcessing = true;

            // Clearing ItemsSource first makes the grid rebind and show Picked flags changed in
            // code; assigning the same list reference again would not count as a new value.
            this.linesDataGrid.ItemsSource = null;
            this.linesDataGrid.ItemsSource = _workOrderReleaseList;

            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            this.linesDataGrid.Columns.Clear();

            // The insert index goes up after each column, so the columns appear as Picked, router
            // number, then part number.
            int li_ColumnCount = 0;

            LorraniaDataGridCheckBoxColumn colPicked = new LorraniaDataGridCheckBoxColumn();
            colPicked.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
            colPicked.Binding = new Binding("Picked");
            colPicked.Width = DataGridLength.Auto;
            // Picked is the only column that is enabled and bound to data, so it is the only value
            // the user can change.
            colPicked.IsEnabled = true;
            colPicked.ColumnMode = ColumnMode.DataBoundColumn;
            this.linesDataGrid.Columns.Insert(li_ColumnCount, colPicked); li_ColumnCount++;

            LorraniaDataGridTextColumn colRouterNumber = new LorraniaDataGridTextColumn();
            colRouterNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RouterNumberShort"));
            colRouterNumber.ColumnMode = ColumnMode.TemplateColumn;
            colRouterNumber.Binding = new Binding("ChildRouter.RouterNumber");
            colRouterNumber.Width = DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(li_ColumnCount, colRouterNumber);            li_ColumnCount++;

            LorraniaDataGridTextColumn colPartNumber = new LorraniaDataGridTextColumn();
            colPartNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            colPartNumber.ColumnMode = ColumnMode.TemplateColumn;
            colPartNumber.Binding = new Binding("Item.PartNumber");
            colPartNumber.Width = DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(li_ColumnCount, colPartNumber);            li_ColumnCount++;
          


            // Load User Preferences
            this.linesDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Event Handlers

        private void LinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Do not handle cell changed for other programmatical operations
            if (this.IsProcessing)
                return;

            // Only user edits reach this point, so the button states follow what the user ticks.
            SetMainButtonsStatus();
        }

        private void CheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Sets every flag and then reloads the grid so the change shows on screen.
            for (int i = 0; i < _workOrderReleaseList.Count; i++)
            {
                _workOrderReleaseList[i].Picked = true;
            }

            LoadMainListControlData();
        }

        private void UncheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < _workOrderReleaseList.Count; i++)
            {
                _workOrderReleaseList[i].Picked = false;
            }

            LoadMainListControlData();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            List<WorkOrderRelease> wrList = new List<WorkOrderRelease>();
            // With three releases where the first and third are ticked, wrList gets those two, in
            // their original order.
            for (int i = 0; i < _workOrderReleaseList.Count; i++)
            {
                if (_workOrderReleaseList[i].Picked)
                {
                    WorkOrderRelease wr = _workOrderReleaseList[i];
                    wrList.Add(wr);
                }
            }

            // If nothing is ticked, ReturnWorkOrder is not assigned here and the dialog still
            // closes.
            if (wrList.Count > 0)
            {
                this.ReturnWorkOrder = new WorkOrder();
                // The copy includes the order's children, and its release list is then replaced by
                // the ticked subset, so _workOrder keeps its full release list.
                this.ReturnWorkOrder.CopyIncludeChildrenFrom(_workOrder);
                this.ReturnWorkOrder.WorkOrderReleaseList = new System.Collections.ObjectModel.ObservableCollection<WorkOrderRelease>(wrList);
            }           

            // Close the dialog
            this.CloseButton_Click(null, null);
        }
        #endregion
    }
}
