/*
 * Binding converter that shows an element only while a table collection is empty: any count above
 * zero collapses it.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VisualQueryBuilder.Entities;

namespace VisualQueryBuilder.Converters
{
	public class VisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value must be a non-null ObservableCollection<TableEntity>, since anything else
			// makes the as cast yield null and reading Count throws.
			if ((value as ObservableCollection<TableEntity>).Count > 0)
				return Visibility.Collapsed;
			return Visibility.Visible;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
