/*
 * Provides static helpers for reading and writing iCalendar text. They fold long lines and unfold
 * continuation lines, escape text values, and format and parse date-time, date and duration
 * values. They also write a complete VEVENT with an optional VALARM and recurrence rule, and read
 * a VALARM back into an appointment. Writers emit one property per line, so folding is a separate
 * pass over a finished stream. WriteCalendarFooter closes the calendar with END:VCALENDAR and
 * flushes.
 */
namespace C1.C1Schedule
{
	using System;
	using System.IO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;





    internal static class CalendarFormat
    {
        #region Static helper functions
        /// <summary>
        /// Both streams are rewound first. Any line longer than 75 characters is split into its
        /// first 74 characters plus a continuation line that starts with a space. Example: a
        /// 100-character line becomes 74 characters and then a space followed by the other 26. The
        /// writer is flushed but not disposed, so dest stays open.
        /// </summary>
        internal static void FoldLines(Stream source, Stream dest)
        {
            StreamWriter sw = new StreamWriter(dest);
            StreamReader sr = new StreamReader(source);

            source.Position = 0;
            dest.Position = 0;

            string s;
            
            while ((s = sr.ReadLine()) != null)
            {
                while (s.Length > 75)
                {
                    sw.WriteLine(s.Substring(0, 74));
                    s = " " + s.Substring(74);

                }
                sw.WriteLine(s);
                
            }

            sw.Flush();
        }


        /// <summary>
        /// Only CRLF followed by a space or a tab is treated as a fold, and it is removed to join
        /// the continuation line. dest is rewound afterwards so it can be read straight away.
        /// </summary>
        internal static void UnfoldLines(Stream source, Stream dest)
        {
            StreamWriter sw = new StreamWriter(dest);
            StreamReader sr = new StreamReader(source);

            source.Position = 0;
            dest.Position = 0;

            string s = sr.ReadToEnd();
            s = s.Replace("\r\n ", "");
            s = s.Replace("\r\n\t", "");
            sw.Write(s);

            sw.Flush();
            dest.Position = 0;
        }

        internal static void WriteCalendarFooter(StreamWriter sw)
        {
            sw.WriteLine("END:VCALENDAR");
			sw.Flush();
        }

        /// <summary>
        /// Backslashes are doubled first so the backslashes added later are not doubled again.
        /// Example: a,b;c becomes a\,b\;c. Line breaks become the two-character sequences \n and
        /// \r.
        /// </summary>
        internal static string EscapeText(string s)
        {
            string tempS = s.Replace("\\", "\\\\").Replace(",", "\\,");
            tempS = tempS.Replace(";", "\\;");
            tempS = tempS.Replace("\n", "\\n");
            tempS = tempS.Replace("\r", "\\r");
            return tempS;
        }

        /// <summary>
        /// Whole days come from TotalDays, and the remainder always appears as hours, minutes and
        /// seconds. Milliseconds are dropped. Example: minus 15 minutes gives -PT0H15M0S, and 1 day
        /// 2 hours gives P1DT2H0M0S.
        /// </summary>
        internal static string FormatDuration(TimeSpan ts)
        {
            string result = "";
            bool negativeness = (ts.Duration() != ts);
            if(negativeness)
            {
                ts = ts.Duration();
                result += "-";
            }

            result += "P";
            if (ts.TotalDays >= 1)
            {
                result += (int)ts.TotalDays + "D";
            }

            result += "T" + ts.Hours + "H" + ts.Minutes + "M" + ts.Seconds + "S";

            return result;
        }




        internal static string FormatDateValue(DateTime dt)
        {
            
            return "VALUE=DATE:" + dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            
        }

        /// <summary>
        /// ToUniversalTime treats a value of unspecified kind as local time.
        /// </summary>
        internal static string FormatUtcDateTime(DateTime dt)
        {
            DateTime temp = dt.ToUniversalTime();
            return FormatDateTimeValue(temp) + "Z";
        }

        internal static string FormatDateTimeValue(DateTime dt)
        {
			return  dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "T" + dt.ToString("HHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads fixed positions: year 0-3, month 4-5, day 6-7, and, when a T is present, hour
        /// 9-10, minute 11-12 and second 13-14. Input shorter than eight characters throws from
        /// Substring, and out-of-range values throw from the DateTime constructor. A trailing Z
        /// means UTC, which is converted to local time. Otherwise a TZID parameter is looked up
        /// first in the Outlook zone table and then through TimeZoneInfo. It returns false with
        /// MinValue when a field is not numeric.
        /// </summary>
        internal static bool ParseDateTime(string s, string param, out DateTime result)
        {
			s = s.ToUpper().Trim();
            
            int  year = 0, month = 0, day = 0, hour = 0, min = 0, sec = 0;
            result = DateTime.MinValue;
            if(!int.TryParse(s.Substring(0,4), out year))
            {
                return false;
            }
            if (!int.TryParse(s.Substring(4, 2), out month))
            {
                return false;
            }
            if (!int.TryParse(s.Substring(6, 2), out day))
            {
                return false;
            }
            if (s.Contains("T"))
            {
                if (!int.TryParse(s.Substring(9, 2), out hour))
                {
                    return false;
                }
                if (!int.TryParse(s.Substring(11, 2), out min))
                {
                    return false;
                }
                // When a time part is present, seconds are required: a time with only hours and
                // minutes returns false.
                if (s.Length <= 13 || !int.TryParse(s.Substring(13, 2), out sec))
                {
                    return false;
                }
            }

            if (s.EndsWith("Z"))
            {
                result = new DateTime(year, month, day, hour, min, sec, DateTimeKind.Utc).ToLocalTime();
            }
            else
            {
                result = new DateTime(year, month, day, hour, min, sec, DateTimeKind.Local);
                if (param.Contains("TZID="))
                {
                    param = param.Substring(param.IndexOf('=') + 1);
                    if (AppointmentStorage.__OutlookTzRefference.ContainsKey(param))
                    {
                        result = AppointmentStorage.__OutlookTzRefference[param].ConvertDateTimeToLocal(result);
                    }
                    else
                    {
                        TimeZoneInfo tzi = TimeZoneInfo.GetTimeZone(param);
                        if (tzi != null)
                        {
                            result = tzi.ToUniversalTime(result).ToLocalTime();
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Everything up to and including the P is discarded. Weeks and days are then summed and
        /// hours, minutes and seconds read after the T. A part that fails to parse counts as zero,
        /// and the method always returns true. Example: P1W2DT3H gives 9 days and 3 hours.
        /// </summary>
        internal static bool ParseDuration(string s, out TimeSpan result)
        {

            s = s.Trim().ToUpper();
            s = s.Substring(s.IndexOf('P')+1);
                        
            int totalDays = 0, hours = 0, minutes = 0, seconds = 0, temp = 0, i = 0;

            if (s.Contains("W"))
            {
                i = s.IndexOf('W');
                if(int.TryParse(s.Substring(0, i), out temp))
                {
                    totalDays = temp * 7;
                    
                }
                s = s.Substring(i + 1);
            }
            if (s.Contains("D"))
            {
                i = s.IndexOf('D');
                if (int.TryParse(s.Substring(0, i), out temp))
                {
                    totalDays += temp;
                }
                s = s.Substring(i + 1); 
            }
            
            // If there is no T, IndexOf returns -1 and the whole remainder is kept. M is only
            // looked for after this point, so it is read as minutes.
            s = s.Substring(s.IndexOf('T')+1);
            
            if (s.Contains("H"))
            {
                i = s.IndexOf('H');
                if (int.TryParse(s.Substring(0, i), out temp))
                {
                    hours = temp;
                }
                s = s.Substring(i + 1);
            }

            
            if (s.Contains("M"))
            {
                i = s.IndexOf('M');
                if (int.TryParse(s.Substring(0, i), out temp))
                {
                    minutes = temp;
                }
                s = s.Substring(i + 1);
            }
            if (s.Contains("S"))
            {
                i = s.IndexOf('S');
                if (int.TryParse(s.Substring(0, i), out temp))
                {
                    seconds = temp;
                }
            }
             
            result = new TimeSpan(totalDays, hours, minutes, seconds);
            return true;
        }

        
        /// <summary>
        /// Every comma-separated value is parsed with the same parameter text. Values that fail are
        /// skipped, but the method then returns false while still keeping the ones that parsed.
        /// </summary>
        static internal bool ParseDateTimeList(string s, List<DateTime> result, string param)
        {
            bool b = true;
           
            string[] dates = s.Split(',');
            DateTime dt;
            foreach(string str in dates)
            {
                if (ParseDateTime(str, param, out dt))
                {
                    result.Add(dt);
                }
                else
                {
                    b = false;
                }
            }

            return b;
        }

		/// <summary>
		/// A recurring master is written with the pattern's start date combined with the
		/// appointment's time of day, and its end is that start plus the duration. All-day events
		/// use date values and others use UTC date-times. Lines are written unfolded, category and
		/// resource names are joined with commas, and the trailing comma is trimmed.
		/// </summary>
		internal static void WriteEvent(StreamWriter sw, Appointment apt)
		{
			sw.WriteLine("BEGIN:VEVENT");
			sw.WriteLine("UID:" + apt.Id + "@calendar.example");
            DateTime startDT = apt.Start;
            DateTime endDT = apt.End;
            if (apt.RecurrenceState == RecurrenceStateEnum.Master)
            {
                DateTime dt = apt.GetRecurrencePattern().PatternStartDate;
                startDT = dt.Date.Add(apt.Start.TimeOfDay);
                endDT = startDT.Add(apt.Duration);
            }
            if (apt.AllDayEvent)
            {
                sw.WriteLine("DTSTART;" + FormatDateValue(startDT));
                sw.WriteLine("DTEND;" + FormatDateValue(endDT));
            }
            else
            {
                sw.WriteLine("DTSTART:" + FormatUtcDateTime(startDT));
                sw.WriteLine("DTEND:" + FormatUtcDateTime(endDT));
                
            }
			string temp;

			sw.WriteLine("SEQUENCE:0");

			if(!String.IsNullOrEmpty(apt.Body))
			{
				sw.WriteLine("DESCRIPTION:" + EscapeText((apt.Body)));	
			}

			if(!String.IsNullOrEmpty(apt.Subject))
			{
				sw.WriteLine("SUMMARY:" + EscapeText(apt.Subject));
			}
			
			if(apt.Private)
			{
				sw.WriteLine("CLASS:PRIVATE");
			}
			else
			{
				sw.WriteLine("CLASS:PUBLIC");				
			}

            //Categories, Status, Resources
			if(apt.Categories.Count > 0)
			{
				temp = "CATEGORIES:";
				foreach(Category cat in apt.Categories)
				{
					temp += cat.Text + ",";
				}
				sw.WriteLine(temp.Substring(0, temp.Length-1));
			}

			if(apt.Resources.Count > 0)
			{
				temp = "RESOURCES:";
				foreach(Resource res in apt.Resources)
				{
					temp += res.Text + ",";
				}
				sw.WriteLine(temp.Substring(0, temp.Length-1));
			}
			if(!String.IsNullOrEmpty(apt.Location))
			{
					sw.WriteLine("LOCATION:" + EscapeText(apt.Location));
			}

			
			// High maps to 1, Normal to 5 and Low to 9. Any other importance value writes no
			// PRIORITY line.
			switch(apt.Importance)
			{
				case ImportanceEnum.High:
                    sw.WriteLine("PRIORITY:" + (1).ToString());
					break;
				case ImportanceEnum.Low:
                    sw.WriteLine("PRIORITY:" + (9).ToString());
					break;
				case ImportanceEnum.Normal:
                    sw.WriteLine("PRIORITY:" + (5).ToString());
					break;
			}

			sw.WriteLine("STATUS:" + apt.BusyStatus.Text);
			// Only a busy status type blocks time; every other status is written as transparent.
			if(apt.BusyStatus.StatusType == StatusEnum.Busy)
			{
				sw.WriteLine("TRANSP:OPAQUE");
			}
			else
			{
				sw.WriteLine("TRANSP:TRANSPARENT");
			}

			foreach(Contact con in apt.Links)
			{
				sw.WriteLine("CONTACT:" + con.Text);
			}
			
			if (apt.ReminderSet)
			{
				//BEGIN ALARM
				WriteAlarm(sw, apt);
			}
			if (apt.IsRecurring)
			{
				RecurringRule.ExportRuleToStream(sw, apt.GetRecurrencePattern());
			}

			sw.WriteLine("DTSTAMP:" + FormatUtcDateTime(DateTime.UtcNow));

			sw.WriteLine("END:VEVENT");
		}

		/// <summary>
		/// The trigger is the negated reminder lead time, so 15 minutes before the start is written
		/// as -PT0H15M0S. Audio alarms get no DESCRIPTION, while display alarms use the subject, or
		/// empty text when the subject is null.
		/// </summary>
		internal static void WriteAlarm(StreamWriter sw, Appointment apt)
		{
			//BEGIN ALARM
			sw.WriteLine("BEGIN:VALARM");
			if (apt.ReminderPlaySound)
			{
				sw.WriteLine("ACTION:AUDIO");
					
			}
			else
			{
				sw.WriteLine("ACTION:DISPLAY");
				sw.WriteLine("DESCRIPTION:" + EscapeText(apt.Subject ?? String.Empty));
			}
			sw.WriteLine("TRIGGER:" + FormatDuration(apt.ReminderTimeBeforeStart.Negate()));
			sw.WriteLine("END:VALARM");
		}

		
		/// <summary>
		/// Creates the reminder up front, then reads lines until END:VALARM and returns true there.
		/// It returns false if the stream ends first or if a non-empty line has no colon. Any
		/// parameters after a semicolon in the property name are ignored, and only the text between
		/// the first and second colon is used as the value.
		/// </summary>
		internal static bool ReadAlarm(StreamReader sr, Appointment apt)
		{
			apt.CreateReminder();

			string s = sr.ReadLine();
			while (s != null)
			{
				if (s.Length > 0)
				{
					String[] parserer = s.Split(':');
					if (parserer.Length < 2)
					{
						return false;
					}
					switch (parserer[0].Split(';')[0].ToUpper())
					{
						case "ACTION":
							if (parserer[1].ToUpper().Contains("AUDIO"))
							{
								// This only ever sets the flag to true; an ACTION other than audio
								// leaves it as it was.
								apt.ReminderPlaySound = true;
							}							
							break;
						case "TRIGGER":
							TimeSpan ts;
							// The duration parser's result is not checked, and it always returns
							// true.
							CalendarFormat.ParseDuration(parserer[1], out ts);
							apt.ReminderTimeBeforeStart = ts;
							break;
						case "END":
							if (parserer[1].ToUpper().Contains("VALARM"))
							{
								return true;
							}
							break;
						default:
							break;
					}
				}

				s = sr.ReadLine();
			}

			return false;
		}

        #endregion Static helper functions

    }
}
