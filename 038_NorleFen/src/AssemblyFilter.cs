/*
 * Tags every masm file with the assembly profile and its OK state, and always accepts it.
 */
using DMSLib;
using Atom;

namespace NorleFen
{
	public class AssemblyFilter:IDMSFileFilter
	{
		public virtual string Extension
		{
			get { return "masm"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.ProfileID=P.MAssembly;
			data.StateID=S.AssemblyOK;
			return true;
		}
	}
}
