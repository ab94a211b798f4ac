/*
 * Items panel that differs from RibbonItemsPanelBase only in its layout calculator: a left-part
 * status bar calculator built around this panel.
 */
namespace DevExpress.Xpf.Ribbon {
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows;
    using DevExpress.Utils;
    using DevExpress.Xpf.Ribbon.Internal;
    using System.Windows.Automation.Peers;

    public class RibbonStatusBarLeftPartItemsPanel : RibbonItemsPanelBase {
        static RibbonStatusBarLeftPartItemsPanel() { }
        protected override RibbonLayoutCalculatorBase CreateLayoutCalculator() {
            return new RibbonStatusBarLeftPartLayoutCalculator(this);
        }
    }
}
