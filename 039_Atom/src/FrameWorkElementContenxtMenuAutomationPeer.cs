/*
 * Exposes a FrameworkElement's context menu to UI Automation as the expand/collapse pattern, so
 * automation clients can open and close it. The state comes from the menu's IsOpen flag. Expand
 * and Collapse first raise the element's ContextMenuOpening or ContextMenuClosing routed event, so
 * handlers on the element see the change, and then set IsOpen. ScalableCanvas returns this peer
 * from OnCreateAutomationPeer.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Runtime.Serialization;
using System.Windows.Controls;

namespace Atom
{
    public class FrameWorkElementContenxtMenuAutomationPeer : FrameworkElementAutomationPeer, IExpandCollapseProvider
    {
        FrameworkElement mElement;
        
        public FrameWorkElementContenxtMenuAutomationPeer(FrameworkElement element) :
            base(element)
        {
            mElement = element;
        }

        public System.Windows.Automation.ExpandCollapseState ExpandCollapseState
        {
            // Reports Collapsed both when the element has no context menu and when the menu is
            // closed.
            get { return mElement.ContextMenu == null || !mElement.ContextMenu.IsOpen ? System.Windows.Automation.ExpandCollapseState.Collapsed : System.Windows.Automation.ExpandCollapseState.Expanded; }
        }

        public void Collapse()
        {
            if (mElement.ContextMenu != null)
            {
                // The event args are built without running any constructor, so fields such as the
                // cursor coordinates keep their zero defaults.
                ContextMenuEventArgs e = (ContextMenuEventArgs)FormatterServices.GetUninitializedObject(typeof(ContextMenuEventArgs));

                e.RoutedEvent = FrameworkElement.ContextMenuClosingEvent;
                e.Source = mElement;
                mElement.RaiseEvent(e);
                // The closing event's Handled flag is not consulted, so the menu closes whatever
                // handlers do.
                mElement.ContextMenu.IsOpen = false;
            }
        }

        public void Expand()
        {
            {
                // Does nothing when there is no menu or it is already open, so the opening event
                // is raised only for a real transition.
                if (mElement.ContextMenu != null && !mElement.ContextMenu.IsOpen)
                {
                    ContextMenuEventArgs e = (ContextMenuEventArgs)FormatterServices.GetUninitializedObject(typeof(ContextMenuEventArgs));

                    e.RoutedEvent = FrameworkElement.ContextMenuOpeningEvent;
                    e.Source = mElement;
                    mElement.RaiseEvent(e);
                    // A handler that marks the opening event handled cancels the open.
                    if (e.Handled)
                        return;
                    // Anchors the menu to this element so it is placed relative to it.
                    mElement.ContextMenu.PlacementTarget = mElement;
                    mElement.ContextMenu.IsOpen = true;
                }
            }
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.ExpandCollapse)
            {
                return this;
            }
            else
                return base.GetPattern(patternInterface);
        }
    }
}
