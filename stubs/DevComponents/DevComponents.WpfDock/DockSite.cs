/*
 * Stand-in for DockSite of the DevComponents.WpfDock docking library (not served by any registry):
 * a DockPanel whose attached DockSite.Dock puts a child on a side and DockSite.DockSize gives that
 * child its width (left/right) or height (top/bottom).
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfDock
{
    public class DockSite : DockPanel
    {
        public static new readonly DependencyProperty DockProperty = DependencyProperty.RegisterAttached(
            "Dock", typeof(Dock), typeof(DockSite), new PropertyMetadata(Dock.Left, OnDockChanged));

        public static readonly DependencyProperty DockSizeProperty = DependencyProperty.RegisterAttached(
            "DockSize", typeof(double), typeof(DockSite), new PropertyMetadata(double.NaN, OnDockChanged));

        public static new Dock GetDock(UIElement element)
        {
            return (Dock)element.GetValue(DockProperty);
        }

        public static new void SetDock(UIElement element, Dock dock)
        {
            element.SetValue(DockProperty, dock);
        }

        public static double GetDockSize(DependencyObject element)
        {
            return (double)element.GetValue(DockSizeProperty);
        }

        public static void SetDockSize(DependencyObject element, double size)
        {
            element.SetValue(DockSizeProperty, size);
        }

        private static void OnDockChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = d as FrameworkElement;
            if (element == null)
                return;
            Dock dock = (Dock)element.GetValue(DockProperty);
            DockPanel.SetDock(element, dock);
            double size = GetDockSize(element);
            if (double.IsNaN(size))
                return;
            if (dock == Dock.Left || dock == Dock.Right)
                element.Width = size;
            else
                element.Height = size;
        }
    }
}
