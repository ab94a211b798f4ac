using System.Windows.Media;

namespace Lorrania.Controls
{
    /// <summary>
    /// The colon between two pairs of digits of the digital clock.
    /// </summary>
    public partial class DigitalClockSeparator
    {
        public DigitalClockSeparator()
        {
            InitializeComponent();
        }

        public Brush Brush
        {
            set
            {
                dot1.Fill = value;
                dot2.Fill = value;
            }
        }
    }
}
