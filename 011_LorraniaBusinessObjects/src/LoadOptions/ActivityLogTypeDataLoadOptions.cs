/*
 * Load options for ActivityLogType with no members of their own; the empty constructor leaves
 * everything to BaseDataLoadOptions.
 */
#pragma warning disable 1591

using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class ActivityLogTypeDataLoadOptions : BaseDataLoadOptions<ActivityLogType>
	{
	    /// <summary>
	    /// Creates a new ActivityLogTypeDataLoadOptions instance.
	    /// </summary>
	    public ActivityLogTypeDataLoadOptions()
	    {
	    }
	}
}
#pragma warning restore 1591
