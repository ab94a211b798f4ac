/*
 * Stand-in for ButtonDropDown and RibbonWindow of the DevComponents.WpfRibbon library (not served
 * by any registry). A ribbon button is a menu item: its Header (or Text) is its label, Image its
 * icon, the buttons it holds drop down; MenuItemTemplate shows the label, the other templates and
 * the drop-down orientation are held. The ribbon window is a plain window.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class ButtonDropDown : MenuItem
    {
        public object Image
        {
            get { return Icon; }
            set { Icon = value; }
        }

        public string Text
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public DataTemplate MenuItemTemplate
        {
            get { return HeaderTemplate; }
            set { HeaderTemplate = value; }
        }

        public Orientation LiveDropDownPOrientation { get; set; }
        public DataTemplate FileMenuButtonTemplate { get; set; }
        public DataTemplate RightFooterItemTemplate { get; set; }
        public DataTemplate BottomFooterItemTemplate { get; set; }
    }

    public class RibbonWindow : Window
    {
    }
}
