/*
 * Maps each CreatePOEnum date basis to its GUI label from the "Common" section.
 */
using System.Collections.Generic;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public class CreatePODictionary
    {
        private static Dictionary<CreatePOEnum, string> _createPOEnum;
        public static Dictionary<CreatePOEnum, string> DateRangeOptions
        {
            get
            {
                // Built on first read and cached in the static field, so the labels are looked up
                // once and later reads return the same dictionary.
                if (_createPOEnum == null)
                {
                    _createPOEnum = new Dictionary<CreatePOEnum, string>();
                    _createPOEnum.Add(CreatePOEnum.BasedOnOnDockDate, LorraniaGUILanguage.GetGUIText("Common", "OnDockDate"));
                    _createPOEnum.Add(CreatePOEnum.BasedOnDueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _createPOEnum.Add(CreatePOEnum.BasedOnReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));
                }
                return _createPOEnum;
            }
        }
    }
}
