/*
 * Subclasses DockWindowGroup without adding members; its constructor only calls the base
 * constructor.
 */
using System.Windows.Controls;
using System.Windows;
using DevComponents.WpfDock;

namespace Lorrania.Controls
{
    public class LorraniaDockWindowGroup : DockWindowGroup
    {
        public LorraniaDockWindowGroup()
            : base()
        {            
        }
        
    }
}
