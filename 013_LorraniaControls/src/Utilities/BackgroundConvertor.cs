/*
 * Value converter that turns a ListViewItem into an alternating row background: rows at even
 * zero-based positions get Lavender and the others get White. The position comes from the owning
 * ListView's ItemContainerGenerator. A value that is not a ListViewItem throws, and conversion
 * back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorrania.Controls.Utilities
{
    public sealed class BackgroundConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView lv = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            if (lv == null) { return null; }
            int rowindex = lv.ItemContainerGenerator.IndexFromContainer(item);
            // IndexFromContainer gives -1 for a container it does not know; in C#, -1 % 2 is -1,
            // so such a row gets White.
            if (rowindex % 2 == 0)
            {
                return Brushes.Lavender;
            }
            else
            {
                return Brushes.White;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
