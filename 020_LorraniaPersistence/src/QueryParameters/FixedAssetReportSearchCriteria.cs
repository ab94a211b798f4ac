/*
 * Carries the filter settings for a fixed asset report search as plain auto-properties, and
 * ResetAll puts every one of them into a known default.
 */
using System;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.QueryParameters
{
    public class FixedAssetReportSearchCriteria
    {
        /// <summary>
        /// Until ResetAll runs, a new instance holds language defaults: 0 for the ints, false for
        /// the bools, null for the string and entity properties, and DateTime.MinValue for
        /// AsOfDate.
        /// </summary>
        public int ReportFilterCriteriaPK { get; set; }
        public string FilterName {get; set; }
        public int DivisionPK { get; set; }
        public int ReportTypePK { get; set; }

        public bool PublicSearch { get; set; }
        public int UserPK { get; set; }

        public Department Department { get; set; }
        public Division Division { get; set; }
        public MachineCategory MachineCategory { get; set; }
        public MachineType MachineType { get; set; }
        public Site Site { get; set; }
        public WorkCenter WorkCenter { get; set; }
        public MiscellaneousDictionary.FixedAssestDictionaryEnum FixedAssestDictionaryOneEnum { get; set; }
        public MiscellaneousDictionary.FixedAssestDictionaryEnum FixedAssestDictionaryTwoEnum { get; set; }
        public MiscellaneousDictionary.FixedAssestDictionaryEnum FixedAssestDictionaryThreeEnum { get; set; }
        public DateTime AsOfDate { get; set; }
        public bool IncludeFullyDepreciatedAssets { get; set; }

        /// <summary>
        /// Keys become -1 rather than 0, and the entity properties become new empty instances
        /// rather than null, so code reading them after a reset gets objects it can dereference.
        /// </summary>
        public void ResetAll()
        {
            ReportFilterCriteriaPK = -1;
            FilterName = "";
            DivisionPK = -1;
            ReportTypePK = -1;
            PublicSearch = false;
            UserPK = -1;
            Department = new Department();
            Division = new Division();
            MachineCategory = new MachineCategory();
            MachineType = new MachineType();
            Site = new Site();
            WorkCenter = new WorkCenter();
            FixedAssestDictionaryOneEnum = MiscellaneousDictionary.FixedAssestDictionaryEnum.None;
            FixedAssestDictionaryTwoEnum = MiscellaneousDictionary.FixedAssestDictionaryEnum.None;
            FixedAssestDictionaryThreeEnum = MiscellaneousDictionary.FixedAssestDictionaryEnum.None;
            // SqlDateTime.MinValue is the earliest value SQL Server's datetime type accepts,
            // unlike DateTime.MinValue, so this default stays in range if sent as a datetime
            // parameter.
            AsOfDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value; 
            IncludeFullyDepreciatedAssets = false;
        }
    }
}
