using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.InvoicesParameters
{
    /// <summary>
    /// Represents a collection of Search Criteria needed to create a Main Page search instance..
    /// </summary>
    public class ManifestMainSearchCriteria
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public ManifestStatus ManifestStatus { get; set; }

        /// <summary>
        /// Gets or sets the search by.
        /// </summary>
        /// <value>The search by.</value>
        public MiscellaneousDictionary.ManifestSearchByEnum SearchBy { get; set; }

        /// <summary>
        /// Gets or sets the value of the search.
        /// </summary>
        /// <value>The value of the search.</value>
        public object SearchValue { get; set; }

        /// <summary>
        /// Gets or sets the date range from.
        /// </summary>
        /// <value>The date range from.</value>
        public DateTime DateRangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the date range to.
        /// </summary>
        /// <value>The date range to.</value>
        public DateTime DateRangeTo { get; set; }

        /// <summary>
        /// Gets or sets the division.
        /// </summary>
        /// <value>The division.</value>
        public Division Division { get; set; }

        /// <summary>
        /// Resets the fields to the class's default settings.
        /// </summary>
        public void ResetAll()
        {
            this.ManifestStatus = null;
            this.SearchBy = MiscellaneousDictionary.ManifestSearchByEnum.EntireWord;
            this.SearchValue = null;
            this.DateRangeFrom = DateTime.MinValue;
            this.DateRangeTo = DateTime.MaxValue;
            this.Division = null;
        }
    }
}
