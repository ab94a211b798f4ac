/*
 * A single switch, false by default, covers fetching the Party with a PartySalesperson.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class PartySalespersonDataLoadOptions : BaseDataLoadOptions<PartySalesperson>
	{
		public bool PartyLoadWithPartySalesperson { get; set; }
		
		
		public PartySalespersonDataLoadOptions()
	    {
	    }
	}
}
