namespace Lorrania.Accounting.Util
{
    /// <summary>
    /// Security module and permission codes of the customer deposit screen.
    /// </summary>
    public static class ModuleCode
    {
        public const string MODULE_CODE_1602 = "1602";
        public const string MODULE_CODE_1602_001 = "1602001";
        public const string MODULE_CODE_1602_002 = "1602002";
        public const string MODULE_CODE_1602_003 = "1602003";
    }
}
