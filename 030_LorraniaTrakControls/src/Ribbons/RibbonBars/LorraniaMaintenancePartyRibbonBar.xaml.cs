/*
 * Code-behind that only loads a ribbon bar of party, user, customer group and security buttons
 * declared in markup.
 */
using System.Windows;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenancePartyRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenancePartyRibbonBar : Lorrania.Controls.LorraniaUserControl
    {
        public LorraniaMaintenancePartyRibbonBar()
        {
            InitializeComponent();
        }
    }
}
