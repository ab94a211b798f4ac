/*
 * Code-behind that only loads a ribbon bar mixing purchase order, work order and quality control
 * report buttons.
 */
using System.Windows;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaPurchaseOrderRibbonBar.xaml
    /// </summary>
    public partial class LorraniaPurchaseOrderRibbonBar : Lorrania.Controls.LorraniaUserControl
    {
        public LorraniaPurchaseOrderRibbonBar()
        {
            InitializeComponent();
        }
    }
}
