/*
 * Presents a weekday header cell as plain content, with no behavior beyond choosing its own
 * default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace Licensing.WPF.C1Schedule {
    /// <summary>
    /// Represents a control that displays the contents of an <see cref="DaySlot"/>.
    /// </summary>
    public class DayOfWeekSlotPresenter : ContentControl {
        /// <summary>
        /// Without this override the control would take ContentControl's default style instead of
        /// one keyed to this type.
        /// </summary>
        static DayOfWeekSlotPresenter() {
            DefaultStyleKeyProperty.OverrideMetadata
                (typeof(DayOfWeekSlotPresenter),
                new FrameworkPropertyMetadata(typeof(DayOfWeekSlotPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekSlotPresenter"/> class.
        /// </summary>
        public DayOfWeekSlotPresenter() {
        }
    }
}
