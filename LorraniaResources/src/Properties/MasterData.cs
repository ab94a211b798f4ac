using System.Windows.Input;

namespace Lorrania.Resources.Properties
{
    /// <summary>
    /// Commands of the quote screen's item menu and toolbar (bound in XAML through x:Static); the
    /// screen handles them in its command bindings. Their texts come from the GUI text store.
    /// </summary>
    public static class MasterData
    {
        public static readonly RoutedUICommand PurchaseOrder_Create = Create("PurchaseOrder_Create");
        public static readonly RoutedUICommand CreateItem = Create("CreateItem");
        public static readonly RoutedUICommand FilePathCopy = Create("FilePathCopy");
        public static readonly RoutedUICommand ItemNumberCopy = Create("ItemNumberCopy");

        private static RoutedUICommand Create(string name)
        {
            return new RoutedUICommand(LorraniaGUILanguage.GetGUIText("MasterData", name), name, typeof(MasterData));
        }
    }
}
