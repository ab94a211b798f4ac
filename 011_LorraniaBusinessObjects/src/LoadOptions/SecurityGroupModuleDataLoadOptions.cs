/*
 * Offers one switch for fetching the Module along with a SecurityGroupModule; it is false by
 * default.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class SecurityGroupModuleDataLoadOptions : BaseDataLoadOptions<SecurityGroupModule>
	{
		public bool ModuleLoadWithSecurityGroupModule { get; set; }
		
		public SecurityGroupModuleDataLoadOptions()
	    {
	    }
	}
}
