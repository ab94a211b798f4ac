/*
 * Files with the code extension get the code-file profile and file-OK state, and are never
 * rejected.
 */
using DMSLib;

namespace NorleFen
{
	public class BendNCCodeFilter:IDMSFileFilter
	{
		public string Extension
		{
			get { return "code"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{		
			data.StateID=S.FileOK;
			data.ProfileID=P.CodeFile;
			return true;
		}
	}
}
