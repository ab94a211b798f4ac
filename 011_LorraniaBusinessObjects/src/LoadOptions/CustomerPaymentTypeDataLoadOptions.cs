/*
 * Adds no switches; only the base options apply to CustomerPaymentType.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class CustomerPaymentTypeDataLoadOptions : BaseDataLoadOptions<CustomerPaymentType>
	{
		public CustomerPaymentTypeDataLoadOptions()
	    {
	    }
	}
}
