/*
 * Shows one machine as a whiteboard list entry: its description, an optional bar graph and a
 * selection marker. The constructor stores the machine, parent and selection callback, builds the
 * XAML, applies graph visibility, then subscribes the callback to MachineSelectedEvent and fills
 * the label and graph. A mouse-up on the item raises that event with the item itself. SetSelected
 * and SetUnselected toggle the marker, and search highlighting and graph visibility extend the
 * base list item.
 */
#region using statements

using Lorrania.BusinessObjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

#endregion

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    /// <summary>
    /// Interaction logic for MachineListViewItem.xaml
    /// </summary>
    public partial class MachineListViewItem : WhiteboardListViewItem
    {
        #region Event Handlers

        public delegate void MachineSelectedDelegate(MachineListViewItem mListViewItem);

        public event MachineSelectedDelegate MachineSelectedEvent;

        public MachineSelectedDelegate MachineSelected;

        #endregion

        #region Properties

        public Machine Machine { get; set; }
        public WorkCenterListViewItem ParentControl;
        public MachineScheduleTabItem MachineBookedTabItem { get; set; }

        #endregion

        public MachineListViewItem(Machine machine, WorkCenterListViewItem parentControl,
            MachineSelectedDelegate machineSelected, bool showGraph)
        {
            // These fields are set before anything else, and Machine must be non-null because
            // Initialize reads its description through RefreshData.
            MachineSelected = machineSelected;
            ParentControl = parentControl;
            Machine = machine;
            // The XAML must load before ShowGraph and Initialize, because both touch named
            // elements such as MachineGraph and MachineNameLabel.
            InitializeComponent();
            ShowGraph(showGraph);
            Initialize();
        }

        public static double MINIMIZED_HEIGHT = 100;

        protected override string GetSearchKey()
        {
            return Machine.MachineDescription;
        }

        void Initialize()
        {
            // If the constructor received a null callback, the event has no subscribers and
            // mouse-ups on the item go unhandled.
            this.MachineSelectedEvent += MachineSelected;
            RefreshData();
        }

        void RefreshData()
        {
            this.MachineNameLabel.Text = Machine.MachineDescription;
            FillGraph();
        }

        // Hard-coded for now
        public void FillGraph()
        {
            double totalCap = 20;    // blue
            double estHours = 17;    // green
            double bookedHours = 3;  // orange

            // The graph scale is the largest of the three values: with 20, 17 and 3, both
            // comparisons keep 20, so MaxCap becomes 20.
            double maxUnit = totalCap;
            maxUnit = maxUnit >= estHours ? maxUnit : estHours;
            maxUnit = maxUnit >= bookedHours ? maxUnit : bookedHours;
            MachineGraph.MaxCap = maxUnit;
            MachineGraph.AddNewBar(totalCap, new SolidColorBrush(Colors.Blue), "Total Capacity");
            MachineGraph.AddNewBar(estHours, new SolidColorBrush(Colors.Green), "Estimate Hours");
            MachineGraph.AddNewBar(bookedHours, new SolidColorBrush(Colors.Orange), "Booked Hours");
        }

        public override void HighlightSearch()
        {
            base.HighlightSearch();
            this.MachineNameLabel.Background = new SolidColorBrush(Colors.Yellow);
        }
        public override void UnHighlightSearch()
        {
            base.UnHighlightSearch();
            this.MachineNameLabel.Background = new SolidColorBrush(Colors.Transparent);
        }

        public void SetSelected()
        {
            SelectedImage.Visibility = Visibility.Visible;

            // The linked tab item is optional, and SetUnselected leaves it as it is.
            if (MachineBookedTabItem != null)
                MachineBookedTabItem.IsSelected = true;
        }

        public void SetUnselected()
        {
            SelectedImage.Visibility = Visibility.Hidden;
        }
        
        public override void ShowGraph(bool showGraph)
        {
            base.ShowGraph(showGraph);
            MachineGraph.Visibility = showGraph ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ListViewItem_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Handled is set only when a subscriber ran, so clicks with no subscriber keep
            // bubbling to parent elements.
            if (MachineSelectedEvent != null)
            {
                MachineSelectedEvent(this);
                e.Handled = true;
            }
        } 
    }
}
