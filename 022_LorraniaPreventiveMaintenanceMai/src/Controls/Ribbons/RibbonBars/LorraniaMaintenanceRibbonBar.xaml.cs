/*
 * Code-behind for the Maintenance ribbon bar; the constructor only loads XAML holding one empty
 * named grid, so the bar adds no buttons.
 */
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceRibbonBar : LorraniaUserControl
    {
        
        public LorraniaMaintenanceRibbonBar()
        {
            InitializeComponent();
        }

    }
}
