/*
 * Builds, on first read, a dictionary that maps each fixed-asset search option to its localized
 * label and keeps it in a static field. Later reads return that same instance, with the labels
 * fixed in whatever language was active at the first read.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public static class FixedAssestDictionary
    {
        static Dictionary<MiscellaneousDictionary.FixedAssestDictionaryEnum, string> _fixedAssestDictionaryEnum;
        public static Dictionary<MiscellaneousDictionary.FixedAssestDictionaryEnum, string> FixedAssestSearchBy
        {
            get
            {
                // The null check means the dictionary is built only once; after that the cached
                // instance is returned as is, including any changes a caller has made to it.
                if (_fixedAssestDictionaryEnum == null)
                {
                    _fixedAssestDictionaryEnum = new Dictionary<MiscellaneousDictionary.FixedAssestDictionaryEnum, string>();
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.Department, LorraniaGUILanguage.GetGUIText("Common", "Department"));
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.Machine, LorraniaGUILanguage.GetGUIText("Common", "Machine"));
                    
                    // MachineCategory takes its label from the FixedAssetReportMaintenance
                    // section, while the other six entries take theirs from Common.
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.MachineCategory, LorraniaGUILanguage.GetGUIText("FixedAssetReportMaintenance", "MachineCategory"));
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.MachineType, LorraniaGUILanguage.GetGUIText("Common", "MachineType"));
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.Site, LorraniaGUILanguage.GetGUIText("Common", "Site"));
                    _fixedAssestDictionaryEnum.Add(MiscellaneousDictionary.FixedAssestDictionaryEnum.WorkCenter, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));

                }
                return _fixedAssestDictionaryEnum;
            }
        }
    }
}
