/*
 * A single switch, false by default, covers the user tied to an HRWorkHistory.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class HRWorkHistoryDataLoadOptions : BaseDataLoadOptions<HRWorkHistory>
	{
		public bool HRWorkHistory_User { get; set; }

		public HRWorkHistoryDataLoadOptions()
	    {
	    }
	}
}
