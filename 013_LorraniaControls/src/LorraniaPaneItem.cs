/*
 * Gives the ribbon library's PaneItem a Lorrania type name without adding behaviour.
 */
using DevComponents.WpfRibbon;
using System.Windows;

namespace Lorrania.Controls
{
    public class LorraniaPaneItem : PaneItem
    {
        public LorraniaPaneItem() : base() { }
    }
}
