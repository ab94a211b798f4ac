/*
 * Holds the texts of the quality control report's date range and sort choices. Both dictionaries
 * are static and filled once, when the class is first used, from the GUI language resources; a
 * duplicate key would throw on that first use.
 */
using System.Collections.Generic;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Texts of the quality control report's date and sort options for the combo boxes (Key: the
    /// option, Value: its text). The options themselves are the inherited enums.
    /// </summary>
    public class QualityControlDictionary : Lorrania.BusinessObjects.Enums.QualityControlDictionary
    {
        /// <summary>
        /// There are three date choices. QC_ASSIGNED_NONE is shown with the Common None text.
        /// </summary>
        public static readonly Dictionary<QCDateRangeOptionsEnum, string> QCDateRangeOptions = new Dictionary<QCDateRangeOptionsEnum, string>
        {
            { QCDateRangeOptionsEnum.QC_ASSIGNED_NONE, LorraniaGUILanguage.GetGUIText("Common", "None") },
            { QCDateRangeOptionsEnum.Received, LorraniaGUILanguage.GetGUIText("QualityControlDictionary", "Received") },
            { QCDateRangeOptionsEnum.Approved, LorraniaGUILanguage.GetGUIText("QualityControlDictionary", "Approved") }
        };

        /// <summary>
        /// There are seven sort choices. NoSort is shown with the None text and RMA with the
        /// RMANumber text; received shares its text with the date range above.
        /// </summary>
        public static readonly Dictionary<QCSortOptionsEnum, string> QCSortOptions = new Dictionary<QCSortOptionsEnum, string>
        {
            { QCSortOptionsEnum.NoSort, LorraniaGUILanguage.GetGUIText("Common", "None") },
            { QCSortOptionsEnum.Received, LorraniaGUILanguage.GetGUIText("QualityControlDictionary", "Received") },
            { QCSortOptionsEnum.Inspected, LorraniaGUILanguage.GetGUIText("QualityControlDictionary", "Inspected") },
            { QCSortOptionsEnum.Completed, LorraniaGUILanguage.GetGUIText("QualityControlDictionary", "Completed") },
            { QCSortOptionsEnum.RMA, LorraniaGUILanguage.GetGUIText("Common", "RMANumber") },
            { QCSortOptionsEnum.WorkCenter, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter") },
            { QCSortOptionsEnum.Department, LorraniaGUILanguage.GetGUIText("Common", "Department") }
        };
    }
}
