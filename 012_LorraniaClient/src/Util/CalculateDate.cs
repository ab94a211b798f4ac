using System;
using System.Collections.Generic;

using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services.Cache;

namespace Lorrania.Client.Util
{
    public class CalculateDate
    {
        #region Methods
        public static DateTime GetPastDate(DateTime date, int days, LorraniaUserContext user)
        {
            int count = 0;
            
            DateTime defaultDate = date; 
            List<DaysOff> lDaysOff = GetCurrentDaysOff();
            DaysOff curDaysOff = null;

            bool workCalendar = CheckForWorkDays(user);

            //Decrement the start date
            for (int x = 1; x <= days; x++)
            {
                count++;
                if (count == 1000)
                {
                    return defaultDate; 
                }

                if (workCalendar)
                {
                    curDaysOff = GetDayOff(lDaysOff, date);    
                }

                switch (date.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (!workCalendar)
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDaySunday == true && curDaysOff==null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Monday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;
                            
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayMonday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Tuesday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayTuesday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Wednesday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayWednesday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1); 
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Thursday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayThursday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Friday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayFriday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(-1);
                            continue;

                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }
                        

                    case DayOfWeek.Saturday:
                        if (!workCalendar)
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDaySaturday == true && curDaysOff == null)
                        {
                            if (x!=days)
                            {
                                date = date.AddDays(-1);
                            }
                            
                        }
                        else
                        {
                            date = date.AddDays(-1);
                            x--;
                            break;
                        }
                        break;
                }

            }

            if (date < System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                date = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

            return date;
            
            }

        public static DateTime GetFutureDate(DateTime date, int days, LorraniaUserContext user)
        {
            int count = 0;
            DateTime defaultDate = date; 
            List<DaysOff> lDaysOff = GetCurrentDaysOff();
            DaysOff curDaysOff = null;

            bool workCalendar = CheckForWorkDays(user);

            //Increment the start date
            for (int x = 0; x <= days; x++)
            {
                count++;

                if (workCalendar)
                {
                    curDaysOff = GetDayOff(lDaysOff, date);
                }

                if (count == 1000)
                {
                    return defaultDate; 
                }

                switch (date.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (!workCalendar)
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDaySunday == true && curDaysOff==null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue; 
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Monday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayMonday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Tuesday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayTuesday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Wednesday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayWednesday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Thursday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayThursday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Friday:
                        if (!workCalendar)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDayFriday == true && curDaysOff == null)
                        {
                            if (x == days)
                            {
                                continue;
                            }
                            date = date.AddDays(1);
                            continue;
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }

                    case DayOfWeek.Saturday:
                        if (!workCalendar)
                        {
                            date = date.AddDays(1);
                            x--;
                            break;
                        }
                        if (user.CurrentDivision.DivisionParameter.WorkDaySaturday == true && curDaysOff == null)
                        {
                            if (x != days)
                            {
                                date = date.AddDays(1);
                            }
                        }
                        else
                        {
                            date = date.AddDays(1);
                            x--;
                            break; 
                        }
                        break;
                }

            }

            return date;

        }

        public static List<DaysOff> GetCurrentDaysOff()
        {
            var results = new List<DaysOff>();
            

            DateTime dtnow = DateTime.Today;
            int currentDay = dtnow.DayOfYear;
            
            DateTime beginnigDate = dtnow.AddDays(-currentDay + 1);
       
            DateTime endingDate = dtnow.AddDays(365-currentDay);

            bool isLeapYear = DateTime.IsLeapYear(dtnow.Year);
            if (isLeapYear)
                endingDate = endingDate.AddDays(1);

            results = CachedData.DaysOffFromCurrentDivisionList.Where(dol => dol.Yearly || (dol.Date >= beginnigDate && dol.Date <= endingDate)).ToList();

            return results;
        }

        private static bool CheckForWorkDays(LorraniaUserContext user)
        {
            if (user.CurrentDivision == null)
            {
                return false;
            }

            if (user.CurrentDivision.DivisionParameter == null)
            {
                return false;
            }

            if (user.CurrentDivision.DivisionParameter.WorkDaySunday != true && user.CurrentDivision.DivisionParameter.WorkDayMonday != true && user.CurrentDivision.DivisionParameter.WorkDayTuesday != true && user.CurrentDivision.DivisionParameter.WorkDayWednesday != true && user.CurrentDivision.DivisionParameter.WorkDayThursday != true && user.CurrentDivision.DivisionParameter.WorkDayFriday != true && user.CurrentDivision.DivisionParameter.WorkDaySaturday != true)
            {
                return false; 
            }

            return true; 
        }

        public static DateTime ConvertWorkOrderSchedulingDates(DateTime date, int days, LorraniaUserContext context)
        {
            date = date.AddDays(-days);

            if (context.CurrentDivision != null && context.CurrentDivision.DivisionParameter != null)
            {
                if (CheckForWorkDays(context))
                {
                    bool sw = false;

                    while (sw == false)
                    {
                        
                        switch (date.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:
                                if (context.CurrentDivision.DivisionParameter.WorkDaySunday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Monday:
                                if (context.CurrentDivision.DivisionParameter.WorkDayMonday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Tuesday:
                                if (context.CurrentDivision.DivisionParameter.WorkDayTuesday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Wednesday:
                                if (context.CurrentDivision.DivisionParameter.WorkDayWednesday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Thursday:
                                if (context.CurrentDivision.DivisionParameter.WorkDayThursday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Friday:
                                if (context.CurrentDivision.DivisionParameter.WorkDayFriday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;

                            case DayOfWeek.Saturday:
                                if (context.CurrentDivision.DivisionParameter.WorkDaySaturday == true)
                                {
                                    sw = true;
                                }
                                else
                                {
                                    date = date.AddDays(-1);
                                }
                                break;
                        }
                    }
                }
            }
            return date;
        }

        private static DaysOff GetDayOff(List<DaysOff> daysOffList, DateTime d)
        {
            return daysOffList.Where(dof => (dof.Date == d || (dof.Yearly == true && dof.Date.Month == d.Month && dof.Date.Day == d.Day))).FirstOrDefault();
        }
        #endregion

    }
}
