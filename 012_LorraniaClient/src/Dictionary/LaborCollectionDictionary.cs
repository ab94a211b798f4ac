/*
 * Holds the texts of the labor collection report's choices: twelve fields to sort or group by,
 * rework no or yes, and a view of all or a single work order query. All three dictionaries are
 * filled once, when the class is first used, from the GUI language resources. A duplicate key in
 * any initializer would throw on that first use, as a TypeInitializationException, and leave the
 * class unusable.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Texts of the labor collection report's sort, rework and view options for the combo boxes
    /// (Key: the option, Value: its text). The options themselves are the inherited enums.
    /// </summary>
    public class LaborCollectionDictionary : Lorrania.BusinessObjects.Enums.LaborCollectionDictionary
    {
        /// <summary>
        /// There are twelve entries. Texts shared with other screens come from the Common section;
        /// time off, time on, overtime and machine number come from the class's own section.
        /// </summary>
        public static readonly Dictionary<LaborCollectionOptionsEnum, string> LaborCollectionOptions = new Dictionary<LaborCollectionOptionsEnum, string>
        {
            { LaborCollectionOptionsEnum.Employee, LorraniaGUILanguage.GetGUIText("Common", "Employee") },
            { LaborCollectionOptionsEnum.WorkCenter, LorraniaGUILanguage.GetGUIText("Common", "WorkCenter") },
            { LaborCollectionOptionsEnum.Department, LorraniaGUILanguage.GetGUIText("Common", "Department") },
            { LaborCollectionOptionsEnum.Date, LorraniaGUILanguage.GetGUIText("Common", "Date") },
            { LaborCollectionOptionsEnum.TimeOff, LorraniaGUILanguage.GetGUIText("LaborCollectionDictionary", "TimeOff") },
            { LaborCollectionOptionsEnum.TimeOn, LorraniaGUILanguage.GetGUIText("LaborCollectionDictionary", "TimeOn") },
            { LaborCollectionOptionsEnum.Hours, LorraniaGUILanguage.GetGUIText("Common", "Hours") },
            { LaborCollectionOptionsEnum.Overtime, LorraniaGUILanguage.GetGUIText("LaborCollectionDictionary", "Overtime") },
            { LaborCollectionOptionsEnum.WorkOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber") },
            { LaborCollectionOptionsEnum.RouterNumber, LorraniaGUILanguage.GetGUIText("Common", "RouterNumber") },
            { LaborCollectionOptionsEnum.Shift, LorraniaGUILanguage.GetGUIText("Common", "Shift") },
            { LaborCollectionOptionsEnum.MachineNumber, LorraniaGUILanguage.GetGUIText("LaborCollectionDictionary", "MachineNumber") }
        };

        /// <summary>
        /// No is listed before Yes.
        /// </summary>
        public static readonly Dictionary<ReworkOptionsEnum, string> ReworkOptions = new Dictionary<ReworkOptionsEnum, string>
        {
            { ReworkOptionsEnum.No, LorraniaGUILanguage.GetGUIText("Common", "No") },
            { ReworkOptionsEnum.Yes, LorraniaGUILanguage.GetGUIText("Common", "Yes") }
        };

        /// <summary>
        /// The text for Single is read from a separate section,
        /// LaborCollectionViewOptionsDictionary, under the key SingleWOQuery.
        /// </summary>
        public static readonly Dictionary<CommonViewOptionsEnum, string> ViewOptions = new Dictionary<CommonViewOptionsEnum, string>
        {
            { CommonViewOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All") },
            { CommonViewOptionsEnum.Single, LorraniaGUILanguage.GetGUIText("LaborCollectionViewOptionsDictionary", "SingleWOQuery") }
        };
    }
}
