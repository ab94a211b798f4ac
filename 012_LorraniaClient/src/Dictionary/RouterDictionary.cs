using System.Collections.Generic;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Texts of the router search options for the combo boxes (Key: the option, Value: its text).
    /// </summary>
    public static class RouterDictionary
    {
        public static readonly Dictionary<Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum, string> RouterSearchBy =
            new Dictionary<Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum, string>
            {
                { Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber") },
                { Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum.RouterNumber, LorraniaGUILanguage.GetGUIText("Common", "RouterNumber") }
            };
    }
}
