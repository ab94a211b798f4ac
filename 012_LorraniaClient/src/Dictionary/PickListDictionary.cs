/*
 * Holds the texts shown for pick list group statuses, pick list statuses and pick list search
 * conditions. Each dictionary is a static field filled once, when the class is first used, with
 * texts read from the GUI language resources. A duplicate key in any initializer would throw on
 * that first use.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Texts of the pick list group and pick list statuses and of the pick list search conditions
    /// for the combo boxes and status columns (Key: the value, Value: its text).
    /// </summary>
    public static class PickListDictionary
    {
        /// <summary>
        /// Groups have just two statuses, open and closed.
        /// </summary>
        public static readonly Dictionary<PickListGroupStatus, string> PickListGroupStatuses = new Dictionary<PickListGroupStatus, string>
        {
            { PickListGroupStatus.OPEN, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Open") },
            { PickListGroupStatus.CLOSED, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Closed") }
        };

        /// <summary>
        /// There are seven pick list statuses. Each status key doubles as its resource key in the
        /// PickListDictionary section.
        /// </summary>
        public static readonly Dictionary<PickListStatus, string> PickListStatuses = new Dictionary<PickListStatus, string>
        {
            { PickListStatus.New, LorraniaGUILanguage.GetGUIText("PickListDictionary", "New") },
            { PickListStatus.Released, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Released") },
            { PickListStatus.Staged, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Staged") },
            { PickListStatus.InTransit, LorraniaGUILanguage.GetGUIText("PickListDictionary", "InTransit") },
            { PickListStatus.Consignment, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Consignment") },
            { PickListStatus.Complete, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Complete") },
            { PickListStatus.Issued, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Issued") }
        };

        /// <summary>
        /// There are five search conditions. PLNumber shows the PickListGroupNumber text and
        /// CustomerName shows the plain Customer text; sales order and work order numbers use the
        /// Common texts.
        /// </summary>
        public static readonly Dictionary<PickListSearchCondition, string> PickListSearchConditions = new Dictionary<PickListSearchCondition, string>
        {
            { PickListSearchCondition.PLNumber, LorraniaGUILanguage.GetGUIText("PickListDictionary", "PickListGroupNumber") },
            { PickListSearchCondition.SONumber, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber") },
            { PickListSearchCondition.WONumber, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber") },
            { PickListSearchCondition.CustomerName, LorraniaGUILanguage.GetGUIText("Common", "Customer") },
            { PickListSearchCondition.Label, LorraniaGUILanguage.GetGUIText("PickListDictionary", "Label") }
        };
    }
}
