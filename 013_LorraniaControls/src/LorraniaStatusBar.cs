/*
 * Exposes WPF's standard StatusBar under a Lorrania type name and adds nothing more.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaStatusBar : StatusBar
    {
        public LorraniaStatusBar() : base() { }
    }
}
