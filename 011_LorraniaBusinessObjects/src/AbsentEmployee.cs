/*
 * Holds one employee's attendance for a date from time-clock data: shift start, clock and lunch
 * punches as text, flags for absent, late, late lunch and left early, and the minutes for each.
 * Two read-only properties derive display text from the stored values and are recomputed on every
 * read. PhoneCombine merges the two phone numbers, and Status turns the flags into one summary
 * string.
 */
using System;

namespace Lorrania.BusinessObjects
{
    public class AbsentEmployee
    {
        public DateTime Date { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string Department { get; set; }
        public string Shift { get; set; }
        public string ShiftInTime { get; set; }
        public string ClockInTime { get; set; }
        public string LunchOutTime { get; set; }
        public string LunchInTime { get; set; }
        public string ClockOutTime { get; set; }
        public bool IsLate { get; set; }
        public bool IsLateLunch { get; set; }
        public bool IsAbsent { get; set; }
        public bool IsLeftEarly { get; set; }
        public decimal LateLengthMin { get; set; }
        public decimal LateLunchMin { get; set; }
        public decimal LeftEarlyMin { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        /// <summary>
        /// Only null counts as missing: "555" and "777" give "555 Or 777", one number alone is
        /// returned as is, neither gives "". An empty Phone1 with Phone2 set still yields a leading
        /// " Or ".
        /// </summary>
        public string PhoneCombine
        {
            get 
            {
                if(Phone1 != null && Phone2 != null)
                    return Phone1 + " Or " + Phone2;
                else if (Phone1 != null)
                    return Phone1;
                else if (Phone2 != null)
                    return Phone2;
                return "";
            }
        }
        /// <summary>
        /// IsAbsent overrides every other flag. Otherwise the set flags are joined in fixed order
        /// Late, Lunch, Left Early: IsLate and IsLeftEarly give "Late/Left Early", and no flags
        /// give "".
        /// </summary>
        public string Status
        {
            get
            {
                if (IsAbsent)
                {
                    return "Absent";
                }
                else
                {
                    // First makes the slash appear only between parts, never before the first one.
                    bool First = true;
                    String Msg = "";

                    if (IsLate)
                    {
                        if (!First)
                            Msg += "/";
                        First = false;
                        Msg += "Late";
                    }
                    if (IsLateLunch)
                    {
                        if (!First)
                            Msg += "/";
                        First = false;
                        Msg += "Lunch";
                    }
                    if (IsLeftEarly)
                    {
                        if (!First)
                            Msg += "/";
                        First = false;
                        Msg += "Left Early";
                    }

                    return Msg;
                }
            }
        }
    }

}
