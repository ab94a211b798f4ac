/*
 * Holds the optional filter values for selecting supplier aging configuration, where null means
 * unset, and ResetAll returns them to that state.
 */
using System;

namespace Lorrania.Persistence.AccountingParameters
{
    /// <summary>
    /// Use at the time of selecting supplier aging configuration.
    /// </summary>
    public class SupplierAgingSearchCriteria
    {
        public Int32? Id { get; set; }

        public DateTime? StartDate { get; set; }

        public int? Interval { get; set; }

        public int? Through { get; set; }

        public String Range { get; set; }

        public void ResetAll()
        {
            StartDate = null;
            Interval = null;
            Through = null;
            Id = null;
            // Range goes back to an empty string rather than null.
            Range = String.Empty;
        }
    }
}
