/*
 * WPF controls under Lorrania type names. They add nothing to their WPF bases except
 * LorraniaGroupBox, whose HeaderTextID puts a GUI text of the "Common" section in Header, and
 * LorraniaDataCheckBox, which carries the row's data item in ObjectData like LorraniaDataGridButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Resources;

namespace Lorrania.Controls
{
    public class LorraniaGroupBox : GroupBox
    {
        public static readonly DependencyProperty HeaderTextIDProperty =
            DependencyProperty.Register("HeaderTextID", typeof(string), typeof(LorraniaGroupBox), new FrameworkPropertyMetadata(null, OnHeaderTextIDChanged));

        public string HeaderTextID
        {
            get { return (string)GetValue(HeaderTextIDProperty); }
            set { SetValue(HeaderTextIDProperty, value); }
        }

        private static void OnHeaderTextIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
                ((LorraniaGroupBox)d).Header = LorraniaGUILanguage.GetGUIText("Common", (string)e.NewValue);
        }
    }

    public class LorraniaDataCheckBox : CheckBox
    {
        public static DependencyProperty objectDataProperty = DependencyProperty.Register("ObjectData", typeof(object), typeof(LorraniaDataCheckBox));

        public object ObjectData
        {
            get { return GetValue(objectDataProperty); }
            set { SetValue(objectDataProperty, value); }
        }
    }

    public class LorraniaTextBlock : TextBlock
    {
    }

    public class LorraniaImage : Image
    {
    }

    public class LorraniaMenuItem : MenuItem
    {
    }

    public class LorraniaContextMenu : ContextMenu
    {
    }

    public class LorraniaListBox : ListBox
    {
    }

    public class LorraniaTreeView : TreeView
    {
    }

    public class LorraniaPopup : Popup
    {
    }

    public class LorraniaToolBar : ToolBar
    {
    }

    public class LorraniaToolBarButton : LorraniaButton
    {
    }

    public class LorraniaToolBarStatusBar : StatusBar
    {
    }

    /// <summary>
    /// The type of LorraniaDockWindow's access-control field, which nothing sets.
    /// </summary>
    public class LorraniaAccessControl
    {
    }
}
