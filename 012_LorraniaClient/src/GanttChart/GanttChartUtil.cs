/*
 * Turns schedule data into DlhSoft Gantt chart Schedule objects whose working time is computed per
 * day by a DayScheduleProvider callback. For a ScheduleResource, the callback first looks for an
 * exception on the requested date and only then falls back to that weekday's enabled flag, start
 * minute and duration. Each working day yields a single interval, and days with no applicable rule
 * yield null. DefaultSchedule covers every day almost completely.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using DlhSoft.Windows.Data;
using Schedule = DlhSoft.Windows.Data.Schedule;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.GanttChart
{
    public class GanttChartUtil
    {
        /// <summary>
        /// The callback captures scheduleResource, so edits made to the resource or its exception
        /// list after this call are seen the next time the schedule asks about a date.
        /// </summary>
        public static Schedule CreateScheduleFromScheduleResource(ScheduleResource scheduleResource)
        {
            return new Schedule(scheduleResource.Description,
                new DayScheduleProvider(date =>
                {
                    #region ScheduleResource Exception: Override
                    // Exceptions override the weekly pattern. The first exception on the date
                    // whose type is Adjust or Exclude decides the result. An exception of any
                    // other type is passed over and the search goes on.
                    foreach (var ex in scheduleResource.ScheduleResourceExceptionList)
                    {
                        // ExceptionDate is truncated to midnight before it is compared, so a match
                        // happens only when the requested date also carries no time of day.
                        if (ex.ExceptionDate.Date == date)
                        {
                            if (ex.ScheduleResourceExceptionType == ScheduleResourceExceptionType.Adjust)
                            {
                                var timeIntervalCollection = new TimeIntervalCollection();
                                // The adjusted interval starts at ExceptionDate itself, including
                                // its time of day, not at the weekday start minute. For example,
                                // 09:30 with DurationMinute 120 gives 09:30–11:30.
                                timeIntervalCollection.Add(new TimeInterval(ex.ExceptionDate, new TimeSpan(0, ex.DurationMinute, 0)));
                                return timeIntervalCollection;
                            }
                            else if (ex.ScheduleResourceExceptionType == ScheduleResourceExceptionType.Exclude)
                            {
                                // An Exclude exception gives the date no working interval, even
                                // when its weekday is enabled.
                                return null;
                            }
                        }
                    }
                    #endregion

                    #region Monday
                    // Only one weekday block can match a given date, so the order of these blocks
                    // does not change the result.
                    if (date.DayOfWeek == DayOfWeek.Monday && scheduleResource.MondayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        // The start is midnight plus the start minutes, and TimeSpan(0, minutes,
                        // 0) carries overflow into hours. For example, start 480 with duration 540
                        // gives 08:00–17:00.
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.MondayStartTimeMinute), new TimeSpan(0, scheduleResource.MondayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Tuesday
                    if (date.DayOfWeek == DayOfWeek.Tuesday && scheduleResource.TuesdayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.TuesdayStartTimeMinute), new TimeSpan(0, scheduleResource.TuesdayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Wednesday
                    if (date.DayOfWeek == DayOfWeek.Wednesday && scheduleResource.WednesdayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.WednesdayStartTimeMinute), new TimeSpan(0, scheduleResource.WednesdayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Thursday
                    if (date.DayOfWeek == DayOfWeek.Thursday && scheduleResource.ThursdayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.ThursdayStartTimeMinute), new TimeSpan(0, scheduleResource.ThursdayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Friday
                    if (date.DayOfWeek == DayOfWeek.Friday && scheduleResource.FridayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.FridayStartTimeMinute), new TimeSpan(0, scheduleResource.FridayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Saturday
                    if (date.DayOfWeek == DayOfWeek.Saturday && scheduleResource.SaturdayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.SaturdayStartTimeMinute), new TimeSpan(0, scheduleResource.SaturdayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    #region Sunday
                    if (date.DayOfWeek == DayOfWeek.Sunday && scheduleResource.SundayEnabled)
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        timeIntervalCollection.Add(new TimeInterval(date.AddMinutes(scheduleResource.SundayStartTimeMinute), new TimeSpan(0, scheduleResource.SundayDurationMinute, 0)));
                        return timeIntervalCollection;
                    }
                    #endregion

                    // A disabled weekday with no matching exception has no working interval.
                    return null;
                })
            );
        }

        /// <summary>
        /// Each read builds a new Schedule instance.
        /// </summary>
        public static Schedule DefaultSchedule
        {
            get
            {
                return new Schedule("All",
                    new DayScheduleProvider(date =>
                    {
                        var timeIntervalCollection = new TimeIntervalCollection();
                        // Adding a zero TimeSpan leaves the date at midnight, so every day runs
                        // from 00:00:00 to 23:59:59, one second short of a full day.
                        timeIntervalCollection.Add(new TimeInterval(date.Add(new TimeSpan(0, 0, 0)), new TimeSpan(23, 59, 59)));
                        return timeIntervalCollection;
                    })
                );
            }
        }
    }
}
