/*
 * Stand-in for DockWindow of the DevComponents.WpfDock docking library (not served by any
 * registry): a tab of a DockWindowGroup holding one screen. Close() raises Closing, then OnClosed
 * takes the window out of its group.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfDock
{
    public delegate void CancelSourceRoutedEventHandler(object sender, CancelSourceRoutedEventArgs e);

    public class CancelSourceRoutedEventArgs : RoutedEventArgs
    {
        public CancelSourceRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }
    }

    public class DockWindow : TabItem
    {
        private static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent(
            "Closing", RoutingStrategy.Bubble, typeof(CancelSourceRoutedEventHandler), typeof(DockWindow));

        public static readonly DependencyProperty CloseButtonVisibilityProperty = DependencyProperty.Register(
            "CloseButtonVisibility", typeof(Visibility), typeof(DockWindow), new PropertyMetadata(Visibility.Collapsed));

        public event CancelSourceRoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        public Visibility CloseButtonVisibility
        {
            get { return (Visibility)GetValue(CloseButtonVisibilityProperty); }
            set { SetValue(CloseButtonVisibilityProperty, value); }
        }

        public DockWindowGroup ParentGroup
        {
            get { return Parent as DockWindowGroup; }
        }

        public void FocusContent()
        {
            UIElement content = Content as UIElement;
            if (content != null)
                content.Focus();
        }

        public void Close()
        {
            RaiseEvent(new CancelSourceRoutedEventArgs(ClosingEvent, this));
            OnClosed(new RoutedEventArgs());
        }

        protected virtual void OnClosed(RoutedEventArgs e)
        {
            if (ParentGroup != null)
                ParentGroup.Items.Remove(this);
        }
    }
}
