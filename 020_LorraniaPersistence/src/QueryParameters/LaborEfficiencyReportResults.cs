/*
 * Holds one flat row of a labor efficiency report. It carries who and where the hours belong to,
 * the hour totals and estimates, and up to thirty period columns, each with a text heading and a
 * decimal value. The class only carries data and has no logic.
 */
using System;

namespace Lorrania.Persistence.QueryParameters
{
    public class LaborEfficiencyReportResults
    {
        /// <summary>
        /// Grouping text for the row; any of these strings stays null when it is not assigned.
        /// </summary>
        public string Department { get; set; }
        public string WorkCenter { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string WorkOrderTypeOfHour { get; set; }
        public string Period { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Hour figures are decimal, and unset values default to 0, so a missing estimate reads as
        /// zero rather than as absent.
        /// </summary>
        public decimal Hours { get; set; }
        public decimal EstRunTime { get; set; }
        public decimal EstSetUpTime { get; set; }
        /// <summary>
        /// Percentage is stored as given; nothing here derives it from Hours and the estimates or
        /// keeps them consistent.
        /// </summary>
        public decimal Percentage { get; set; }
        /// <summary>
        /// There are thirty fixed heading slots: a report with more periods has nowhere to put the
        /// rest, and unused headings stay null.
        /// </summary>
        public string PeriodHeading1 { get; set; }
        public string PeriodHeading2 { get; set; }
        public string PeriodHeading3 { get; set; }
        public string PeriodHeading4 { get; set; }
        public string PeriodHeading5 { get; set; }
        public string PeriodHeading6 { get; set; }
        public string PeriodHeading7 { get; set; }
        public string PeriodHeading8 { get; set; }
        public string PeriodHeading9 { get; set; }
        public string PeriodHeading10 { get; set; }
        public string PeriodHeading11 { get; set; }
        public string PeriodHeading12 { get; set; }
        public string PeriodHeading13 { get; set; }
        public string PeriodHeading14 { get; set; }
        public string PeriodHeading15 { get; set; }
        public string PeriodHeading16 { get; set; }
        public string PeriodHeading17 { get; set; }
        public string PeriodHeading18 { get; set; }
        public string PeriodHeading19 { get; set; }
        public string PeriodHeading20 { get; set; }
        public string PeriodHeading21 { get; set; }
        public string PeriodHeading22 { get; set; }
        public string PeriodHeading23 { get; set; }
        public string PeriodHeading24 { get; set; }
        public string PeriodHeading25 { get; set; }
        public string PeriodHeading26 { get; set; }
        public string PeriodHeading27 { get; set; }
        public string PeriodHeading28 { get; set; }
        public string PeriodHeading29 { get; set; }
        public string PeriodHeading30 { get; set; }
        /// <summary>
        /// Period values line up with headings only by the number in their names, such as Period3
        /// with PeriodHeading3. Nothing in the class ties them together, and unused slots read as
        /// 0, so a zero value may mean either no hours or no period.
        /// </summary>
        public decimal Period1 { get; set; }
        public decimal Period2 { get; set; }
        public decimal Period3 { get; set; }
        public decimal Period4 { get; set; }
        public decimal Period5 { get; set; }
        public decimal Period6 { get; set; }
        public decimal Period7 { get; set; }
        public decimal Period8 { get; set; }
        public decimal Period9 { get; set; }
        public decimal Period10 { get; set; }
        public decimal Period11 { get; set; }
        public decimal Period12 { get; set; }
        public decimal Period13 { get; set; }
        public decimal Period14 { get; set; }
        public decimal Period15 { get; set; }
        public decimal Period16 { get; set; }
        public decimal Period17 { get; set; }
        public decimal Period18 { get; set; }
        public decimal Period19 { get; set; }
        public decimal Period20 { get; set; }
        public decimal Period21 { get; set; }
        public decimal Period22 { get; set; }
        public decimal Period23 { get; set; }
        public decimal Period24 { get; set; }
        public decimal Period25 { get; set; }
        public decimal Period26 { get; set; }
        public decimal Period27 { get; set; }
        public decimal Period28 { get; set; }
        public decimal Period29 { get; set; }
        public decimal Period30 { get; set; }
    }
}
