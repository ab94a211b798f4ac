/*
 * Shows numeric values with seven decimal places and turns edited text back into a decimal. Both
 * directions read the value's string form with the binding's culture. Input that is null or does
 * not parse as a number is returned unchanged.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;

namespace Lorrania.Client.Converter
{
    public class Decimal7Converter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string _value = value.ToString();
                // Convert to decimal
                decimal _dec;
                // NumberStyles.Any also accepts currency symbols, group separators and exponents,
                // so text such as "1,234.5" in en-US parses to 1234.5.
                if (decimal.TryParse(_value, NumberStyles.Any, culture, out _dec))
                {
                    // N7 pads or rounds to seven decimals and adds group separators: 1234.5 in
                    // en-US becomes "1,234.5000000".
                    return _dec.ToString("N7", culture);
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string _value = value.ToString();
                // Convert to decimal
                decimal _dec;
                if (decimal.TryParse(_value, NumberStyles.Any, culture, out _dec))
                {
                    // Returns a boxed decimal, not the target type, so the bound property has to
                    // accept a decimal.
                    return _dec;
                }
            }

            return value;
        }

        #endregion
    }
}
