/*
 * Tree view column that shows each cell as a left-aligned, vertically centred LorraniaTextBlock
 * bound to the column's Binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListTreeViewTextColumn : LorraniaListTreeViewColumn
    {
        public LorraniaListTreeViewTextColumn() { }

        public override FrameworkElementFactory CreateControlElement()
        {
            FrameworkElementFactory element = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            element.SetValue(StackPanel.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Left);
            element.SetValue(StackPanel.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);


            // Without a Binding the text block is left unbound; setting Binding later rebuilds the
            // template through the base column.
            if (this.Binding != null) element.SetBinding(TextBlock.TextProperty, this.Binding);
            return element;
        }
    }
}
