/*
 * Gives the ribbon library's SuperToolTip a Lorrania type name with no added behaviour.
 */
using DevComponents.WpfRibbon;
using System.Windows;

namespace Lorrania.Controls
{
    public class LorraniaSuperToolTip : SuperToolTip
    {
        public LorraniaSuperToolTip() : base() { }
    }
}
