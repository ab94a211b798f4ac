/*
 * A ribbon bar control whose content and behavior all come from its XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    public partial class LorraniaQuotingRibbonBar : LorraniaUserControl
    {
        public LorraniaQuotingRibbonBar()
        {
            InitializeComponent();
        }
    }
}
