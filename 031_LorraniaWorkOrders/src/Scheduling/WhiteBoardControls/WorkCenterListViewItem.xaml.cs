/*
 * A whiteboard list row for one work center, showing its description, an optional capacity bar
 * graph and a selection marker. The selection callback passed to the constructor is stored and
 * subscribed to WorkCenterSelectedEvent, which fires on mouse-up with this item. The base list
 * uses the description as the search key, and a search hit is highlighted by painting the label
 * yellow. The parent DepartmentListViewItem is kept so the row can be related back to its
 * department.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    /// <summary>
    /// Interaction logic for WorkCenterListViewItem.xaml
    /// </summary>
    public partial class WorkCenterListViewItem : WhiteboardListViewItem
    {
        public static double MINIMIZED_HEIGHT = 100.0;

        //Events
        public delegate void WorkCenterSelectedDelegate(WorkCenterListViewItem wcListViewItem);
        /// <summary>
        /// Callback supplied by the constructor; Initialize subscribes it to the event, so it runs
        /// once per mouse-up.
        /// </summary>
        public WorkCenterSelectedDelegate WorkCenterSelected;
        public event WorkCenterSelectedDelegate WorkCenterSelectedEvent;
      
        //Properties
      
        /// <summary>
        /// The associated WorkCenter
        /// </summary>
        public WorkCenter WorkCenter { get; set; }

        /// <summary>
        /// The associated DepartmentListViewItem
        /// </summary>
        public DepartmentListViewItem DepartmentListViewItem;

        /// <summary>
        /// Fields are set before InitializeComponent and RefreshData, which read
        /// WorkCenter.Description; wc must therefore be non-null.
        /// </summary>
        public WorkCenterListViewItem(WorkCenter wc, DepartmentListViewItem parent, WorkCenterSelectedDelegate workcenterSelected, bool showGraph)
        {
            this.WorkCenterSelected = workcenterSelected;
            this.WorkCenter = wc;
            this.DepartmentListViewItem = parent;
            this.InitializeComponent();

            ShowGraph(showGraph);

            this.Initialize();
        }

        private void Initialize()
        {
            // Subscribing a null callback leaves the event null, so clicks then go unhandled and
            // keep bubbling.
            this.WorkCenterSelectedEvent += this.WorkCenterSelected;
           
            this.RefreshData();
        }

        protected override string GetSearchKey()
        {
            // Search compares against the same text that the label shows.
            return this.WorkCenter.Description;
        }

        private void RefreshData()
        {
            this.WorkCenterLabel.Content = this.WorkCenter.Description;

            FillGraph();
        }

        public override void HighlightSearch()
        {
            base.HighlightSearch();
            this.WorkCenterLabel.Background = new SolidColorBrush(Colors.Yellow);
        }

        public override void UnHighlightSearch()
        {
            base.UnHighlightSearch();
            this.WorkCenterLabel.Background = new SolidColorBrush(Colors.Transparent);
        }

        public void FillGraph()
        {          
            //for test only
            double totalCap = 40.0;  //40 hours
            double estHours = 20.0; //20 hours            
            double bookedHours = 15.0; //15 hours

            double maxCap = totalCap;

            // maxCap becomes the largest of the three values and sets the graph scale; with 40, 20
            // and 15 it stays 40, while an estimate of 50 would make it 50.
            maxCap = maxCap >= estHours ? maxCap : estHours;
            maxCap = maxCap >= bookedHours ? maxCap : bookedHours;

            this.WorkCenterGraph.MaxCap = maxCap;

            // Bars are added in the order total, estimated, booked, each with its own colour and
            // caption.
            this.WorkCenterGraph.AddNewBar(totalCap, new SolidColorBrush(Colors.Blue), "Total Capacity");
            this.WorkCenterGraph.AddNewBar(estHours, new SolidColorBrush(Colors.Green), "Estimated Hours");
            this.WorkCenterGraph.AddNewBar(bookedHours, new SolidColorBrush(Colors.Orange), "Booked Hours");
        }

        public void SetSelected()
        {
            // Visible and Hidden both keep the marker's layout space, so toggling selection does
            // not shift the row.
            this.SelectedImage.Visibility = Visibility.Visible;
        }

        public void SetUnselected()
        {
            this.SelectedImage.Visibility = Visibility.Hidden;
        }

        public override void ShowGraph(bool showGraph)
        {
            base.ShowGraph(showGraph);
            // Collapsed, unlike Hidden, gives up the graph's space, so the row shrinks when the
            // graph is off.
            WorkCenterGraph.Visibility = showGraph ? Visibility.Visible : Visibility.Collapsed;
        }

        #region Mouse Events

        private void ListViewItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (WorkCenterSelectedEvent != null)
            {
                WorkCenterSelectedEvent(this);
                // Marking the event handled stops the mouse-up from also reaching enclosing items,
                // such as the parent department row.
                e.Handled = true;
            }
        }

        #endregion
    }
}
