/*
 * Two switches, both false by default, cover the division and the status of a BillPaymentCheck.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class BillPaymentCheckDataLoadOptions : BaseDataLoadOptions<BillPaymentCheck>
	{
		public bool DivisionLoadWithBillPaymentCheck { get; set; }
		
		public bool BillPaymentCheckStatusLoadWithBillPaymentCheck { get; set; }
		
	
		public BillPaymentCheckDataLoadOptions()
	    {
	    }
	    public bool GeneralLedgerAccountLoadWithBillPaymentCheck { get; set; }
	    public bool PartyWithBillPaymentCheck { get; set; }
	    public bool AddressWithBillPaymentCheck { get; set; }
	    public bool StateWithAddress { get; set; }
	    public bool UserWithBillPaymentCheck { get; set; }
	}
}
