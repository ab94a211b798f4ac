/*
 * Lets the user pick one of the listed windows and bring it forward. OK, or a double click on a
 * title, activates the chosen Window, makes it the application's main window and closes this
 * dialog. Cancel or Escape just close the dialog.
 */
using System.Windows;
using System.Windows.Input;

namespace VisualQueryBuilder
{
    /// <summary>
    /// Interaction logic for SwitchWindowsWindow.xaml
    /// </summary>
    public partial class SwitchWindowsWindow : Window
    {
        public SwitchWindowsWindow()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (list.SelectedItem != null)
            {
                // A selected item that is not a Window is skipped, but the dialog still closes
                // below.
                var win = list.SelectedItem as Window;
                if (win != null)
                {
                    win.Activate();
                    Application.Current.MainWindow = win;
                }
            }

            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// MinValue means the first click can never count as a double click.
        /// </summary>
        private System.DateTime _lastClick = System.DateTime.MinValue;
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Two clicks less than 300 ms apart count as a double click, so a click 120 ms after
            // the last one switches windows. Only the time is tracked, so the two clicks may land
            // on different rows.
            if (System.DateTime.Now.Subtract(_lastClick).TotalMilliseconds < 300)
            {
                var win = (sender as FrameworkElement).DataContext as Window;
                if (win != null)
                {
                    win.Activate();
                    Application.Current.MainWindow = win;
                }
                Close();
            }
            // Stamped after the check, so each click is compared with the one before it.
            _lastClick = System.DateTime.Now;
        }
    }
}
