/*
 * Loads markup that holds only an empty named grid and no ribbon bar, so on its own this control
 * shows no buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceRibbonBar
    {

        public LorraniaMaintenanceRibbonBar()
        {
            InitializeComponent();
        }

    }
}
