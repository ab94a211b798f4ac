/*
 * Adds no switches; SecurityGroup options come only from the generic base class.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class SecurityGroupDataLoadOptions : BaseDataLoadOptions<SecurityGroup>
	{
		public SecurityGroupDataLoadOptions()
	    {
	    }
	}
}
