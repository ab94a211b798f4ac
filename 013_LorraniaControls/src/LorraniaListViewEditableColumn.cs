/*
 * Gives list view columns a ColumnMode dependency property that starts as ReadOnly and binds
 * two-way by default. Derived columns read it when they build their cell elements to choose
 * between an editor and a plain display.
 */
using System.Windows;

namespace Lorrania.Controls
{
    /// <summary>
    /// A column in a <see cref="LorraniaListView"/>.
    /// </summary>
    public class LorraniaListViewEditableColumn : LorraniaListViewColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaListViewEditableColumn"/> class.
        /// </summary>
        public LorraniaListViewEditableColumn()
        {
        }

        /// <summary>
        /// Gets or sets the column mode.
        /// </summary>
        /// <value>
        /// The column mode.
        /// </value>
        public ColumnMode ColumnMode
        {
            get
            {
                return (ColumnMode)this.GetValue(ColumnModeProperty);
            }
            set
            {
                this.SetValue(ColumnModeProperty, value);
            }
        }

        /// <summary>
        /// FrameworkPropertyMetadata makes a binding on ColumnMode that sets no Mode update its
        /// source as well as its target. Until something sets the mode, its value is ReadOnly.
        /// </summary>
        public static readonly DependencyProperty ColumnModeProperty =
            DependencyProperty.Register(
            "ColumnMode",
            typeof(ColumnMode),
            typeof(LorraniaListViewEditableColumn),
            new FrameworkPropertyMetadata(ColumnMode.ReadOnly, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColumnModeChanged));

        private static void OnColumnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
