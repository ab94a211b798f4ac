/*
 * Turns a bound value into a pack URI string for a PNG under Images in Lorrania.Resources; for
 * example, Save becomes .../Images/Save.png. A null value gives an empty string, and ConvertBack
 * returns its input unchanged.
 */
using System;
using System.Windows.Data;

namespace Lorrania.Controls.Converters
{
	public class ImageSourceConverter : IValueConverter
	{
		public Object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			if (value != null)
			{
				string defaultImage = "pack://application:,,,/Lorrania.Resources;component/Images/";

                return defaultImage + value.ToString () + ".png";
			}
            return "";
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}
	}
}
