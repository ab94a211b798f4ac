/*
 * A whiteboard tab that lists the scheduled Gantt tasks of one machine, titled with the machine
 * description and holding a Schedule built from its ScheduleResource. The owner passes the task
 * collection through SetItemSource, so the grid and ScheduledTasks share one observable
 * collection. Deleting a row or clearing the machine first changes that collection, which updates
 * the grid, and then raises DeleteScheduleTaskEvent or ClearMachineEvent so the owner can apply
 * the change elsewhere. The edit button opens the work order behind a task's assembly.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.GanttChart;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    /// <summary>
    /// Interaction logic for MachineScheduleTabItem.xaml
    /// </summary>
    public partial class MachineScheduleTabItem : LorraniaTabItem
    {
        /// <summary>
        /// Raised after the task has already been taken out of ScheduledTasks.
        /// </summary>
        public delegate void DeleteScheduleTaskDelegate(ScheduleGanttTask scheduleTask);

        public event DeleteScheduleTaskDelegate DeleteScheduleTaskEvent;

        /// <summary>
        /// Raised with this tab's machine after the user confirms the clear and the list has been
        /// emptied.
        /// </summary>
        public delegate void ClearMachineDelegate(Machine machine);

        public event ClearMachineDelegate ClearMachineEvent;

        public Machine Machine { get; set; }
        public ScheduleResource ScheduleResource { get; set; }

        public DlhSoft.Windows.Data.Schedule Schedule { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<ScheduleGanttTask> ScheduledTasks = new System.Collections.ObjectModel.ObservableCollection<ScheduleGanttTask>();

        /// <summary>
        /// The resource and its Machine must be non-null, because the constructor reads Machine and
        /// Initialize uses its description as the tab header; showDelete only enables or disables
        /// the checkbox.
        /// </summary>
        public MachineScheduleTabItem(ScheduleResource scheduleResource, bool showDelete)
        {
            this.ScheduleResource = scheduleResource;
            this.Machine = scheduleResource.Machine;
            InitializeComponent();
            this.showDeleteCheckBox.IsEnabled = showDelete;

            this.Initialize();
        }

        private void Initialize()
        {
            this.Header = Machine.MachineDescription;
            this.Schedule = Client.GanttChart.GanttChartUtil.CreateScheduleFromScheduleResource(this.ScheduleResource);

            this.SetDataGridColumns();
        }

        private void SetDataGridColumns()
        {
        }

        public void SetItemSource(System.Collections.ObjectModel.ObservableCollection<ScheduleGanttTask> sdList)
        {
            // Storing the same instance the grid displays lets Remove and Clear below refresh the
            // grid without resetting ItemsSource.
            this.ScheduledTasks = sdList;
            this.MainDataGrid.ItemsSource = sdList;
        }

        private void DeleteScheduleTask(ScheduleGanttTask scheduleTask)
        {
            this.ScheduledTasks.Remove(scheduleTask);

            if (DeleteScheduleTaskEvent != null)
            {
                DeleteScheduleTaskEvent(scheduleTask);
            }
        }

        private void ClearMachine()
        { 
            bool cont = UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WhiteboardMain", "ConfirmClearMachineSchedule"));

            if (!cont)
            {
                // A declined confirmation leaves both the list and the owner untouched.
                return;
            }

            this.ScheduledTasks.Clear();

            if (ClearMachineEvent != null)
            {
                ClearMachineEvent(this.Machine);
            }
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton dataGridButton = sender as LorraniaDataGridButton;
            // Each row button carries its task in ObjectData, which identifies the row to remove.
            ScheduleGanttTask schedultTask = dataGridButton.ObjectData as ScheduleGanttTask;

            this.DeleteScheduleTask(schedultTask);
        }

        private void ClearMachineScheduledButton_Click(object sender, RoutedEventArgs e)
        {
            this.ClearMachine();
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton dataGridButton = sender as LorraniaDataGridButton;
            ScheduleGanttTask scheduleTask = dataGridButton.ObjectData as ScheduleGanttTask;
            // Tasks with no assembly link have no work order to open, so the click does nothing.
            if (scheduleTask == null || scheduleTask.ScheduleDetail.WorkOrderAssemblyFK == null)
            {
                return;
            }

            // Opens the work order of the scheduled assembly, as the recent work orders list does.
            WorkOrderAssembly workOrderAssembly = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>().FindById(scheduleTask.ScheduleDetail.WorkOrderAssemblyFK.Value);
            // It takes two lookups, assembly first and then work order by the assembly's foreign
            // key, and the window opens only when both links resolve.
            if (workOrderAssembly != null && workOrderAssembly.WorkOrderFK != null)
            {
                WorkOrders.UIManager.UIManager.ShowWorkOrderWindow(ManagerFactory.GetInstance().GetManager<IWorkOrderManager>().FindById(workOrderAssembly.WorkOrderFK.Value));
            }
        }
    }
}
