/*
 * Holds the filters for an invoice search: status, search field and value, a date range, a
 * division and a Count that reset sets to 1000. ResetAll sets the non-nullable dates to the bounds
 * SqlDateTime can hold, since DateTime.MinValue lies below SQL Server's datetime minimum.
 */
using System;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.InvoicesParameters
{
    public class InvoiceMainSearchCriteria
    {
        public InvoiceStatus InvoiceStatus { get; set; }

        public InvoiceDictionary.InvoiceSearchByEnum InvoiceSearchByEnum { get; set; }

        public int Count { get; set; }

        public Object SearchValue { get; set; }

        public DateTime DateRangeFrom { get; set; }

        public DateTime DateRangeTo { get; set; }

        public Division Division { get; set; }

        public void ResetAll()
        {
            InvoiceStatus = null;
            InvoiceSearchByEnum = 0;
            Count = 1000;
            SearchValue = null;
            DateRangeFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateRangeTo = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            Division = null;
        }
    }
}
