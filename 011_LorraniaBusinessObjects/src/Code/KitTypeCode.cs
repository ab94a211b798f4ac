/*
 * Fixed kit type codes with matching keys; for example, SalesOrderLine is "001" and its key is 1.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class KitTypeCode
    {
        public const string SalesOrderLine = "001";
        public const string RequestForQuoteLine = "002";
        public const string InvoiceLine = "003";

        public const int SalesOrderLineFK = 1;
        public const int RequestForQuoteLineFK = 2;
    }
}
