/*
 * Bar control whose second constructor sets the inner BarControl's width, fill and tooltip from
 * its arguments; the parameterless one keeps the XAML defaults.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    /// <summary>
    /// Interaction logic for LorraniaBar.xaml
    /// </summary>
    public partial class LorraniaBar : UserControl
    {

        public LorraniaBar()
        {
            InitializeComponent();
        }

        public LorraniaBar(Brush fillColor, double length, string toolTip)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates BarControl.
            this.BarControl.Width = length;
            this.BarControl.Fill = fillColor;
            this.BarControl.ToolTip = toolTip;
        }
    }
}
