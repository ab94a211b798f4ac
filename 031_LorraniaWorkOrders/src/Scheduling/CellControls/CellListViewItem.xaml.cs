/*
 * Shows one Cell as a list row. The constructor stores the cell, builds the XAML, sets the graph's
 * visibility, then fills the name label and a four-bar graph. ContainKey lets callers filter rows
 * by name.
 */
using Lorrania.BusinessObjects;
using Lorrania.WorkOrders.Scheduling.WhiteBoardControls;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorrania.WorkOrders.Scheduling.CellControls
{
    /// <summary>
    /// Interaction logic for CellListViewItem.xaml
    /// </summary>
    public partial class CellListViewItem : ListViewItem
    {
        public Cell Cell { get; set; }

        public CellListViewItem(Cell cell, bool showGraph)
        {
            Cell = cell;
            // InitializeComponent must run before ShowGraph and RefreshData, because they use
            // CellGraph and NameLabel, which the XAML creates.
            InitializeComponent();
            ShowGraph(showGraph);
            Initialize();
        }

        private void Initialize()
        {
            RefreshData();
        }

        private void RefreshData()
        {
            NameLabel.Content = Cell.Name;
            FillGraph();
        }

        public void FillGraph()
        {
            double Cap = 40;
            double MaxCap = 35;
            double EstimatedSales = 20;
            double SCap= 15;
            // The graph's scale is the largest of the four values: 40 beats 35, 20 and 15, so
            // CellGraph.MaxCap becomes 40.
            double max = Cap;
            max = (max < MaxCap) ? MaxCap : max;
            max = (max < EstimatedSales) ? EstimatedSales : max;
            max = (max < SCap) ? SCap : max;
            CellGraph.MaxCap = max;
            CellGraph.AddNewBar(Cap, new SolidColorBrush(Colors.Blue), "Total Capacity");
            CellGraph.AddNewBar(MaxCap, new SolidColorBrush(Colors.Red), "Employee Capacity");
            CellGraph.AddNewBar(EstimatedSales, new SolidColorBrush(Colors.Green), "Estimated Hours");
            CellGraph.AddNewBar(SCap, new SolidColorBrush(Colors.Orange), "Booked Hours");
        }

        public void ShowGraph(bool showGraph)
        {
            CellGraph.Visibility = showGraph ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public bool ContainKey(string searchText)
        {
            // Only the name is lowercased, so searchText must already be lowercase to match. A
            // null cell or null name gives false.
            return Cell != null && Cell.Name != null && Cell.Name.ToLower().Contains(searchText);
        }
    }
}
