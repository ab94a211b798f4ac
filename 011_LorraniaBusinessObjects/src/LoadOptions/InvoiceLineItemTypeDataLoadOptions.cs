/*
 * Has no switches of its own; every option comes from the base class for InvoiceLineItemType.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class InvoiceLineItemTypeDataLoadOptions : BaseDataLoadOptions<InvoiceLineItemType>
	{
		public InvoiceLineItemTypeDataLoadOptions()
	    { 
	    }
	}
}
