/*
 * String codes for the standard, average and last accounting methods.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class AccountingMethodCode
    {
        /// <summary>
        /// Blocks creating instances from outside the class.
        /// </summary>
        private AccountingMethodCode() { }

        public const string Standard = "001";
        public const string Average = "002";
        public const string Last = "003";
    }
}
