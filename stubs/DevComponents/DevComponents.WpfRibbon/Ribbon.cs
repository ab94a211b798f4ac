/*
 * Stand-in for Ribbon and RibbonTab of the DevComponents.WpfRibbon library (not served by any
 * registry): the ribbon is a tab control of RibbonTabs; its ApplicationMenu is shown as a menu in
 * the header of a first tab, which is never selected; a tab shows its ribbon bars in a row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevComponents.WpfRibbon
{
    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty ApplicationMenuProperty = DependencyProperty.Register(
            "ApplicationMenu", typeof(ApplicationMenu), typeof(Ribbon), new PropertyMetadata(null, OnApplicationMenuChanged));

        private TabItem _menuTab;

        public ApplicationMenu ApplicationMenu
        {
            get { return (ApplicationMenu)GetValue(ApplicationMenuProperty); }
            set { SetValue(ApplicationMenuProperty, value); }
        }

        private static void OnApplicationMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Ribbon ribbon = (Ribbon)d;
            if (ribbon._menuTab != null)
            {
                ((Menu)ribbon._menuTab.Header).Items.Clear();
                ribbon.Items.Remove(ribbon._menuTab);
                ribbon._menuTab = null;
            }
            if (e.NewValue != null)
            {
                Menu menu = new Menu();
                menu.Items.Add(e.NewValue);
                ribbon._menuTab = new TabItem { Header = menu, Focusable = false };
                ribbon.Items.Insert(0, ribbon._menuTab);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (_menuTab != null && SelectedItem == _menuTab)
                SelectedIndex = Items.Count > 1 ? 1 : -1;
            base.OnSelectionChanged(e);
        }
    }

    /// <summary>
    /// A tab whose content is its ribbon bars, side by side.
    /// </summary>
    [ContentProperty("Items")]
    public class RibbonTab : TabItem
    {
        private readonly StackPanel _bars = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonTab()
        {
            Content = _bars;
        }

        public UIElementCollection Items
        {
            get { return _bars.Children; }
        }
    }
}
