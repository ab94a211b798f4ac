using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
	/// <summary>
	/// Provides a load options class for the data entity that is mapped to table 'dbo.StartupWidget'.
	/// </summary>
	public class StartupWidgetDataLoadOptions : BaseDataLoadOptions<StartupWidget>
	{
	}
}
