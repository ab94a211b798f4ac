/*
 * Code-behind for the inventory ribbon bar; its XAML places inventory quantity, fixed asset
 * report, worksheet and transaction buttons, and each of them holds its own behaviour.
 */
using Lorrania.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Client.UIManager;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaInventoryRibbonBar.xaml
    /// </summary>
    public partial class LorraniaInventoryRibbonBar : LorraniaUserControl
    {
        public LorraniaInventoryRibbonBar()
        {
            InitializeComponent();
        }
    }
}
