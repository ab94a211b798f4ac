/*
 * Swaps every dot for the current culture's decimal separator before double.Parse, so 3.5 still
 * parses as 3.5 under a culture whose separator is a comma.
 */
using System;
using System.Windows;
using System.Globalization;

namespace CysaVio.Utilities
{
    public class ParsingUtil
    {
        public static double ParseDouble(string val)
        {
            string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string properDecSepVal = val.Replace(".", separator);
            Double result =  double.Parse(properDecSepVal);
            return result;
        }
        
    }
}
