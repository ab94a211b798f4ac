/*
 * Load options for LookupTableValue with one flag, false by default, for loading its LookupTable
 * alongside it.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class LookupTableValueDataLoadOptions : BaseDataLoadOptions<LookupTableValue>
	{
		public bool LookupTableLoadWithLookupTableValue { get; set; }
	}
}
