/*
 * Two string codes for sales tax types: tax on the invoice amount, or tax on the taxed invoice
 * amount.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class SalesTaxTypeCode
    {
        public const string TaxInvoiceAmount = "001";
        public const string TaxTaxedInvoiceAmount = "002";
    }
}
