/*
 * Code-behind for a ribbon bar with no buttons: the constructor only loads XAML holding a single
 * empty named grid.
 */
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaPreventiveMaintenanceMainRibbonBar.xaml
    /// </summary>
    public partial class LorraniaPreventiveMaintenanceMainRibbonBar : LorraniaUserControl
    {
        public LorraniaPreventiveMaintenanceMainRibbonBar()
        {
            InitializeComponent();
        }
    }
}
