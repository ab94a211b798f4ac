/*
 * Routed commands of the maintenance ribbon buttons: the footer button of each drop-down raises
 * its command, aimed at the drop-down.
 */
using System.Windows.Input;

namespace Lorrania.Controls
{
    /// <summary>
    /// Each property is a get-only auto-property with an initializer, so its command is created
    /// once, when the class is first used, and every read returns that same instance; a
    /// CommandBinding or handler matches a command by instance, not by name, so raisers and
    /// handlers must both use these properties.
    /// </summary>
    public static class LorraniaRibbonCommands
    {
        /// <summary>
        /// The first argument is the text a bound button can show, the second the command's name.
        /// </summary>
        public static RoutedUICommand CalendarMaintenance { get; } = new RoutedUICommand("Calendar Maintenance", "CalendarMaintenance", typeof(LorraniaRibbonCommands));
        public static RoutedUICommand CommodityMaintenance { get; } = new RoutedUICommand("Commodity Maintenance", "CommodityMaintenance", typeof(LorraniaRibbonCommands));
        public static RoutedUICommand DepartmentMaintenance { get; } = new RoutedUICommand("Department Maintenance", "DepartmentMaintenance", typeof(LorraniaRibbonCommands));
        public static RoutedUICommand GeneralLedgerAccountMaintenance { get; } = new RoutedUICommand("General Ledger Account Maintenance", "GeneralLedgerAccountMaintenance", typeof(LorraniaRibbonCommands));
        public static RoutedUICommand LocationMaintenance { get; } = new RoutedUICommand("Location Maintenance", "LocationMaintenance", typeof(LorraniaRibbonCommands));
        public static RoutedUICommand RejectionTypeMaintenance { get; } = new RoutedUICommand("Rejection Type Maintenance", "RejectionTypeMaintenance", typeof(LorraniaRibbonCommands));
    }
}
