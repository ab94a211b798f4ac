/*
 * Carries the filter settings for a labor collection report: saved-filter fields (key, name,
 * division key, report type, owner, public flag), three sort slots, rework and view options,
 * department, division, employee, work center and hour type, a date range and an estimated-hours
 * range. ResetAll restores each of them to a default.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
    public class LaborCollectionReportSearchCriteria
    {
        public int ReportFilterCriteriaPK { set; get; }

        public string FilterName { set; get; }

        public int DivisionPK { set; get; }

        public int ReportTypePK { set; get; }

        public bool PublicSearch { set; get; }

        public int UserPK { set; get; }

        /// <summary>
        /// These option enums are nullable, so ResetAll can leave them with no value at all rather
        /// than a member of the enum.
        /// </summary>
        public LaborCollectionDictionary.LaborCollectionOptionsEnum? SortOptionsOneEnum { set; get; }

        public LaborCollectionDictionary.LaborCollectionOptionsEnum? SortOptionsTwoEnum { set; get; }

        public LaborCollectionDictionary.LaborCollectionOptionsEnum? SortOptionsThreeEnum { set; get; }

        public LaborCollectionDictionary.ReworkOptionsEnum? ReworkOptionsEnum { set; get; }

        public CommonViewOptionsEnum? CommonViewOptionsEnum { set; get; }

        public Department Department { set; get; }

        public Division Division { set; get; }

        public User Employee { set; get; }

        public WorkCenter WorkCenter { set; get; }

        public WorkOrderTypeOfHour WorkOrderTypeOfHour { set; get; }

        public DateTime DateRangeFrom { set; get; }

        public DateTime DateRangeTo { set; get; }

        public int MeetEstimatedHoursFrom { set; get; }

        public int MeetEstimatedHoursTo { set; get; }

        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            SortOptionsOneEnum = null;
            SortOptionsTwoEnum = null;
            SortOptionsThreeEnum = null;
            ReworkOptionsEnum = null;
            CommonViewOptionsEnum = null;
            // Reference filters get fresh empty objects, so they are not null after a reset.
            Department = new Department();
            Division = new Division();
            Employee = new User();
            WorkCenter = new WorkCenter();
            WorkOrderTypeOfHour = new WorkOrderTypeOfHour();
            // The range starts at SqlDateTime's minimum but ends at DateTime.MaxValue, which lies
            // later than SqlDateTime's maximum.
            DateRangeFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateRangeTo = DateTime.MaxValue;
            // Both estimated-hours bounds reset to 0.
            MeetEstimatedHoursFrom = 0;
            MeetEstimatedHoursTo = 0;
        }
    }
}
