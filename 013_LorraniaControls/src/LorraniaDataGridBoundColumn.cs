/*
 * An abstract base for DataGrid bound columns that adds column-level settings on top of
 * DataGridBoundColumn. ColumnMode is the only one the shown code acts on: its change callback
 * keeps the inherited IsReadOnly in step, so a ReadOnly column cannot be edited while any other
 * mode makes it editable. AutoExpand, IsEnabled and FormatString are only stored here as
 * two-way-bindable dependency properties.
 */
using System.Windows;

namespace Lorrania.Controls
{
    public abstract class LorraniaDataGridBoundColumn : System.Windows.Controls.DataGridBoundColumn
    {
        public LorraniaDataGridBoundColumn()
        {
            // Editable is also the registered default, so this assignment does not change the
            // effective value; OnColumnModeChanged is not called and IsReadOnly keeps its
            // inherited default.
            ColumnMode = ColumnMode.Editable;
        }

        /// <summary>
        /// Identifies the ColumnMode property that stores information about the column mode
        /// </summary>
        public static readonly DependencyProperty ColumnModeProperty =
            DependencyProperty.Register("ColumnMode", typeof(ColumnMode), typeof(LorraniaDataGridBoundColumn),
                                        new FrameworkPropertyMetadata(ColumnMode.Editable, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColumnModeChanged));
        /// <summary>
        /// Identifies the AutoExpand property that stores information about whether the column will automatically set its width to fit its body.
        /// </summary>
        public static readonly DependencyProperty AutoExpandProperty = DependencyProperty.Register("AutoExpand", typeof(bool), typeof(LorraniaDataGridBoundColumn),
                                        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAutoExpandChanged));
        /// <summary>
        /// Identifies the IsEnabled property that stores information about whether the column is currently enabled.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled", typeof(bool), typeof(LorraniaDataGridBoundColumn),
                                        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Identifies the FormatString dependency property.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register("FormatString", typeof(string), typeof(LorraniaDataGridBoundColumn),
                                                                                                        new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFormatStringChanged));

        /// <summary>
        /// Gets or sets the ColumnMode that stores information about the column mode
        /// </summary>
        public ColumnMode ColumnMode
        {
            get { return (ColumnMode)GetValue(ColumnModeProperty); }
            set { SetValue(ColumnModeProperty, value); }
        }

        /// <summary>
        /// Runs whenever ColumnMode's effective value changes, including through a two-way binding.
        /// IsReadOnly is set to true only for ColumnMode.ReadOnly, so switching from ReadOnly to
        /// any other mode makes the column editable again. Setting IsReadOnly directly is not
        /// copied back into ColumnMode, so the two can differ.
        /// </summary>
        private static void OnColumnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                LorraniaDataGridBoundColumn column = d as LorraniaDataGridBoundColumn;
                ColumnMode columnMode = (ColumnMode)e.NewValue;
                column.IsReadOnly = columnMode == ColumnMode.ReadOnly ? true : false;
            }
        }
        /// <summary>
        /// Gets or sets the AutoExpand that stores information about whether the column will automatically set its width to fit its body.
        /// </summary>
        public bool AutoExpand
        {
            get { return (bool)GetValue(AutoExpandProperty); }
            set { SetValue(AutoExpandProperty, value); }
        }

        private static void OnAutoExpandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// Gets or sets the IsEnabled that stores information about whether the column is currently enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }
        /// <summary>
        /// Gets or sets the FormatString that stores information about format string for the number field
        /// </summary>
        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        private static void OnFormatStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
    }
}
