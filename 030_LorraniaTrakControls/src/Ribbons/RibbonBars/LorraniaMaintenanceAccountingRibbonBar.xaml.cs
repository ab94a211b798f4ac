/*
 * Loads a ribbon bar of accounting setup buttons, from ledger accounts through sales tax, plus a
 * ship-via button taken from its own assembly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceAccountingRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceAccountingRibbonBar
    {

        public LorraniaMaintenanceAccountingRibbonBar()
        {
            InitializeComponent();
        }

    }
}
