/*
 * Tests whether a string converts to decimal, double or int by attempting the conversion and
 * turning any exception into false.
 */
using System;

namespace Lorrania.Client.Util
{
    public class NumericUtility
    {
        public static bool ValidDecimalEntered(string value)
        {
            try
            {
                // Uses the current culture; a null string converts to 0 and so counts as valid.
                Convert.ToDecimal(value);
                return true;
            }
            catch
            {
                return false; 
            }
        }
        public static bool ValidDoubleEntered(string value)
        {
            try
            {
                Convert.ToDouble(value);
                return true;
            }
            catch
            {
                return false; 
            }
        }
        public static bool ValidIntegerEntered(string value)
        {
            try
            {
                // Values outside the int range, such as 2147483648, or with a fraction, such as
                // 1.5, give false.
                Convert.ToInt32(value);
                return true;
            }
            catch
            {
                return false; 
            }
        }
    }
}
