/*
 * Exposes a lazily built map from accrual interval enum values to their localized display text,
 * shared across the application through a static property.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using System.Windows;
using static Lorrania.BusinessObjects.Enums.TimeClockDictionary;

namespace Lorrania.Client.Dictionary
{
    public class TimeClockDictionary : Lorrania.BusinessObjects.Enums.TimeClockDictionary
    {

        private static Dictionary<AccrualIntervalTypeEnum, string> _accrualIntervalType;
        public static Dictionary<AccrualIntervalTypeEnum, string> AccrualIntervalType
        {
            get
            {
                // Built on first access and reused afterwards, so the Hours and Days labels are
                // read once and keep the language in effect at that first call.
                if (_accrualIntervalType == null)
                {
                    _accrualIntervalType = new Dictionary<AccrualIntervalTypeEnum, string>();
                    _accrualIntervalType.Add(AccrualIntervalTypeEnum.Hours, LorraniaGUILanguage.GetGUIText("Common", "Hours"));
                    _accrualIntervalType.Add(AccrualIntervalTypeEnum.Days, LorraniaGUILanguage.GetGUIText("Common", "Days"));
                }
                return _accrualIntervalType;
            }
            
        }  
        
    }
}
