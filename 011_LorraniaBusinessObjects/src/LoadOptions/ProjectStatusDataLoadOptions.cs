/*
 * Load-options type for ProjectStatus that adds no settings beyond its base class.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class ProjectStatusDataLoadOptions : BaseDataLoadOptions<ProjectStatus>
	{
		
	}
}
