/*
 * Builds and caches a static map from the two schedule resource exception types, Adjust and
 * Exclude, to display text looked up in the GUI language resources by section and key.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public class ScheduleResourceExceptionTypeDictionary
    {
        private static Dictionary<ScheduleResourceExceptionType, string> _scheduleResourceExceptionTypes;

        public static Dictionary<ScheduleResourceExceptionType, string> ScheduleResourceTypeList
        {
            get
            {
                // Filled on first read only. The strings are fetched from the GUI language active
                // at that moment and kept for the life of the process, so a later language change
                // does not reach them.
                if (ScheduleResourceExceptionTypeDictionary._scheduleResourceExceptionTypes == null)
                {
                    ScheduleResourceExceptionTypeDictionary._scheduleResourceExceptionTypes = new Dictionary<ScheduleResourceExceptionType, string>();
                    ScheduleResourceExceptionTypeDictionary._scheduleResourceExceptionTypes.Add(ScheduleResourceExceptionType.Adjust, LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionTypeDictionary",  "Adjust"));
                    ScheduleResourceExceptionTypeDictionary._scheduleResourceExceptionTypes.Add(ScheduleResourceExceptionType.Exclude, LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionTypeDictionary", "Exclude"));
                }
                return ScheduleResourceExceptionTypeDictionary._scheduleResourceExceptionTypes;
            }
        }
    }
}
