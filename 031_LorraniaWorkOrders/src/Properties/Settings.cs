/*
 * The module's user settings: the production overview's refresh interval in minutes, kept per user
 * in the user's configuration file (Settings.Default.Save()).
 */
using System.Configuration;

namespace Lorrania.WorkOrders.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings _default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _default; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal ProductionOverviewRefreshRate
        {
            get { return (decimal)this["ProductionOverviewRefreshRate"]; }
            set { this["ProductionOverviewRefreshRate"] = value; }
        }
    }
}
