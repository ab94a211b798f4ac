/*
 * Provides a tab item whose template close button raises a bubbling ClosedTab event and then
 * removes the tab from its TabControl. The static constructor points the default style lookup at
 * this type, so that style's template is expected to supply a LorraniaButton named "closeButton".
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaCloseableTabItem : LorraniaTabItem
    {
        #region "Event Handlers"
        public static readonly RoutedEvent ClosedTabEvent =
             EventManager.RegisterRoutedEvent("ClosedTab", RoutingStrategy.Bubble,
             typeof(RoutedEventHandler), typeof(LorraniaCloseableTabItem));

        public event RoutedEventHandler ClosedTab
        {
            add { AddHandler(ClosedTabEvent, value); }
            remove { RemoveHandler(ClosedTabEvent, value); }
        }
        #endregion

        #region "Constructor"
        static LorraniaCloseableTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LorraniaCloseableTabItem), new FrameworkPropertyMetadata(typeof(LorraniaCloseableTabItem)));
        }
        public LorraniaCloseableTabItem()
        {
        }
        #endregion
        #region" Overrides Members"

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //Get the Button defined in the template
            LorraniaButton closeButton = this.GetTemplateChild("closeButton") as LorraniaButton ;
            // If the template has no such part, or the part is of another type, the tab cannot be
            // closed by clicking.
            if (closeButton != null)
            {
                //subscribe to the click event to close the Tab
                closeButton.Click += new RoutedEventHandler(CloseButton_Click);
            }
        }
        #endregion
        void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            //Close the tab
            TabControl tc = this.Parent as TabControl;
            // Tabs that are not directly inside a TabControl neither raise the event nor get
            // removed.
            if (tc != null)
            {
                // Raised before removal, while the tab is still in the tree, so the event can
                // bubble up to the TabControl and its ancestors.
                this.RaiseEvent(new RoutedEventArgs(LorraniaCloseableTabItem.ClosedTabEvent, this));
                tc.Items.Remove(this);
            }
        }
    }
}
