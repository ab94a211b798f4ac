/*
 * Shows a single decimal digit with seven shape elements, top1 through top7, that are declared in
 * the companion XAML. Setting CurrentValue hides every segment and then shows only the ones that
 * form the requested digit. Setting Brush paints all seven segments with one fill. The two
 * properties are independent, so the color stays the same when the digit changes and the digit
 * stays the same when the color changes.
 */
using System.Windows;
using System.Windows.Media;

namespace Lorrania.Controls
{
    /// <summary>
    /// Interaction logic for DigitalClockDigit.xaml
    /// </summary>
    public partial class DigitalClockDigit
    {
        /// <summary>
        /// Holds the last accepted digit, which is always from 0 to 9. It starts at 0, but the
        /// constructor does not apply it to the segments, so the markup decides how the digit looks
        /// until CurrentValue is first assigned.
        /// </summary>
        int _currentValue;
        /// <summary>
        /// Kept only so the Brush getter can return it; the segments themselves hold the fill that
        /// is actually drawn.
        /// </summary>
        private Brush _brush;

        public DigitalClockDigit()
        {
            // Builds the named segment elements, which both property setters use directly.
            InitializeComponent();
        }

        public int CurrentValue
        {
            get => _currentValue;
            set
            {
                // Values outside 0 to 9 are dropped without an error, and both the stored value
                // and the visible segments stay as they were; for example, assigning 10 after 3
                // still shows 3.
                if (value < 0 || value > 9) return;
                _currentValue = value;

                // Hiding all seven segments first clears the ones lit for the previous digit. Each
                // case below only turns segments on, so without this reset the digits would
                // overlap; for example, setting 8 and then 1 would still show 8.
                top1.Visibility = Visibility.Hidden;
                top2.Visibility = Visibility.Hidden;
                top3.Visibility = Visibility.Hidden;
                top4.Visibility = Visibility.Hidden;
                top5.Visibility = Visibility.Hidden;
                top6.Visibility = Visibility.Hidden;
                top7.Visibility = Visibility.Hidden;
                // Each case lists exactly the segments that end up visible. Case 8 shows all
                // seven, and every other case differs from it only by the segments it leaves
                // hidden, such as top4 for 0.
                switch (value)
                {
                    case 0:
                        top1.Visibility = Visibility.Visible;
                        top2.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top5.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 1:
                        top3.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        break;
                    case 2:
                        top1.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top5.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        top1.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 4:
                        top2.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        break;
                    case 5:
                        top1.Visibility = Visibility.Visible;
                        top2.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 6:
                        top1.Visibility = Visibility.Visible;
                        top2.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top5.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 7:
                        top1.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        break;
                    case 8:
                        top1.Visibility = Visibility.Visible;
                        top2.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top5.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        top7.Visibility = Visibility.Visible;
                        break;
                    case 9:
                        top1.Visibility = Visibility.Visible;
                        top2.Visibility = Visibility.Visible;
                        top3.Visibility = Visibility.Visible;
                        top4.Visibility = Visibility.Visible;
                        top6.Visibility = Visibility.Visible;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Brush of the digit
        /// </summary>
        public Brush Brush
        {
            // Repaints all seven segments, including hidden ones, so a segment that CurrentValue
            // shows later already has the new fill.
            set
            {
                _brush = value;
                    top1.Fill = value;
                    top2.Fill = value;
                    top3.Fill = value;
                    top4.Fill = value;
                    top5.Fill = value;
                    top6.Fill = value;
                    top7.Fill = value;
            }
            // Returns the last assigned brush, or null if Brush was never set, even when the
            // markup gives the segments a fill of their own.
            get => _brush;
        }
    }
}
