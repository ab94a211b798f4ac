/*
 * Loads a ribbon bar of ten item setup buttons, covering items, locations, catalogs, units of
 * measure and packaging.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceItemRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceItemRibbonBar
    {

        public LorraniaMaintenanceItemRibbonBar()
        {
            InitializeComponent();
        }

    }
}
