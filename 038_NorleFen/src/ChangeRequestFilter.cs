/*
 * Files ending in req are filed under the change-request profile, start in the open state, and are
 * always accepted.
 */
using DMSLib;

namespace NorleFen
{
	public class ChangeRequestFilter:IDMSFileFilter
	{
		public virtual string Extension
		{
			get { return "req"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.ProfileID=P.ChangeRequest;
			data.StateID=S.ChangeRequestOpen;
			return true;
		}
	}
}
