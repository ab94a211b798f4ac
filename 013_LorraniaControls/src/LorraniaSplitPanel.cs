/*
 * Split panel subclass that gives the project its own type over SplitPanel.
 */
namespace Lorrania.Controls
{
    using DevComponents.WpfDock;

    public class LorraniaSplitPanel : SplitPanel
    {
        public LorraniaSplitPanel()
        {

        }
    }
}
