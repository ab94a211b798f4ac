/*
 * The ribbon of the main windows and of the quote screen, and the items of the quote screen's
 * ribbon: tabs, groups with a header, command buttons, and menu buttons whose menu items drop down.
 * CoreData and LorraniaCommand hold the commands those items send: the file commands are the
 * application commands the screen binds (the four "save as" entries all send SaveAs), PrintPreview
 * and Menu are commands of their own.
 */
using System.Windows.Controls;
using System.Windows.Input;
using DevComponents.WpfRibbon;

namespace Lorrania.Controls
{
    public class LorraniaRibbon : Ribbon
    {
    }

    public class ViewRibbonTab : LorraniaRibbonTab
    {
    }

    public class LorraniaRibbonGroup : HeaderedItemsControl
    {
    }

    public class LorraniaRibbonButton : LorraniaButton
    {
    }

    public class LorraniaRibbonSplitButton : LorraniaMenuItem
    {
    }

    public class LorraniaRibbonMenuButton : LorraniaMenuItem
    {
    }

    public static class CoreData
    {
        public static readonly ICommand cmdNew = ApplicationCommands.New;
        public static readonly ICommand cmdSave = ApplicationCommands.Save;
        public static readonly ICommand cmdSaveAsPdf = ApplicationCommands.SaveAs;
        public static readonly ICommand cmdSaveAsRtf = ApplicationCommands.SaveAs;
        public static readonly ICommand cmdSaveAsXls = ApplicationCommands.SaveAs;
        public static readonly ICommand cmdSaveAsXlsx = ApplicationCommands.SaveAs;
        public static readonly ICommand cmdProperty = ApplicationCommands.Properties;
        public static readonly ICommand cmdClose = ApplicationCommands.Close;
        public static readonly ICommand cmdFind = ApplicationCommands.Find;
        public static readonly ICommand cmdPrint = ApplicationCommands.Print;
        public static readonly ICommand cmdMenu = new RoutedUICommand("Menu", "Menu", typeof(CoreData));
    }

    public static class LorraniaCommand
    {
        public static readonly RoutedUICommand PrintPreview = new RoutedUICommand("Print Preview", "PrintPreview", typeof(LorraniaCommand));
    }
}
