/*
 * Several CAD exchange extensions, given as one semicolon-separated string, are filed as submitted
 * CAD models with the PinMap kind added.
 */
using DMSLib;

namespace NorleFen
{
	public class ParaSolidFilter:IDMSFileFilter
	{
		public virtual string Extension
		{
			get { return "psm;x_t;x_b;iges;igs;step"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.ProfileID=P.CADFile;
			data.StateID=S.CADModelSubmitted;
			data.MiscQKinds.Add(MQ.PinMap);
			return true;
		}
	}
}
