/*
 * Loads a ribbon bar of sales order window and report buttons, a quality control report button and
 * a project maintenance button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaSalesOrdersRibbonBar.xaml
    /// </summary>
    public partial class SalesOrdersRibbonBar
    {

        public SalesOrdersRibbonBar()
        {
            InitializeComponent();
        }

    }
}
