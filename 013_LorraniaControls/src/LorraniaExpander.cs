/*
 * Subclasses Expander without adding members; its constructor only calls the base constructor.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfEditors;
using Lorrania.BusinessObjects;

namespace Lorrania.Controls
{
    public class LorraniaExpander : Expander
    {
        public LorraniaExpander()
            : base()
        {
        }
        
    }
}
