/*
 * Holds the filter values for an invoice lookup: a customer, which field to search by and the
 * value to match, an optional date range, a set of line-lot statuses, a job-number flag and a
 * division. ResetAll returns these filters to their starting state.
 */
using System;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;
using System.Collections.ObjectModel;

namespace Lorrania.Persistence.QueryParameters
{
    public class InvoiceQuerySearchCriteria
    {
        public Party Customer
        {
            get;
            set;
        }

        public InvoiceLookupByEnum InvoiceLookupByEnum
        {
            get;
            set;
        }

        public Object SearchValue
        {
            get;
            set;
        }

        public DateTime? DateRangeFrom
        {
            get;
            set;
        }

        public DateTime? DateRangeTo
        {
            get;
            set;
        }

        public ObservableCollection<SalesOrderLineLotStatus> StatusList
        {
            get;
            set;
        }

        public Boolean? CreateInvoiceWithoutJobNumber
        {
            get;
            set;
        }

        public Division Division
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the filters back to null; the lookup field cannot be null, so it goes back to
        /// invoice number. CreateInvoiceWithoutJobNumber keeps whatever value it had.
        /// </summary>
        public void ResetAll()
        {
            Customer = null;
            InvoiceLookupByEnum = InvoiceLookupByEnum.InvoiceNumber;
            SearchValue = null;
            StatusList = null;
            DateRangeFrom = null;
            DateRangeTo = null;
            Division = null;
        }
    }
}
