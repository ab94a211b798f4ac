/*
 * ProgressBar subclass that adds nothing beyond its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaProgressBar : ProgressBar
    {
        public LorraniaProgressBar() : base() { }
    }
}
