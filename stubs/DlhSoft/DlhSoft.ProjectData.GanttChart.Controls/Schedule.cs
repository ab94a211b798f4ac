/*
 * Stand-in for the working-time classes (namespace DlhSoft.Windows.Data) of the DlhSoft Gantt
 * chart library (not served by any registry): a Schedule asks its DayScheduleProvider for the
 * working intervals of each day and moves a time onto the next working time.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DlhSoft.Windows.Data
{
    public class TimeInterval
    {
        public TimeInterval(DateTime start, TimeSpan duration)
        {
            Start = start;
            Duration = duration;
        }

        internal DateTime Start { get; private set; }
        internal TimeSpan Duration { get; private set; }
    }

    public class TimeIntervalCollection : Collection<TimeInterval>
    {
    }

    /// <summary>Gives the working intervals of a day (its date at midnight); null for a day off.</summary>
    public class DayScheduleProvider
    {
        private readonly Func<DateTime, TimeIntervalCollection> _getIntervals;

        public DayScheduleProvider(Func<DateTime, TimeIntervalCollection> getIntervals)
        {
            _getIntervals = getIntervals;
        }

        internal TimeIntervalCollection GetIntervals(DateTime date)
        {
            return _getIntervals(date);
        }
    }

    public class Schedule
    {
        // A schedule without working time within a year leaves times where they are.
        private const int DaysSearched = 366;

        private readonly string _name;
        private readonly DayScheduleProvider _provider;

        public Schedule(string name, DayScheduleProvider provider)
        {
            _name = name;
            _provider = provider;
        }

        /// <summary>
        /// The time itself when it lies in a working interval, else the start of the next one.
        /// </summary>
        public DateTime GetNextWorkTime(DateTime dateTime)
        {
            for (int day = 0; day <= DaysSearched; day++)
            {
                TimeIntervalCollection intervals = _provider.GetIntervals(dateTime.Date.AddDays(day));
                if (intervals == null)
                    continue;
                foreach (TimeInterval interval in intervals.OrderBy(i => i.Start))
                {
                    if (dateTime < interval.Start)
                        return interval.Start;
                    if (dateTime < interval.Start + interval.Duration)
                        return dateTime;
                }
            }
            return dateTime;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
