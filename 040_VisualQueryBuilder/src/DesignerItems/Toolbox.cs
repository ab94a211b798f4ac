/*
 * Items control that shows each item in a ToolboxItem container. Items that already are
 * ToolboxItem instances are used as they are, and any other item gets a new ToolboxItem wrapped
 * around it.
 */
namespace VisualQueryBuilder.DesignerItems
{
    /// <summary>
    /// Represents a toolbox consisting of <see cref="ToolboxItem"/> items.
    /// </summary>
    public class Toolbox : System.Windows.Controls.ItemsControl
    {
        /// <summary>
        /// Defaults to 50 by 50. It is a plain field rather than a dependency property, so a change
        /// raises no notification and does not redo layout.
        /// </summary>
        private System.Windows.Size itemSize = new System.Windows.Size(50, 50);

        /// <summary>
        /// Gets or sets the size of each item in the Toolbox
        /// </summary>
        /// <value>The size of the item.</value>
        public System.Windows.Size ItemSize
        {
            get { return itemSize; }
            set { itemSize = value; }
        }

        /// <summary>
        /// Creates the element that is used to display the given item.
        /// </summary>
        protected override System.Windows.DependencyObject GetContainerForItemOverride()
        {
            return new ToolboxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Returning true here keeps WPF from wrapping a ToolboxItem inside another
            // ToolboxItem.
            return (item is ToolboxItem);
        }
    }
}
