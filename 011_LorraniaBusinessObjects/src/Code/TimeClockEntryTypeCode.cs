/*
 * Fixed string codes "001" through "008" for time clock entry types, starting with an all-types
 * value and then covering double time, holiday, overtime, regular hours, sick leave, time and a
 * half and vacation.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class TimeClockEntryTypeCode
    {
        public const string AllEntryTypes = "001";
        //加倍计时
        public const string DoubleTime = "002";
        //假期
        public const string Holiday = "003";
        //加班
        public const string Overtime = "004";
        //正常工作
        public const string RegularHours = "005";
        //病假
        public const string SickLeave = "006";
        //额外工资
        public const string TimeAndAHalf = "007";
        //假期
        public const string Vacation = "008";
    }
}
