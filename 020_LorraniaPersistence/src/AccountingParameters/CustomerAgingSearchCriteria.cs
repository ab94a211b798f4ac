using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.AccountingParameters
{
    /// <summary>
    /// Represents a collection of Search Criteria needed to create a Main Page search instance for Customer Aging Page
    /// </summary>
    public class CustomerAgingSearchCriteria
    {
        /// <summary>
        /// Get/Set StartDate
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }
        /// <summary>
        /// Get/Set Interval
        /// </summary>
        public Nullable<Int32> Interval { get; set; }
        /// <summary>
        /// Get/Set Through
        /// </summary>
        public Nullable<Int32> Through { get; set; }
        /// <summary>
        /// Get/Set Id
        /// </summary>
        public Nullable<Int32> Id { get; set; }
        /// <summary>
        /// Get/Set Range
        /// </summary>
        public string Range { get; set; }

        /// <summary>
        /// Reset all properties to their default values
        /// </summary>
        public void ResetAll()
        {
            this.StartDate = null;
            this.Interval =  null;
            this.Through = null;
            this.Id = null;
            this.Range = string.Empty;
        }
    }
}
