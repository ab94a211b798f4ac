/*
 * Code-behind for the miscellaneous ribbon bar; the constructor just loads XAML that places a
 * single days-off button from the time clock assembly, so all behaviour lives in that button.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.PreventiveMaintenance.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.TimeClock.Controls;
using Lorrania.TimeClock.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceMiscellaneousRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceMiscellaneousRibbonBar : LorraniaUserControl
    {
        public LorraniaMaintenanceMiscellaneousRibbonBar()
        {
            InitializeComponent();
        }
    }
}
