/*
 * A status bar layout calculator that adds nothing to RibbonLayoutCalculatorBase and only passes
 * its panel on.
 */
namespace DevExpress.Xpf.Ribbon {
    using System.Windows;

    public class RibbonStatusBarLayoutCalculator : RibbonLayoutCalculatorBase {
        public RibbonStatusBarLayoutCalculator(RibbonItemsPanelBase panel)
            : base(panel) {
        }
    }
}
