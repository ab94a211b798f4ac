/*
 * Marks hint files with the workflow-hint profile and file-OK state, adds the PinMap kind to
 * MiscQKinds, and always returns true.
 */
using DMSLib;

namespace NorleFen
{
	public class HintFileFilter:IDMSFileFilter
	{
		public virtual string Extension
		{
			get { return "hint"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.ProfileID=P.WorkflowHint;
			data.StateID=S.FileOK;
			data.MiscQKinds.Add(MQ.PinMap);
			return true;
		}
	}
}
