/*
 * Code-behind that only loads a ribbon bar of scheduling buttons, drawn from the maintenance and
 * work order libraries and declared in markup.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Util;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaSchedulingRibbonBar.xaml
    /// </summary>
    public partial class LorraniaSchedulingRibbonBar : Lorrania.Controls.LorraniaUserControl
    {
        public LorraniaSchedulingRibbonBar()
        {
            InitializeComponent();
        }
    }
}
