/*
 * Code-behind that loads a ribbon bar of accounting shortcut buttons declared in markup.
 */
using System.Windows;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    public partial class LorraniaAccountingRibbonBar : Lorrania.Controls.LorraniaUserControl
    {
        public LorraniaAccountingRibbonBar()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Keeps the base initialization; this override adds no extra steps.
            base.Initialize();
        }
    }
}
