/*
 * Declares nothing beyond the base options for FreightCode.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class FreightCodeDataLoadOptions : BaseDataLoadOptions<FreightCode>
	{
		public FreightCodeDataLoadOptions()
	    {
	    }
	}
}
