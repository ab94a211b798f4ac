/*
 * Code-behind for a ribbon bar whose XAML holds the logout and exit buttons; the constructor only
 * loads that XAML, and each button handles its own click.
 */
using Lorrania.Controls;
using System.Windows;
using Lorrania.PreventiveMaintenanceMain.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaApplicationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaApplicationRibbonBar : LorraniaUserControl
    {
        public LorraniaApplicationRibbonBar()
        {
            InitializeComponent();
        }

    }
}
