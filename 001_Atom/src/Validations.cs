/*
 * Checks user input against length, digit, email and numeric range rules. Each method returns null
 * when the value passes and otherwise returns an error message built from the display name and the
 * limit that failed. A caller can therefore show the first non-null result. Null strings are
 * treated as empty.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Atom
{
   public static class Validations
   {
      public static string ValidateStringLength(string displayName, int minLength, int maxLength, string testValue)
      {
         if (string.IsNullOrEmpty(displayName))
            displayName = "Input value";
         if (testValue == null)
            testValue = string.Empty;
         // With minLength 1, an empty value gets the "must be specified" message instead of the
         // minimum-length one; for example, min 2, max 5 and "abcdef" gives "must not be longer
         // than 5 characters".
         if ((minLength == 1) && testValue.Length == 0)
            return string.Format("{0} must be specified", displayName);
         else if (testValue.Length < minLength)
            return string.Format("{0} must have at least {1} characters", displayName, minLength);
         else if (testValue.Length > maxLength)
            return string.Format("{0} must not be longer than {1} characters", displayName, maxLength);
         return null;
      }
      public static string ValidateDigitCount(string displayName, int minDigits, int maxDigits, string testValue)
      {
         if (testValue == null)
            testValue = string.Empty;
         // The non-digit check comes first, so "12a" reports numbers-only even when it is also too
         // short; char.IsDigit accepts any Unicode decimal digit. Unlike in ValidateStringLength,
         // an empty displayName is not replaced here.
         if (testValue.ToCharArray().Where(ch => !char.IsDigit(ch)).Count() != 0)
            return string.Format("{0} can have numbers only", displayName);
         else if ((minDigits == 1) && testValue.Length == 0)
            return string.Format("{0} must be specified", displayName);
         else if (testValue.Length < minDigits)
            return string.Format("{0} must have at least {1} digit", displayName, minDigits);
         else if (testValue.Length > maxDigits)
            return string.Format("{0} must not have more that {1} digits", displayName, maxDigits);
         return null;
      }
      public static string ValidateEmailId(string displayName, int minLength, int maxLength, string testValue)
      {
         if (testValue == null)
            testValue = string.Empty;
         // Length limits are checked before the format, so an overlong address gets the length
         // message.
         string errString = Validations.ValidateStringLength(displayName, minLength, maxLength, testValue);
         if (!string.IsNullOrEmpty(errString))
            return errString;
         if (!IsValidEmailId(testValue))
            return "Please enter valid Email Id";
         return null;
      }
      public static bool IsValidEmailId(string mailid)
      {
         // The whole string must be one or more letters, digits or ._%+- characters, then @, then
         // a domain of letters, digits, dots or hyphens, then a dot and at least two letters,
         // ignoring case; a new Regex is built on each call.
         Regex re = new Regex(@"\A[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}\z", RegexOptions.IgnoreCase);
         return re.IsMatch(mailid);
      }
      /// <summary>
      /// Bounds are inclusive, so a value equal to minValue or maxValue passes.
      /// </summary>
      public static string ValidateDoubleRange(string displayName, double minValue, double maxValue, double testValue)
      {
         if (testValue < minValue)
            return string.Format("{0} field value must be greater than or equal to {1}", displayName, minValue);
         else if (testValue > maxValue)
            return string.Format("{0} field value must be less than or equal to {1}", displayName, maxValue);
         return null;
      }
      /// <summary>
      /// The bounds are ints but testValue is a double, so a fractional value such as 10.5 fails
      /// against a maximum of 10.
      /// </summary>
      public static string ValidateIntRange(string displayName, int minValue, int maxValue, double testValue)
      {
         if (testValue < minValue)
            return string.Format("{0} field value must be greater than or equal to {1}", displayName, minValue);
         else if (testValue > maxValue)
            return string.Format("{0} field value must be less than or equal to {1}", displayName, maxValue);
         return null;
      }

      /// <summary>
      /// Runs the same checks as the overloads above, with the fixed name "Input value" in the
      /// messages.
      /// </summary>
      public static string ValidateDoubleRange(double minValue, double maxValue, double testValue)
      {
         if (testValue < minValue)
            return string.Format("Input value must be greater than or equal to {0}", minValue);
         else if (testValue > maxValue)
            return string.Format("Input value must be less than or equal to {0}", maxValue);
         return null;
      }
      public static string ValidateIntRange(int minValue, int maxValue, int testValue)
      {
         if (testValue < minValue)
            return string.Format("Input value must be greater than or equal to {0}", minValue);
         else if (testValue > maxValue)
            return string.Format("Input value must be less than or equal to {0}", maxValue);
         return null;
      }
   }
}
