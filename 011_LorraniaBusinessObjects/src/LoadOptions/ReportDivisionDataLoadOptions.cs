/*
 * Load options for ReportDivision; its switches default to false and name a chain from
 * ReportDivision to Report, ReportType and ReportGroup, plus the Division.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ReportDivisionDataLoadOptions : BaseDataLoadOptions<ReportDivision>
    {
        public bool ReportLoadWithReportDivision {get;set;}

        public bool ReportTypeLoadWithReport {get;set;}
        public bool ReportGroupLoadWithReportType {get;set;}

        public bool DivisionLoadWithReportDivision {get;set;}
    }
}
