/*
 * Lazily builds a lookup from each of six scheduling options to its localized display text, read
 * from the SchedulingOptionsDictionary section by option name. The first read fills the
 * dictionary, and every later read returns that same instance. The texts are therefore looked up
 * once and not refreshed afterwards.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public static class SchedulingOptionsDictionary
    {
        /// <summary>
        /// This stays null until the first read of GetItems. After that, the cached dictionary is
        /// returned to every caller, so a change one caller makes is seen by all.
        /// </summary>
        private static Dictionary<MiscellaneousDictionary.SchedulingOptionsEnum, string> _getItems = null;

        public static Dictionary<MiscellaneousDictionary.SchedulingOptionsEnum, string> GetItems
        {
            get
            {
                if (_getItems == null)
                {
                    // Dictionary.Add throws on a duplicate key, so each option can be listed only
                    // once.
                    _getItems = new Dictionary<MiscellaneousDictionary.SchedulingOptionsEnum, string>();
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.ForwardSchedule, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "ForwardSchedule"));
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.BackwardsForwardScheduleFinite, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "BackwardsForwardScheduleFinite"));
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.BackwardsInfinite, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "BackwardsInfinite"));
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.BackwardsForwardInfinite, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "BackwardsForwardInfinite"));
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.BackwardsBackwardsInfinite, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "BackwardsBackwardsInfinite"));
                    _getItems.Add(MiscellaneousDictionary.SchedulingOptionsEnum.BackwardsBackwardsInfiniteNoForward, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("SchedulingOptionsDictionary", "BackwardsBackwardsInfiniteNoForward"));
                }

                return _getItems;
            }
        }
    }
}
