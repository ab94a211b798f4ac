/*
 * Carries the filter, sort and summary choices for an invoice report query. These cover the
 * saved-filter identity, division, customer range or group, item and item-class ranges, calendar
 * choice, invoice status and date options, and sort slots. The properties get usable defaults only
 * through ResetAll: -1 for keys, new empty objects for references, None for enums, false for flags
 * and the widest date window.
 */
using System.Data.SqlTypes;

namespace Lorrania.Persistence.QueryParameters
{
    using System;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;

    public class InvoiceReportSearchCriteria
    {
        // the criteria to use to query invoice report data
        #region Public Properties
        public virtual int ReportFilterCriteriaPK { get; set; }
        public virtual string FilterName { get; set; }
        public virtual int DivisionPK { get; set; }
        public virtual int ReportTypePK { get; set; }

        public virtual bool PublicSearch { get; set; }
        public virtual int UserPK { get; set; }

        public virtual CalendarPeriod CalendarPeriod { get; set; }
        public virtual CustomerGroup CustomerGroup { get; set; }
        public virtual Division Division { get; set; }
        public virtual FiscalCalendar FiscalCalendar { get; set; }
        public virtual ItemType ItemType { get; set; }

        /// <summary>
        /// These are two separate flags, so nothing in this class prevents a customer range and a
        /// customer group from both being selected.
        /// </summary>
        public bool SearchByCustomerRange { get; set; }
        public bool SearchByCustomerGroup { get; set; }

        #region BOM Query
        public virtual ItemClass ItemClassRangeFrom { get; set; }
        public virtual ItemClass ItemClassRangeTo { get; set; }

        #endregion

        #region Customers
        public virtual Party CustomerRangeFrom { get; set; }
        public virtual Party CustomerRangeTo { get; set; }
        #endregion

        #region Invoice

        #region SearchInvoiceStatus
        public virtual InvoiceDictionary.InvoiceStatusTypeEnum InvoiceStatusTypeEnum { get; set; }
        #endregion

        #region InvoiceQueryDateRangeOptions
        public virtual InvoiceDictionary.InvoiceDateRangeOptionsEnum InvoiceDateRangeOptionsEnum { get; set; }
        #endregion
            

        #region InvoiceSortOptions
        /// <summary>
        /// There are two customer-level sort slots and, below, three detail-level slots; ResetAll
        /// sets all five to None.
        /// </summary>
        public virtual InvoiceDictionary.InvoiceSortOptionsCustomerEnum InvoiceSortOptionsCustomerOneEnum { get; set; }
        public virtual InvoiceDictionary.InvoiceSortOptionsCustomerEnum InvoiceSortOptionsCustomerTwoEnum { get; set; }

        public virtual InvoiceDictionary.InvoiceSortOptionsDetailEnum InvoiceSortOptionsDetailOneEnum { get; set; }
        public virtual InvoiceDictionary.InvoiceSortOptionsDetailEnum InvoiceSortOptionsDetailTwoEnum { get; set; }
        public virtual InvoiceDictionary.InvoiceSortOptionsDetailEnum InvoiceSortOptionsDetailThreeEnum { get; set; }


        #endregion

        #region DateRangeFrom - the time range from
        public DateTime DateRangeFrom { get; set; }
        #endregion

        #region DateRangeTo - the time range to
        public DateTime DateRangeTo { get; set; }
        #endregion

        #region BOM Query
        #region ItemRange From
        public string ItemRangeFrom { get; set; }
        #endregion

        #region ItemRange To
        public string ItemRangeTo { get; set; }
        #endregion
        #endregion

        #region Calendar Options
        /// <summary>
        /// The calendar choice is stored as three flags rather than one enum, so this class does
        /// not enforce that only one of them is set. ResetAll clears all three.
        /// </summary>
        public virtual bool CalendarOptionsNone { get; set; }
        public virtual bool CalendarOptionsFiscal { get; set; }
        public virtual bool CalendarOptionsPeriod { get; set; }
        #endregion

        #region ExactMatch
        public virtual bool ExactMatch { get; set; }
        #endregion


        #region Summary variables

        public virtual bool SummaryByCustomer { get; set; }
        public virtual bool SummaryByDetail { get; set; }
        public virtual bool SummaryByInvioce { get; set; }
        public virtual bool SummaryByPart { get; set; }
        #endregion


        #endregion
        #endregion

        #region PUBLIC METHODS

        #region ResetAll - reset the criteria
        public void ResetAll()
        {
            // -1 marks each key as unset, which keeps it apart from any positive key value.
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;

            PublicSearch = false;
            UserPK = -1;

            // Reference properties receive new empty objects instead of null, so none of them is
            // null after a reset.
            CalendarPeriod = new CalendarPeriod();
            ItemClassRangeFrom = new ItemClass();
            ItemClassRangeTo = new ItemClass();
            CustomerGroup = new CustomerGroup();
            CustomerRangeFrom = new Party();
            CustomerRangeTo = new Party();
            Division = new Division();
            FiscalCalendar = new FiscalCalendar();

            ItemType = new ItemType();
            
            InvoiceStatusTypeEnum = InvoiceDictionary.InvoiceStatusTypeEnum.None;
            InvoiceDateRangeOptionsEnum = InvoiceDictionary.InvoiceDateRangeOptionsEnum.None;
            InvoiceSortOptionsCustomerOneEnum = InvoiceDictionary.InvoiceSortOptionsCustomerEnum.None;
            InvoiceSortOptionsCustomerTwoEnum = InvoiceDictionary.InvoiceSortOptionsCustomerEnum.None;
            InvoiceSortOptionsDetailOneEnum = InvoiceDictionary.InvoiceSortOptionsDetailEnum.None;
            InvoiceSortOptionsDetailTwoEnum = InvoiceDictionary.InvoiceSortOptionsDetailEnum.None;
            InvoiceSortOptionsDetailThreeEnum = InvoiceDictionary.InvoiceSortOptionsDetailEnum.None;

            // The lower bound is SqlDateTime.MinValue, the earliest value SQL Server's datetime
            // type holds, rather than DateTime.MinValue, which lies before it. Together with
            // DateTime.MaxValue, the default window admits any invoice date.
            DateRangeFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
            // Empty strings, not null, mark the item range as unset.
            ItemRangeFrom =  string.Empty;
            ItemRangeTo =  string.Empty;

            CalendarOptionsNone = false;
            CalendarOptionsFiscal = false;
            CalendarOptionsPeriod = false;

            ExactMatch = false;

            SearchByCustomerRange = false;
            SearchByCustomerGroup = false;

            // All four summary modes start off, so a caller must turn one on explicitly after a
            // reset.
            SummaryByCustomer = false;
            SummaryByDetail = false;
            SummaryByInvioce = false;
            SummaryByPart = false;
        }
        #endregion
        #endregion
    }
}
