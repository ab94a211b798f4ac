/*
 * Stand-in for RibbonBar, PaneItem and SuperToolTip of the DevComponents.WpfRibbon library (not
 * served by any registry): a ribbon bar lays its buttons out in a row; a pane item is a headed
 * content item; a super tooltip is a plain tooltip.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class RibbonBar : ItemsControl
    {
        private static readonly ItemsPanelTemplate RowPanel =
            new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));

        public RibbonBar()
        {
            ItemsPanel = RowPanel;
        }
    }

    public class PaneItem : HeaderedContentControl
    {
    }

    public class SuperToolTip : ToolTip
    {
    }
}
