/*
 * Builds a shared map, created on first use, from six scheduling sort options to their display
 * text, so a sort choice list can show localized labels keyed by the enum value. The general
 * options take their text from the Common section of the GUI language resources, and the two
 * bill-of-material name sorts take theirs from the GlobalScheduling section.
 */
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;
using System;
using System.Collections.Generic;

namespace Lorrania.Client.Dictionary
{
    public static class GlobalSchedulingDictionary
    {
        private static Dictionary<MiscellaneousDictionary.ProSchedulingSortOptionsEnum, String> _proSchedulingSortOptionsEnum;
        public static Dictionary<MiscellaneousDictionary.ProSchedulingSortOptionsEnum, String> ProSchedulingSortOptions
        {
            get
            {
                // The map is built on the first read and reused after that, so the label strings
                // stay as they were resolved on that read. Add would throw on a duplicate key, but
                // each enum value is added only once here.
                if (_proSchedulingSortOptionsEnum == null)
                {
                    _proSchedulingSortOptionsEnum = new Dictionary<MiscellaneousDictionary.ProSchedulingSortOptionsEnum, String>();
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.None,
                        LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.DueDate,
                        LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.Priority,
                        LorraniaGUILanguage.GetGUIText("Common", "Priority"));
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.EstimatedHours,
                        LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.BillOfMaterialName,
                        LorraniaGUILanguage.GetGUIText("GlobalScheduling", "BillOfMaterialName"));
                    _proSchedulingSortOptionsEnum.Add(MiscellaneousDictionary.ProSchedulingSortOptionsEnum.BillOfMaterialNameDescending,
                        LorraniaGUILanguage.GetGUIText("GlobalScheduling", "BillOfMaterialNameDescending"));
                }
                return _proSchedulingSortOptionsEnum;
            }
        }
    }
}
