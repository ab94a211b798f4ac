/*
 * Loads a ribbon bar of paste, cut and copy buttons, with paste holding two menu items; no click
 * handlers are wired in this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaClipboardRibbonBar.xaml
    /// </summary>
    public partial class LorraniaClipboardRibbonBar
    {

        public LorraniaClipboardRibbonBar()
        {
            InitializeComponent();
        }

    }
}
