/*
 * Flags choosing whether a shift's division, shift breaks and users are loaded together with each
 * Shift record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class ShiftDataLoadOptions : BaseDataLoadOptions<Shift>
	{
		public bool Shift_Division { get; set; }
		public bool Shift_ShiftBreaks { get; set; }
		public bool Shift_Users { get; set; }
	}
}
