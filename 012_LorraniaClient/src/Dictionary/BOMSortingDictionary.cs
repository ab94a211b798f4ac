/*
 * Builds, on first read, a static map from three BOM sorting choices (material, hardware, outside
 * processing) to display texts taken from the "Common" section through
 * LorraniaGUILanguage.GetGUIText. After that first read the same cached instance is returned every
 * time, so the texts are fetched once and any change a caller makes to the dictionary is seen by
 * all callers.
 */
using System.Collections.Generic;

using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public class BOMSortingDictionary
    {
        private static Dictionary<BOMSorting, string> _bomSorting;

        public static Dictionary<BOMSorting, string> BOMSortingList
        {
            get
            {
                if (_bomSorting == null)
                {
                    _bomSorting = new Dictionary<BOMSorting, string>();
                    _bomSorting.Add(BOMSorting.Material, LorraniaGUILanguage.GetGUIText("Common", "Material"));
                    _bomSorting.Add(BOMSorting.Hardware, LorraniaGUILanguage.GetGUIText("Common", "Hardware"));
                    _bomSorting.Add(BOMSorting.OutsideProcessing, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessing"));
                }

                return _bomSorting;
            }
        }
    }
}
