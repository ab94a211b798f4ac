/*
 * Tags dxf files as submitted CAD files and adds the PinMap kind to MiscQKinds; FilterProps always
 * succeeds.
 */
using DMSLib;

namespace NorleFen
{
	public class DXFFilter:IDMSFileFilter
	{
		public string Extension
		{
			get { return "dxf"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.StateID=S.CADSubmitted;
			data.MiscQKinds.Add(MQ.PinMap);
			data.ProfileID=P.CADFile;
			return true;
		}
	}
}
