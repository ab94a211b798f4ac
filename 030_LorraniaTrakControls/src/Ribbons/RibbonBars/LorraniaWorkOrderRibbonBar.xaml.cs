/*
 * Loads a ribbon bar of work order, router, nest, MRP and report buttons, with one quality control
 * report button taken from the client assembly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaWorkOrderRibbonBar.xaml
    /// </summary>
    public partial class LorraniaWorkOrderRibbonBar
    {

        public LorraniaWorkOrderRibbonBar()
        {
            InitializeComponent();
        }

        private void LorraniaUserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
