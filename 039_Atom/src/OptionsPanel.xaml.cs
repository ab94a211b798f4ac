/*
 * A DockPanel that shows caller content and can open an attached ContextMenu below itself when it
 * is clicked at or to the right of the separator. The ContentProperty attribute sends XAML child
 * content into the MainContent presenter. The separator fades in on mouse enter and out on mouse
 * leave, and the panel supplies its own automation peer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
//================================================================
namespace Atom
{
[ContentProperty("MainContent")]
public partial class OptionsPanel : DockPanel
{
    ContextMenu mMenu;

    public OptionsPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Anchors the menu below this panel; unlike the Menu setter, this constructor leaves the
    /// arrow's visibility as the markup sets it.
    /// </summary>
    public OptionsPanel(ContextMenu menu)
    {
        InitializeComponent();
        mMenu = menu;
        if (mMenu != null)
        {
            ContextMenuService.SetPlacementTarget(mMenu, this);
            ContextMenuService.SetPlacement(mMenu, PlacementMode.Bottom);
        }
    }

    public object MainContent
    {
        get { return mMainContent.Content; }
        set { mMainContent.Content = value; }
    }

    public ContextMenu Menu
    {
        get { return mMenu; }
        set
        {
            // Setting a menu shows the arrow and re-anchors the menu to this panel; clearing it
            // hides the arrow with Hidden, so the arrow still takes its place in layout.
            mMenu = value;
            if (mMenu != null)
            {
                mArrow.Visibility = Visibility.Visible;
                ContextMenuService.SetPlacementTarget(mMenu, this);
                ContextMenuService.SetPlacement(mMenu, PlacementMode.Bottom);
            }
            else
            {
                mArrow.Visibility = Visibility.Hidden;
            }
        }
    }

    public bool ShowMainContent
    {
        // Write-only; hiding collapses the content but only hides the separator, so the separator
        // still reserves its layout space.
        set {
            if (value)
            {
                mMainContent.Visibility = Visibility.Visible;
                mSeparator.Visibility = Visibility.Visible;
            }
            else
            {
                mMainContent.Visibility = Visibility.Collapsed;
                mSeparator.Visibility = Visibility.Hidden;
            }
        }
    }

    public PathGeometry ArrowData
    {
        set { mArrow.Data = value; }
    }

    public double ArrowWidth
    {
        set { mArrow.Width = value; }
    }

    //these two events are in charge of keeping the rectangle displayed or not
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
        base.OnPreviewMouseDown(e);
        if (mMenu != null)
        {
            // The preview handler tunnels, so it runs before child controls see the press; a click
            // whose x position is right of the separator's left edge opens the menu and is marked
            // handled, so the children never get it.
            if (e.GetPosition(mSeparator).X > 0)
            {
                mMenu.IsOpen = true;
                e.Handled = true;
            }
        }
    }

    protected override void OnMouseEnter(MouseEventArgs e)
    {
        base.OnMouseEnter(e);

        // Each new animation replaces any running one on Opacity and starts from the current
        // value, so quick enter and leave moves reverse the 100 ms fade midway.
        mSeparator.BeginAnimation(Shape.OpacityProperty, new DoubleAnimation(1, new Duration(TimeSpan.FromMilliseconds(100))));
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
        base.OnMouseLeave(e);

        mSeparator.BeginAnimation(Shape.OpacityProperty, new DoubleAnimation(0, new Duration(TimeSpan.FromMilliseconds(100))));
    }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
        // Returns the panel's own peer type instead of the default one for a DockPanel.
        return new OptionPanelAutomationPeer(this);
    }
}
}
