/*
 * Maps each manifest search option to its display text, fetched from the GUI text resources. The
 * dictionary is filled on the first read of ManifestSearchBy, and the same instance is returned
 * afterwards, so it can back a search-by selector without repeated lookups.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class ManifestDictionary
    {
        private static Dictionary<ManifestSearchByEnum, string> _manifestSearchBy;
        public static Dictionary<ManifestSearchByEnum, string> ManifestSearchBy
        {
            get
            {
                // Null means the dictionary has not been built yet; once filled, it is never
                // rebuilt.
                if (_manifestSearchBy == null)
                {
                    _manifestSearchBy = new Dictionary<ManifestSearchByEnum, string>();
                    _manifestSearchBy.Add(ManifestSearchByEnum.ManifestNumber, LorraniaGUILanguage.GetGUIText("Common", "ManifestNumber"));
                    _manifestSearchBy.Add(ManifestSearchByEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _manifestSearchBy.Add(ManifestSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                    // Unlike the other labels, this text comes from the
                    // FixedAssetReportMaintenance section rather than Common.
                    _manifestSearchBy.Add(ManifestSearchByEnum.InvoiceNumber, LorraniaGUILanguage.GetGUIText("FixedAssetReportMaintenance", "InvoiceNumber"));
                    _manifestSearchBy.Add(ManifestSearchByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _manifestSearchBy.Add(ManifestSearchByEnum.PurchaseOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                }

                return _manifestSearchBy;
            }
        }
    }
}
