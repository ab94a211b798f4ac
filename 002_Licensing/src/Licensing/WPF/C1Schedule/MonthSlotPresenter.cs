using System.Windows;
using System.Windows.Controls;

namespace Licensing.WPF.C1Schedule
{
    /// <summary>
    /// Represents the root element of the visual tree of a single <see cref="C1MonthCalendar"/> month.
    /// </summary>
    public class MonthSlotPresenter : ContentControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthSlotPresenter"/> class.
        /// </summary>
        public MonthSlotPresenter()
        {
            FocusVisualStyle = null;
        }

        /// <summary>
        /// Gets the C1MonthCalendar control owner of this MonthSlotPresenter element.
        /// </summary>
        public C1MonthCalendar Calendar
        {
            get { return Content as C1MonthCalendar; }
        }

        /// <summary>
        /// Called to arrange a control.
        /// </summary>
        /// <param name="arrangeBounds">The size that this object should use to arrange its child
        /// elements.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (Calendar.IsInMultiMonthCalendar)
            {
                Grid parentOfType = VTreeHelper.GetParentOfType(this, typeof(Grid)) as Grid;
                if (parentOfType != null)
                {
                    Calendar.ShowPreviousButton = false;
                    Calendar.ShowNextButton = false;
                    if (Grid.GetRow(this) == 0)
                    {
                        int num = Grid.GetColumn(this);
                        if (num == 0)
                        {
                            Calendar.ShowPreviousButton = true;
                        }
                        if (num == (parentOfType.ColumnDefinitions.Count - 1))
                        {
                            Calendar.ShowNextButton = true;
                        }
                    }
                }
            }
            return base.ArrangeOverride(arrangeBounds);
        }
    }
}
