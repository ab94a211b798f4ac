/*
 * Holds an optional date range and a loosely typed Show value used as search filters for general
 * ledger summary totals, with ResetAll to clear them.
 */
using System;

namespace Lorrania.Persistence.MaintenanceParameters
{
    public class GeneralLedgerSummaryTotalSearchCriteria
    {
        // Globals
        private DateTime? _fromDate;
        private DateTime? _toDate;
        /// <summary>
        /// Typed as object, so any value or null can be stored; nothing here constrains what it
        /// holds.
        /// </summary>
        private object _show;

        #region properties
        public DateTime? FromDate
        {
            set { _fromDate = value; }
            get { return _fromDate; }
        }

        public DateTime? ToDate
        {
            set { _toDate = value; }
            get { return _toDate; }
        }

        public object Show
        {
            set { _show = value; }
            get { return _show; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns every field to null, the same state a new instance starts in.
        /// </summary>
        public void ResetAll()
        {
            _fromDate = null;
            _toDate = null;
            _show = null;
        }

        #endregion
    }
}
