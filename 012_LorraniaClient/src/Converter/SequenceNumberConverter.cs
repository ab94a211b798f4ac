/*
 * Shows whole numbers with at least two digits and turns edited text back into an int. Convert
 * pads a one-character numeric string with a leading zero ("5" becomes "05") and leaves longer
 * numbers unchanged; ConvertBack parses "05" back to 5. Null, or text that does not parse as an
 * int, passes through unchanged in both directions.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Lorrania .Client.Controls;
using System.Globalization;

namespace Lorrania.Client.Converter
{
    public class SequenceNumberConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string sequenceNumber = value.ToString();
                int temp;
                if (int.TryParse(sequenceNumber, NumberStyles.Any, culture, out temp))
                {
                    int sequenceNumberLength = sequenceNumber.Length;
                    if (sequenceNumberLength >= 2)
                    {
                        // Taking the full length keeps the string as it is, so "123" stays "123".
                        sequenceNumber = sequenceNumber.Substring(0, sequenceNumberLength);
                    }
                    else
                    {
                        sequenceNumber = sequenceNumber.PadLeft(2, '0');
                    }
                    return sequenceNumber;
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string stringValue = value.ToString();
                int sequenceNumber;
                if (int.TryParse(stringValue, NumberStyles.Any, culture, out sequenceNumber))
                {
                    return sequenceNumber;
                }
            }
            return value;
        }
        #endregion
    }
}
