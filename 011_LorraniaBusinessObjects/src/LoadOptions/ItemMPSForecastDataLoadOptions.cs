/*
 * Load options for ItemMPSForecast; two switches, false unless set, name its Item and ItemMPSType.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemMPSForecastDataLoadOptions : BaseDataLoadOptions<ItemMPSForecast>
    {
        public bool ItemLoadWithItemMPSForecast { get; set; }
        public bool ItemMPSTypeLoadWithItemMPSForecast { get; set; }
    }
}
