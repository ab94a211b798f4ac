/*
 * Plain data row for an attendance report: an employee's id, name, shift, department and four
 * integer attendance tallies.
 */
using System;

namespace Lorrania.TimeClock.Report
{
    public class EmployeeAttendance
    {
        public Int32 EmployeeID { get; set; }
        public String EmployeeName { get; set; }
        public String Shift { get; set; }
        public String Department { get; set; }

        public Int32 Absent { get; set; }
        public Int32 Late { get; set; }
        public Int32 LateFromLunch { get; set; }
        public Int32 LeftEarly { get; set; }
    }
}
