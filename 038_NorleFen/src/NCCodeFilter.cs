/*
 * Sets one fixed state and profile on every file and always returns true.
 */
using DMSLib;

namespace NorleFen
{
	public class NCCodeFilter:IDMSFileFilter
	{
		public string Extension
		{
			get { return "nc"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{		
			data.StateID=S.FileOK;
			data.ProfileID=P.CodeFile;
			return true;
		}
	}
}
