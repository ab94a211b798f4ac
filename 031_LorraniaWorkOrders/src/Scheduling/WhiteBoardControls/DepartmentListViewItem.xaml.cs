/*
 * Shows one department as a whiteboard list row. The constructor stores the department and a
 * selection callback, builds the markup-defined controls and sets graph visibility. It then
 * subscribes the callback and fills the name label and bar graph. The callback lives in a private
 * delegate field behind a custom event, which a mouse-up on the row invokes with the row itself.
 * Search highlighting and graph visibility extend the base row by also styling the name label and
 * the graph control.
 */
#pragma warning disable 1591

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using Lorrania.Controls;
    
    
    /// <summary>
    /// DepartmentListViewItem
    /// </summary>
    public partial class DepartmentListViewItem : WhiteboardListViewItem {
        
        public delegate void DepartmentListViewItemSelectedDelegate(DepartmentListViewItem dListViewItem);
        
        /// <summary>
        /// Backing store for the selection event; it stays null while no handler is subscribed, and
        /// the mouse-up handler checks for that before invoking it.
        /// </summary>
        private DepartmentListViewItemSelectedDelegate _departmentListViewItemSelected;
        
        /// <summary>
        /// DepartmentSelected a delegate to be invoked.
        /// </summary>
        public DepartmentListViewItemSelectedDelegate DepartmentSelected;

        /// <summary>
        /// fires when a DepartmentListViewItem is selected. Sends this object as a parameter.
        /// </summary>
        public event DepartmentListViewItemSelectedDelegate DepartmentListViewItemSelectedEvent {
            add {
                DepartmentListViewItemSelectedDelegate priorHandler;
                DepartmentListViewItemSelectedDelegate newHandler;
                // Lock-free add: CompareExchange returns the value it found, so a mismatch with
                // priorHandler means another thread changed the field after it was read, and the
                // combine is retried on the fresh value.
                do {
                    priorHandler = this._departmentListViewItemSelected;
                    newHandler = ((DepartmentListViewItemSelectedDelegate)(System.Delegate.Combine(priorHandler, value)));
                } while (System.Threading.Interlocked.CompareExchange(ref this._departmentListViewItemSelected, newHandler, priorHandler) != (object)(priorHandler));
            }
            remove {
                DepartmentListViewItemSelectedDelegate priorHandler;
                DepartmentListViewItemSelectedDelegate newHandler;
                // Same retry loop as add; removing a handler that is not subscribed leaves the
                // combined delegate unchanged.
                do {
                    priorHandler = this._departmentListViewItemSelected;
                    newHandler = ((DepartmentListViewItemSelectedDelegate)(System.Delegate.Remove(priorHandler, value)));
                } while (System.Threading.Interlocked.CompareExchange(ref this._departmentListViewItemSelected, newHandler, priorHandler) != (object)(priorHandler));
            }
        }
        
        /// <summary>
        /// Department to be displayed in this DepartmentListViewItem
        /// </summary>
        public Lorrania.BusinessObjects.Department Department {
            get; set;
        }
        
        private Lorrania.Services.Maintenance.Service.IDepartmentManager _departmentManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IDepartmentManager>();

        private Lorrania.Services.Maintenance.Service.IWorkCenterManager _workcenterManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IWorkCenterManager>();

        /// <summary>
        /// Constructor with a Department object to be shown and a delegate to invoke on DepartmentListViewItemSelectedEvent.
        /// </summary>
        public DepartmentListViewItem(Lorrania.BusinessObjects.Department department, DepartmentListViewItemSelectedDelegate departmentSelected, bool showGraph) {
            // Set before InitializeComponent because Initialize later subscribes this callback and
            // RefreshData reads Department.Name; a null callback adds nothing to the event.
            DepartmentSelected = departmentSelected;
            Department = department;
            this.InitializeComponent();
            // Must come after InitializeComponent, which creates DepartmentGraph from the markup.
            this.ShowGraph(showGraph);
            this.Initialize();
        }
        
        protected override string GetSearchKey() {
            // Search matching runs on the department name, so Department must not be null here.
            return Department.Name;
        }
        
        public override void HighlightSearch() {
            base.HighlightSearch();
            this.DepartmentNameLabel.Background = new SolidColorBrush(Colors.Yellow);
        }
        
        public override void UnHighlightSearch() {
            base.UnHighlightSearch();
            this.DepartmentNameLabel.Background = new SolidColorBrush(Colors.Transparent);
        }
        
        private void Initialize() {
            // Routes the constructor's callback through the event so that ListViewItem_MouseUp
            // reaches it.
            DepartmentListViewItemSelectedEvent += DepartmentSelected;
            RefreshData();
        }
        
        private void RefreshData() {
            DepartmentNameLabel.Content = Department.Name;
            FillGraph();
        }
        
        /// <summary>
        /// Generates the bars for the graph
        /// </summary>
        public void FillGraph() {
			double totalCapacity = 40;
			double employeeCapacity = 35;
			double estimatedHours = 20;
			double hoursBooked = 15;
			// The scale is the largest of the four values. With 40, 35, 20 and 15, each comparison
			// keeps 40, so MaxCap becomes 40 and every bar fits within it.
			double graphMaxScale = totalCapacity;
			graphMaxScale = (graphMaxScale >= employeeCapacity)	? graphMaxScale : employeeCapacity;
			graphMaxScale = (graphMaxScale >= estimatedHours)	? graphMaxScale : estimatedHours;
			graphMaxScale = (graphMaxScale >= hoursBooked)		? graphMaxScale : hoursBooked;
			DepartmentGraph.MaxCap = graphMaxScale;

			DepartmentGraph.AddNewBar(totalCapacity, new SolidColorBrush(Colors.Blue), "Total Capacity");
			DepartmentGraph.AddNewBar(employeeCapacity, new SolidColorBrush(Colors.Red), "Employee Capacity");
			DepartmentGraph.AddNewBar(estimatedHours, new SolidColorBrush(Colors.Green), "Estimated Hours");
			DepartmentGraph.AddNewBar(hoursBooked, new SolidColorBrush(Colors.Orange), "Booked Hours");
        }
        
        public override void ShowGraph(bool showGraph) {
            // Collapsed also removes the graph from layout, so the row shrinks instead of leaving
            // an empty gap.
            base.ShowGraph(showGraph);
            this.DepartmentGraph.Visibility = showGraph ? Visibility.Visible : Visibility.Collapsed;
        }
        
        private void ListViewItem_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Handled is set only when a handler ran, so with no subscribers the mouse-up keeps
            // routing up to parent elements.
            if (_departmentListViewItemSelected != null) {
                _departmentListViewItemSelected(this);
                e.Handled = true;
            }
		}
    }
}

#pragma warning restore 1591
