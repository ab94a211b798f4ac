using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Atom
{
    /// <summary>
    /// Allows an options panel to act as an expander for UI automation.
    /// </summary>
    public class OptionPanelAutomationPeer : FrameworkElementAutomationPeer, IExpandCollapseProvider
    {
        OptionsPanel mPanel;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionPanelAutomationPeer"/> class.
        /// </summary>
        /// <param name="panel">The OptionsPanel to wrap.</param>
        public OptionPanelAutomationPeer(OptionsPanel panel)
            : base(panel)
        {
            mPanel = panel;
        }

        #region IExpandCollapseProvider Members

        /// <summary>
        /// Gets the expand/collapse state of the panel's menu.
        /// </summary>
        /// <value><c>Expanded</c> if the menu is open; otherwise, <c>Collapsed</c>.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This property is from an interface, xCB thinks the interface implementation is unused.")]
        public ExpandCollapseState ExpandCollapseState
        {
            get { return mPanel.Menu == null ? ExpandCollapseState.LeafNode : (mPanel.Menu.IsOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed); }
        }

        /// <summary>
        /// Closes the panel's menu.
        /// </summary>
        public void Collapse()
        {
            mPanel.Menu.IsOpen = false;
        }

        /// <summary>
        /// Opens the panel's menu.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This method is from an interface, xCB thinks the interface implementation is unused.")]
        public void Expand()
        {
            mPanel.Menu.IsOpen = true;
        }

        /// <summary>
        /// Gets the specified control pattern.
        /// </summary>
        /// <param name="patternInterface">A value from the PatternInterface enumeration indicating the control pattern to retrieve.</param>
        /// <returns>
        /// An object that implements the control pattern. Returns null if the specified pattern is not supported, or if the pattern is not applicable to the control type.
        /// </returns>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.ExpandCollapse && mPanel.Menu != null)
            {
                return this;
            }

            return base.GetPattern(patternInterface);
        }

        #endregion
    }
}
