/*
 * Lazily builds and caches one shared dictionary that maps each of five SequenceStatusFilter
 * values to its localized GUI label. The first read of SequenceStatusList fills it. Every later
 * read returns that same instance, so the texts fetched on that first call are the ones reused.
 */
using System.Collections.Generic;
using System.Windows;

using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public class SequenceStatusFilterDictionary
    {
        /// <summary>
        /// Stays null until the first read of SequenceStatusList, and is filled only once.
        /// </summary>
        private static Dictionary<SequenceStatusFilter, string> _sequenceStatuses;

        public static Dictionary<SequenceStatusFilter, string> SequenceStatusList
        {
            get
            {
                // The null check is the only guard, so the Add calls run on the first read alone.
                // Running them again would throw on the duplicate keys.
                if (_sequenceStatuses == null)
                {
                    _sequenceStatuses = new Dictionary<SequenceStatusFilter, string>();
                    _sequenceStatuses.Add(SequenceStatusFilter.ALL, LorraniaGUILanguage.GetGUIText("Common", "Current"));
                    _sequenceStatuses.Add(SequenceStatusFilter.ALLNOTSTARTED, LorraniaGUILanguage.GetGUIText("Common", "CurrentAndNotStarted"));
                    _sequenceStatuses.Add(SequenceStatusFilter.OUTSIDEPROCESSING, LorraniaGUILanguage.GetGUIText("SequenceStatusDictionary", "AtOutsideProcessing"));
                    _sequenceStatuses.Add(SequenceStatusFilter.NOTSTARTED, LorraniaGUILanguage.GetGUIText("Common", "NotStarted"));
                    _sequenceStatuses.Add(SequenceStatusFilter.COMPLETED, LorraniaGUILanguage.GetGUIText("Common", "Completed"));
                }

                return _sequenceStatuses;
            }
        }
    }
}
