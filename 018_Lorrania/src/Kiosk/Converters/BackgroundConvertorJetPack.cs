using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorrania.Kiosk.Converters
{
	/// <summary>
	/// This Class is a IValueConverter Converter which is used as
	/// a converter for the background style
	/// </summary>
	public sealed class BackgroundConvertorJetPack : System.Windows.Data.IValueConverter
	{
		#region Fields
		private static Brush altBrush;
		#endregion

		#region Methods
		/// <summary>
		/// this method is used to change the background color for 
		/// the ListView Items.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			ListViewItem item = (ListViewItem)value;
			ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;

			if (listView == null)
			{
				return null;
			}

			// Get the index of a ListViewItem
			int index = listView.ItemContainerGenerator.IndexFromContainer(item);

			if (index % 2 == 0)
			{
				return Brushes.White;
			}
			else
			{
				return altBrush ?? (altBrush = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC6C6C6"))));
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
