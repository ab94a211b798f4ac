/*
 * Shows a caller-supplied list of work orders in a grid so the user can check them before saving,
 * with only the due date and fabricated quantity editable. The constructor stores the list,
 * `Initialize` closes the dialog when there is none, and the create-new setup hook fills the grid.
 * The grid is bound to a new collection that holds the same `WorkOrder` objects as
 * `WorkOrderList`, so edits made in cells are already on the list's items when `ValidateSaveData`
 * scans them. On close the list reference is dropped.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Client.AddWorkOrder
{
    /// <summary>
    /// Interaction logic for CheckMultipleWorkOrders.xaml
    /// </summary>
    public partial class CheckMultipleWorkOrders : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The work orders under review. It is null after `StartClose`, and every method here reads
        /// it directly.
        /// </summary>
        public List<WorkOrder> WorkOrderList { get; set; }

        //---------------------------------------------------------------
        #region Constructors
        //---------------------------------------------------------------
        public CheckMultipleWorkOrders(List<WorkOrder> order)
        {
            // Assigned before `InitializeComponent` so that the list is already there when the
            // base class's setup hooks run.
            this.WorkOrderList = order;
            InitializeComponent();
        }
        #endregion

        //---------------------------------------------------------------
        #region Dialog Specific
        //---------------------------------------------------------------
        public override void Initialize()
        {
            // A dialog opened without a list has nothing to show, so it is closed straight away.
            if (WorkOrderList == null)
            {
                CloseWindow();
            }
            base.Initialize();
        }
        #endregion


        //-------------------------------------------------------------------
        #region Setup Controls and Toolbars for Create/Edit
        //-------------------------------------------------------------------
        protected override void SetupControlsForCreateNew()
        {
            // This dialog only reviews new work orders, so the grid is filled only through the
            // create-new setup path.
            this.LoadJobNumberResultDataGrid(WorkOrderList);
        }
        #endregion

        //-------------------------------------------------------------------
        #region FindJobNUmberResult Methods
        //-------------------------------------------------------------------

        private void LoadJobNumberResultDataGrid(List<WorkOrder> resultData)
        {
            this.IsProcessing = true;
            // Clearing `ItemsSource` first detaches any earlier collection before columns and rows
            // are rebuilt.
            workOrderDataGrid.ItemsSource = null;
            // Built from `WorkOrderList`, not from `resultData`. `WorkOrder` derives from
            // `BusinessEntityBase`, so it is a reference type. The collection therefore holds the
            // very objects in the list, and grid edits change those objects in place.
            ObservableCollection<WorkOrder> wolist = new ObservableCollection<WorkOrder>(WorkOrderList);

            if (wolist != null)
            {
                workOrderDataGrid.ItemsSource = wolist;
            }
            SetupJobNumberResulDataGrid();
            this.IsProcessing = false;
        }

        private void SetupJobNumberResulDataGrid()
        {
            // Removing every column first means a repeated call rebuilds the nine columns rather
            // than adding a second set.
            workOrderDataGrid.Columns.Clear();
            // `i` is the insert position, so the columns appear in the order they are created:
            // part number, customer dock date, due date, required, fabricated, demand, on hand,
            // ordered, WIP.
            int i = 0;
            LorraniaDataGridTextColumn PartNoColumn = new LorraniaDataGridTextColumn();
            PartNoColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            PartNoColumn.ColumnMode = ColumnMode.Read;
            PartNoColumn.Binding = new System.Windows.Data.Binding(WorkOrder.PartNumberPropertyName);
            PartNoColumn.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, PartNoColumn);
            i++;

            LorraniaDataGridDateColumn customerDockDate = new LorraniaDataGridDateColumn();
            customerDockDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
            customerDockDate.ColumnMode = ColumnMode.Read;
            customerDockDate.Binding = new System.Windows.Data.Binding(WorkOrder.CustomerOnDockDatePropertyName);
            customerDockDate.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, customerDockDate);
            i++;

            LorraniaDataGridDateColumn SystemDockDate = new LorraniaDataGridDateColumn();
            SystemDockDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            // This is one of only two columns in `Edit` mode. The due date entered here is what
            // `ValidateSaveData` checks.
            SystemDockDate.ColumnMode = ColumnMode.Edit;
            SystemDockDate.Binding = new System.Windows.Data.Binding(WorkOrder.DueDatePropertyName);
            SystemDockDate.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, SystemDockDate);
            i++;

            LorraniaDataGridDecimalColumn QuantityColumn = new LorraniaDataGridDecimalColumn();
            QuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequiredShort"));
            QuantityColumn.ColumnMode = ColumnMode.Read;
            QuantityColumn.Binding = new System.Windows.Data.Binding(WorkOrder.QuantityRequiredPropertyName);
            QuantityColumn.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, QuantityColumn);
            i++;

            LorraniaDataGridDecimalColumn QuantityFabColumn = new LorraniaDataGridDecimalColumn();
            QuantityFabColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            // Fabricated quantity is the second and last editable column. All other columns are
            // read-only.
            QuantityFabColumn.ColumnMode = ColumnMode.Edit;
            QuantityFabColumn.Binding = new System.Windows.Data.Binding(WorkOrder.QuantityFabPropertyName);
            QuantityFabColumn.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, QuantityFabColumn);
            i++;

            LorraniaDataGridDecimalColumn DemandQuantityColumn = new LorraniaDataGridDecimalColumn();
            DemandQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Demand"));
            DemandQuantityColumn.ColumnMode = ColumnMode.Read;
            // The last four columns bind through a nested path into the item's inventory, not
            // through a `WorkOrder` property-name constant. WPF shows an empty cell when any link
            // in that path is null.
            DemandQuantityColumn.Binding = new System.Windows.Data.Binding("Item.ItemInventory.QuantityDemand");
            DemandQuantityColumn.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, DemandQuantityColumn);
            i++;

            LorraniaDataGridDecimalColumn onHandCol = new LorraniaDataGridDecimalColumn();
            onHandCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OnHand"));
            onHandCol.ColumnMode = ColumnMode.Read;
            onHandCol.Binding = new System.Windows.Data.Binding("Item.ItemInventory.QuantityOnHand");
            onHandCol.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, onHandCol);
            i++;

            LorraniaDataGridDecimalColumn onOrderCol = new LorraniaDataGridDecimalColumn();
            onOrderCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Ordered"));
            onOrderCol.ColumnMode = ColumnMode.Read;
            onOrderCol.Binding = new System.Windows.Data.Binding("Item.ItemInventory.QuantityOrdered");
            onOrderCol.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, onOrderCol);
            i++;

            LorraniaDataGridDecimalColumn WIP = new LorraniaDataGridDecimalColumn();
            WIP.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WIP"));
            WIP.ColumnMode = ColumnMode.Read;
            WIP.Binding = new System.Windows.Data.Binding("Item.ItemInventory.QuantityWorkInProcess");
            WIP.Width = DataGridLength.Auto;
            workOrderDataGrid.Columns.Insert(i, WIP);
            i++;
            
            // Runs after all nine columns have been inserted, so the stored user preferences are
            // applied to the complete column set.
            workOrderDataGrid.LoadUserPreferences();
        }
        #endregion

        //---------------------------------------------------------------
        #region Save Specific
        //---------------------------------------------------------------

        protected override bool ValidateSaveData()
        {
            // An empty list passes validation and returns true.
            for (int i = 0; i < WorkOrderList.Count; i++)
            {
                // The first work order with no due date shows a single error message and blocks
                // the save. Later entries are not checked.
                if ( WorkOrderList[i].DueDate == null)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("CheckMultipleWorkOrders", "InvalidDateDialogMessage"));
                    return false;
                }
            }

            return true;
        }

        // Make sure we clean up on close
        protected override void StartClose()
        {
            // Dropping the reference means that any later call to `ValidateSaveData` or
            // `SetupControlsForCreateNew` would see a null list.
            this.WorkOrderList = null;
        }
        #endregion
    }
}
