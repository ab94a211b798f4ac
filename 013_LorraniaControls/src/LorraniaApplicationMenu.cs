/*
 * A ribbon application menu that adds nothing of its own; its constructor only calls the
 * DevComponents ApplicationMenu constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Lorrania.Controls
{
    public class LorraniaApplicationMenu : DevComponents.WpfRibbon.ApplicationMenu
    {
        public LorraniaApplicationMenu() : base()
        {
            
        }
        
    }
}
