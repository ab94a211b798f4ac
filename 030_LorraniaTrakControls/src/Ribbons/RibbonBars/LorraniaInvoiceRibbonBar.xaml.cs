/*
 * Loads a ribbon bar of invoice, invoice report and manifest buttons, and each of those buttons
 * carries its own behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaInvoiceRibbonBar.xaml
    /// </summary>
    public partial class LorraniaInvoiceRibbonBar
    {

        public LorraniaInvoiceRibbonBar()
        {
            InitializeComponent();
        }

    } 
}
