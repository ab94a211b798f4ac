/*
 * Assigns a fixed state and profile to each file and never rejects one.
 */
using DMSLib;

namespace NorleFen
{
	public class OrderFilter:IDMSFileFilter
	{
		public string Extension
		{
			get { return "job"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.StateID=S.OpenOrder;
			data.ProfileID=P.Order;
			return true;
		}
	}
}
