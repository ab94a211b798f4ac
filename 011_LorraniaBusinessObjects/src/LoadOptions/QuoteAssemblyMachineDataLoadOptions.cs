/*
 * Two flags choosing whether the machine and the quote assembly are loaded along with each
 * QuoteAssemblyMachine record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class QuoteAssemblyMachineDataLoadOptions : BaseDataLoadOptions<QuoteAssemblyMachine>
	{
		public bool MachineLoadWithQuoteAssemblyMachine { get; set; }
		public bool QuoteAssemblyLoadWithQuoteAssemblyMachine { get; set; }
	}
}
