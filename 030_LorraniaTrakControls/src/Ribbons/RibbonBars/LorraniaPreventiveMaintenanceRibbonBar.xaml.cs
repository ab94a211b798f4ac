/*
 * Code-behind that only loads a ribbon bar of preventive maintenance buttons declared in markup.
 */
using System.Windows;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    public partial class LorraniaPreventiveMaintenanceRibbonBar : Lorrania.Controls.LorraniaUserControl
    {
        public LorraniaPreventiveMaintenanceRibbonBar()
        {
            InitializeComponent();
        }
    }
}
