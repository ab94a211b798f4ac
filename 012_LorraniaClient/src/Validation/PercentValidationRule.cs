/*
 * Checks that a value reads as a decimal from 0 to 100 inclusive; null passes, while text that
 * will not parse fails.
 */
using System.Windows.Controls;
using System.Globalization;

namespace Lorrania.Client.Validation
{
    public class PercentValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValidValue = true;

            if (value != null)
            {
                string content = value.ToString();
                decimal percent;                

                if (decimal.TryParse(content, out percent))
                {
                    // Both ends are allowed: "0" and "100" pass, "-1" and "100.5" fail.
                    if (percent < 0 || percent > 100)
                    {
                        isValidValue = false;
                    }
                }
                else
                {
                    isValidValue = false;
                }
            }
            // The error message is always empty.
            return new ValidationResult(isValidValue, "");
        }
    }
}
