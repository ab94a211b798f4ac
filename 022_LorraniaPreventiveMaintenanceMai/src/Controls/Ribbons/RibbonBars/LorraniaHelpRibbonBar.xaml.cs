/*
 * Code-behind for the Help ribbon bar; the constructor loads XAML that lines up eight buttons from
 * the preventive maintenance assembly, covering remote support, version check, system logs, query
 * builder, concurrent users, licence, help and about. Each button carries its own click logic.
 */
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Client.Util;
using CysaVio;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.PreventiveMaintenance.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaHelpRibbonBar.xaml
    /// </summary>
    public partial class LorraniaHelpRibbonBar : LorraniaUserControl
    {
        public LorraniaHelpRibbonBar()
        {
            InitializeComponent();
        }

    }
}
