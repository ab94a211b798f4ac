/*
 * Draws one horizontal bar per AddNewBar call, scaling its width to its share of MaxCap, and lists
 * the raw value as text in a left-hand column beside the bars.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    /// <summary>
    /// Interaction logic for LorraniaBarGraph.xaml
    /// </summary>
    public partial class LorraniaBarGraph : UserControl
    {        
        public double MaxCap { get; set; }        
        
        private double MainStackPanelWidth = 100;
 
        public LorraniaBarGraph()
        {
            InitializeComponent();
        }

        public void ClearBar()
        {
        }

        public void AddNewBar(double value, Brush color, string toolTip)
        {
            double dataPercent = value / this.MaxCap;
            // For example, a value of 30 with MaxCap 120 gives 0.25 of the 100-unit panel width,
            // which is a 25-unit bar.
            double barWidth = this.MainStackPanelWidth * dataPercent;

            LorraniaBar lorraniaBar = new LorraniaBar(color, barWidth, toolTip);
            this.MainStackPanel.Children.Add(lorraniaBar);

            TextBlock textBlock = new TextBlock();
            textBlock.Text = value.ToString();
            this.ValueStackPanel.Children.Add(textBlock);
        }
    }
}
