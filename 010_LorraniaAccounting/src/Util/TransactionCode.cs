namespace Lorrania.Accounting.Util
{
    /// <summary>
    /// Activity log type codes (ActivityLogType.Code) that the customer deposit screen logs.
    /// </summary>
    public static class TransactionCode
    {
        public const string TRANSACTION_CODE_098 = "098";
        public const string TRANSACTION_CODE_099 = "099";
        public const string TRANSACTION_CODE_100 = "100";
        public const string TRANSACTION_CODE_103 = "103";
    }
}
