/*
 * Holds the names of the text store's sections and keys as constants.
 * LorraniaGUILanguage.GetGUIText joins a section and a key as "section|key" to find a text. A pair
 * the store lacks gives back the key itself, so a wrong constant shows its own name on screen
 * rather than failing.
 */
namespace Lorrania.Resources
{
    /// <summary>
    /// Sections and keys of the GUI text store under names, for LorraniaGUILanguage.GetGUIText.
    /// </summary>
    public static class LocalizationStringConstants
    {
        /// <summary>
        /// The store is looked up with ordinal comparison, so each value must match the text before
        /// the "=" in GUIText.txt exactly, case included; for example Section_Common with "Details"
        /// finds the line starting "Common|Details=".
        /// </summary>
        public const string Section_Common = "Common";
        public const string Section_WorkOrderMain = "WorkOrderMain";

        public const string PropertyDisplay_Status = "Status";
        public const string PropertyDisplay_PartNumber = "PartNumber";
        public const string PropertyDisplay_QuantityRequiredShort = "QuantityRequiredShort";
        public const string PropertyDisplay_QuantityOrderedShort = "QuantityOrderedShort";
        public const string PropertyDisplay_QuantityToPullShort = "QuantityToPullShort";
        public const string PropertyDisplay_QuantityFabricatedShort = "QuantityFabricatedShort";
        public const string PropertyDisplay_QuantityReceivedShort = "QuantityReceivedShort";
        public const string PropertyDisplay_DaysOut = "DaysOut";
        public const string PropertyDisplay_Price = "Price";
        public const string PropertyDisplay_CustomerOnDockDate = "CustomerOnDockDate";

        public const string Control_TotalQuantityRequiredDataColumn = "TotalQuantityRequiredDataColumn";
        public const string Control_WIPMovementLocationDataColumn = "WIPMovementLocationDataColumn";
    }
}
