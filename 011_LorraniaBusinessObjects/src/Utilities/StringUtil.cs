/*
 * Cuts a decimal's text to exactly three digits after the '.', so 12.34567 gives "12.345". With
 * fewer digits or no '.', the split or substring fails and the text comes back unchanged.
 */
using System;
using System.Globalization;

namespace Lorrania.BusinessObjects.Utilities
{
    public class StringUtil
    {
        public static string FormatDecimalString(decimal originalDecimal, int places)
        {
            string returnString = originalDecimal.ToString(CultureInfo.InvariantCulture);

            try
            {
                string[] arrString = returnString.ToString().Split('.');
                arrString[1] = arrString[1].Substring(0, 3);

                return returnString = arrString[0] + '.' + arrString[1];
            }
            catch
            {
                return returnString;
            }

        }
    }
}
