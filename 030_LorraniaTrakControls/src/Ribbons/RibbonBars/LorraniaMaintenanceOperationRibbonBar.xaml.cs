/*
 * Loads a ribbon bar of operation setup buttons: operations, operation formulas, lookup tables and
 * their types, and machine setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceOperationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceOperationRibbonBar
    {

        public LorraniaMaintenanceOperationRibbonBar()
        {
            InitializeComponent();
        }

    }
}
