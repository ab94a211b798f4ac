/*
 * Declares no options beyond those of the base class for TermType.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class TermTypeDataLoadOptions : BaseDataLoadOptions<TermType>
	{
		public TermTypeDataLoadOptions() { }
	}
}
