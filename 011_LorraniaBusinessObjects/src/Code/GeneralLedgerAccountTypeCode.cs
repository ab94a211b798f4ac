/*
 * Ledger account type codes as fixed three-digit, zero-padded strings, Bank "001" through
 * OtherExpense "015". Because they are strings, "1" never matches "001", but the fixed width keeps
 * string order the same as numeric order.
 */
using System;

namespace Lorrania.BusinessObjects.Code
{
    public class GeneralLedgerAccountTypeCode
    {
        public const String Bank = "001";
        public const String AccountsReceivable = "002";
        public const String OtherCurrentAsset = "003";
        public const String FixedAsset = "004";
        public const String OtherAsset = "005";
        public const String AccountsPayable = "006";
        public const String CreditCard = "007";
        public const String OtherCurrentLiability = "008";
        public const String LongTermLiability = "009";
        public const String Equity = "010";
        public const String Income = "011";
        public const String CostOfGoodsSold = "012";
        public const String Expense = "013";
        public const String OtherIncome = "014";
        public const String OtherExpense = "015";
    }
}
