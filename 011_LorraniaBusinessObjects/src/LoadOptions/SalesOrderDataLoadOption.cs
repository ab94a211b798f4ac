/*
 * Extends BaseDataLoadOptions<SalesOrder> with thirteen bool flags, each false until set. The
 * class name ends in Option, singular, unlike most of its neighbours. Most flags are named for
 * SalesOrder, and a few are named for Address or Party.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderDataLoadOption : BaseDataLoadOptions<SalesOrder>
    {
        public bool CustomerLoadWithSalesOrder { get; set; }
        public bool SalesOrderStatusLoadWithSalesOrder { get; set; }
        public bool DivisionLoadWithSalesOrder { get; set; }
        public bool BillingAddressLoadWithSalesOrder { get; set; }
        public bool ShippingAddressLoadWithSalesOrder { get; set; }
        /// <summary>
        /// Named for Address. It does not turn on BillingAddressLoadWithSalesOrder or
        /// ShippingAddressLoadWithSalesOrder.
        /// </summary>
        public bool StateLoadWithAddress { get; set; }
        public bool BuyerLoadWithSalesOrder { get; set; }
        public bool ShipViaLoadWithSalesOrder { get; set; }
        public bool TermLoadWithSalesOrder { get; set; }
        public bool CurrencyCodeLoadWithSalesOrder { get; set; }
        public bool DiscountLoadWithSalesOrder { get; set; }
        /// <summary>
        /// A separate flag from DiscountLoadWithSalesOrder just above; each is set on its own.
        /// </summary>
        public bool DiscountLoadWithParty { get; set; }
        public bool ProjectLoadWithSalesOrder { get; set; }
    }
}
