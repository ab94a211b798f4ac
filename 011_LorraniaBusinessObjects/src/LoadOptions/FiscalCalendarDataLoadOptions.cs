/*
 * Load options for FiscalCalendar that declare nothing beyond BaseDataLoadOptions; the constructor
 * is empty.
 */
#pragma warning disable 1591

using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class FiscalCalendarDataLoadOptions : BaseDataLoadOptions<FiscalCalendar>
	{
	    /// <summary>
	    /// Creates a new FiscalCalendarDataLoadOptions instance.
	    /// </summary>
	    public FiscalCalendarDataLoadOptions()
	    {
	    }
	}
}
#pragma warning restore 1591
