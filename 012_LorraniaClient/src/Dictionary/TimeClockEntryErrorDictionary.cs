/*
 * Builds, on first access, a static map from each TimeClockEntryError value to its localized
 * message and returns that same instance on every later read. Each text is looked up through
 * LorraniaGUILanguage in the "TimeClockEntryErrors" section, with a key equal to the enum member's
 * name.
 */
using System.Collections.Generic;
using Lorrania.Services;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public class TimeClockEntryErrorDictionary
    {
        /// <summary>
        /// Null until TimeClockEntryErrorList is first read.
        /// </summary>
        private static Dictionary<TimeClockDictionary.TimeClockEntryError, string> _errors;

        public static Dictionary<TimeClockDictionary.TimeClockEntryError, string> TimeClockEntryErrorList
        {
            get
            {
                // Texts are resolved only here, so a later change of GUI language is not reflected
                // in the cached messages.
                if (_errors == null)
                {
                    _errors = new Dictionary<TimeClockDictionary.TimeClockEntryError, string>();
                    // Dictionary.Add throws on a duplicate key, so each enum value may appear only
                    // once; an enum member with no line here is absent, and indexing the map with
                    // it throws KeyNotFoundException.
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NoError, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NoError"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NotClockedIn, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NotClockedIn"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NotClockedOut, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NotClockedOut"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NotLunchOut, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NotLunchOut"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NotLunchIn, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NotLunchIn"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.AlreadyClockedIn, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "AlreadyClockedIn"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.AlreadyClockedOut, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "AlreadyClockedOut"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.AlreadyLunchOut, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "AlreadyLunchOut"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.AlreadyLunchIn, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "AlreadyLunchIn"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NoRegularHourType, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NoRegularHourType"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.DatabaseError, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "DatabaseError"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NoShift, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NoShift"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NoTimeCard, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NoTimeCard"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.OverMaxTime, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "OverMaxTime"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.NonWorkDay, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "NonWorkDay"));
                    _errors.Add(TimeClockDictionary.TimeClockEntryError.ShiftNotStarted, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "ShiftNotStarted"));
                     _errors.Add(TimeClockDictionary.TimeClockEntryError.ClockedIntoJob, Resources.LorraniaGUILanguage.GetGUIText("TimeClockEntryErrors", "ClockedIntoJob"));
                }
                // Callers get the shared instance itself, so any change they make to it is seen by
                // every later reader.
                return _errors;
            }
        }

    }
}
