/*
 * One switch, DividionLoadWithMRP, false by default, is the only option added for MRP.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class MRPDataLoadOptions : BaseDataLoadOptions<MRP>
	{
		public bool DividionLoadWithMRP { get; set; }
	
		public MRPDataLoadOptions()
	    {
	    }
	}
}
