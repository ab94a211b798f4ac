/*
 * Binding converter that maps a value to a packed resource image path: only the exact string
 * "VIEW" selects the view icon, and anything else, null included, selects the table icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VisualQueryBuilder.Converters
{
	public class TableImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null && value.ToString() == "VIEW")
				return "/VisualQueryBuilder;component/Resources/Images/view.png";
			return "/VisualQueryBuilder;component/Resources/Images/table.png";
		}

		/// <summary>
		/// Returns the input unchanged; there is no reverse mapping.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
