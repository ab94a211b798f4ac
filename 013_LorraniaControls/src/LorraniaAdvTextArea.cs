/*
 * A multi-line version of LorraniaAdvTextBox: the inner box accepts Return, stretches vertically
 * and scrolls vertically when needed. Its updateGUI runs after each layout pass to widen a
 * stretched inner box to the container and to shift the eraser image clear of the scroll bar.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;

namespace Lorrania.Controls
{
    public class LorraniaAdvTextArea : LorraniaAdvTextBox
    {

        public LorraniaAdvTextArea()
        {
            TextBox.VerticalAlignment = VerticalAlignment.Stretch;
            TextBox.AcceptsReturn = true;
            TextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

        }

        override protected void updateGUI()
        {
            // updateGUI arrives through the dispatcher, so this pause blocks the UI thread for 30
            // ms on every layout pass.
            Thread.Sleep(30);
            if (TextBox.HorizontalAlignment == HorizontalAlignment.Stretch)
            {
                // The box width is the container's ActualWidth minus (star width - 2). For
                // example, 300 - (16 - 2) = 286.
                TextBox.Width = this.ActualWidth - (imgStar.Width - 2);
            }
            // When the viewport is more than 15 narrower than the box, as when a vertical scroll
            // bar takes space, the eraser moves 50 to the left instead of 20.
            if (TextBox.ViewportWidth < TextBox.Width - 15)
            {
                imgEraser.Margin = new Thickness(-50, 2, 0, 0);
            }
            else
                imgEraser.Margin = new Thickness(-20, 2, 0, 0);

        }
    }
}
