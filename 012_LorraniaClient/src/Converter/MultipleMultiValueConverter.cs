/*
 * Multiplies together every bound value that parses as a decimal and returns the product for a
 * one-way multi-binding, because ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Lorrania.Client.Converter
{
    public class MultipleMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            decimal x = new decimal(0.0);
            decimal y = new decimal(0.0);
            int length = values.Length;

            if (length >= 1)
            {
                // If the first value does not parse, x stays 0, so the result is 0 whatever
                // follows; an empty array also gives 0.
                if (decimal.TryParse(System.Convert.ToString(values[0]), out y))
                {
                    x = y;
                }
                // Values that fail to parse are skipped, so the inputs "2", "3.5" and "abc" give
                // 7.
                for (int i = 1; i < length; i++)
                {
                    if (decimal.TryParse(System.Convert.ToString(values[i]), out y))
                    {
                        x *= y;
                    }
                }
            }
            return x;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
