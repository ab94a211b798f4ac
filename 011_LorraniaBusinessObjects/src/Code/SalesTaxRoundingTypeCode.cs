/*
 * Fixed codes choosing whether sales tax is rounded at the invoice total or at each line.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class SalesTaxRoundingTypeCode
    {
        public const string RoundTaxAtInvoiceTotal = "001";
        public const string RoundTaxAtEachLineItem = "002";
    }
}
