/*
 * Gives the project search its status choices, all, RFQ, open and closed, each with its text. The
 * dictionary is built anew on every read.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public static class ProjectDictionary
    {
        /// <summary>
        /// The project statuses the project search offers, with their texts.
        /// </summary>
        public static Dictionary<ProjectStatusSearchCondition, string> ProjectStatusSearchConditions
        {
            get
            {
                // Each read builds a new dictionary and reads the four texts again, so a caller
                // may change its copy without touching anyone else's. AllOpenedAndClosed is shown
                // with the plain All text.
                return new Dictionary<ProjectStatusSearchCondition, string>
                {
                    { ProjectStatusSearchCondition.AllOpenedAndClosed, Resources.LorraniaGUILanguage.GetGUIText("Common", "All") },
                    { ProjectStatusSearchCondition.RFQ, Resources.LorraniaGUILanguage.GetGUIText("Common", "RFQ") },
                    { ProjectStatusSearchCondition.Open, Resources.LorraniaGUILanguage.GetGUIText("Common", "Open") },
                    { ProjectStatusSearchCondition.Closed, Resources.LorraniaGUILanguage.GetGUIText("Common", "Closed") }
                };
            }
        }
    }
}
