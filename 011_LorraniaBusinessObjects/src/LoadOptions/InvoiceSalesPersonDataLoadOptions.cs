/*
 * Load options for invoice salespeople, holding one flag named PartyLoadWithInvoicePayment that
 * starts false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class InvoiceSalesPersonDataLoadOptions : BaseDataLoadOptions<InvoiceSalesperson>
    {
        #region Boolean Properties
        public bool PartyLoadWithInvoicePayment { get; set; }
        #endregion
        #region Constructors
        public InvoiceSalesPersonDataLoadOptions() { }
        #endregion
    }
}
