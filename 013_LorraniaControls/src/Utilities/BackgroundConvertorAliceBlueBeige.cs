/*
 * Converts a ListViewItem into an alternating row background: AliceBlue for rows at even
 * zero-based positions (0, 2, 4) and Beige for the rest. It returns null when the item sits in no
 * ListView.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorrania.Controls.Utilities
{
    public sealed class BackgroundConvertorAliceBlueBeige : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView lv = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            if (lv == null) { return null; }
            // An unknown container gives index -1, and -1 % 2 is -1 in C#, so that case falls to
            // Beige.
            int rowindex = lv.ItemContainerGenerator.IndexFromContainer(item);
            if (rowindex % 2 == 0)
            {
                return Brushes.AliceBlue;
            }
            else
            {
                return Brushes.Beige;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
