/*
 * Load options for TimeCardTotal with two flags, one for the related TimeCard and one for the
 * TimeClockEntryType. Both auto-properties start false, and the empty constructor sets neither, so
 * each stays off until a caller sets it.
 */
#pragma warning disable 1591

using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class TimeCardTotalDataLoadOptions : BaseDataLoadOptions<TimeCardTotal>
	{
        /// <summary>
        /// Gets or sets whether to load the TimeCard property.
        /// </summary>
        public bool TimeCardTotalLoadWithTimeCard { get; set; }
        /// <summary>
        /// Gets or sets whether to load the TimeClockEntryType property.
        /// </summary>
        public bool TimeCardTotalLoadWithTimeClockEntryType { get; set; }

	    /// <summary>
	    /// Creates a new TimeCardTotalDataLoadOptions instance.
	    /// </summary>
	    public TimeCardTotalDataLoadOptions()
	    {
	    }
	}
}
#pragma warning restore 1591
